/*
 * Builds the game table's on-screen controls: chip displays for seats and pots, ten player seats,
 * the main betting buttons with a vertical slider, three pre-action radio buttons, and a
 * run-it-twice prompt. Each Create method builds its nodes at fixed coordinates and attaches them
 * to this layer with AddChild. It then subscribes their click or trigger events to handlers of the
 * layer. The methods share no state beyond the layer fields each one assigns. Many controls start
 * at y = -100, below the layer's origin.
 */
using CocosSharp;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {


        /// <summary>
        /// Every seat chip and pot uses the same texture and 90 by 23 size and starts with
        /// ChipValue 0, so at creation only position tells them apart. playerChip7 alone also
        /// receives the display scale factors.
        /// </summary>
        private void CreatePlayerChip()
        {

            playerChip1 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(315f, 260f), ChipValue = 0 };
            playerChip2 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(140f, 290f), ChipValue = 0 };
            playerChip3 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(140f, 550f), ChipValue = 0 };
            playerChip4 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(140f, 780f), ChipValue = 0 };
            playerChip5 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(315f, 810f), ChipValue = 0 };

            playerChip6 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 780f), ChipValue = 0 };
            playerChip7 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 550f), ChipValue = 0, ScaleX = App.DisplayScaleX, ScaleY = App.DisplayScaleY };
            playerChip8 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 290f), ChipValue = 0 };
            playerChip9 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 780f), ChipValue = 0 };


            // mainPot and sidePot1 to sidePot8 are built the same way as the seat chips, each with
            // its own coordinates.
            mainPot = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(260f, 880f), ChipValue = 0};
            sidePot1 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(150f, 945f), ChipValue = 0};
            sidePot2 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(395f, 945f), ChipValue = 0};
            sidePot3 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(395f, 580f), ChipValue = 0};
            sidePot4 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(150f, 580f), ChipValue = 0};
            sidePot5 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(150f, 650f), ChipValue = 0};
            sidePot6 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 780f), ChipValue = 0 };
            sidePot7 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 780f), ChipValue = 0 };
            sidePot8 = new CCPokerChip("deskchip.png", new CCSize(90, 23)) { Position = new CCPoint(480f, 780f), ChipValue = 0 };
            
            // Children with equal z-order draw in the order they are added, so the pots, added
            // last, draw over any seat chip they overlap.
            AddChild(playerChip1);
            AddChild(playerChip2);
            AddChild(playerChip3);
            AddChild(playerChip4);
            AddChild(playerChip5);
            AddChild(playerChip6);
            AddChild(playerChip7);
            AddChild(playerChip8);
            AddChild(playerChip9);
            AddChild(mainPot);
            AddChild(sidePot1);
            AddChild(sidePot2);
            AddChild(sidePot3);
            AddChild(sidePot4);
            AddChild(sidePot5);
            AddChild(sidePot6);
            AddChild(sidePot7);
            AddChild(sidePot8);
        }

        /// <summary>
        /// IsOmahaTable goes into each seat twice, once to the constructor and once to the IsOmaha
        /// property, and every seat copies the layer's IsTourney flag. All ten seats start at (330,
        /// 500), and only SeatPosition 1 to 10 differs among them.
        /// </summary>
        void CreatePlayerControl()
        {

            player1 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 1,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player2 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 2,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player3 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 3,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player4 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 4,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player5 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 5,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player6 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 6,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player7 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 7,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player8 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 8,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player9 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 9,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };
            player10 = new PokerPlayer(IsOmahaTable)
            {
                PositionX = 330f,
                PositionY = 500f,
                SeatPosition = 10,
                IsOmaha = IsOmahaTable,
                IsTourney = IsTourney
            };

            AddChild(player1);
            AddChild(player2);
            AddChild(player3);
            AddChild(player4);
            AddChild(player5);
            AddChild(player6);
            AddChild(player7);
            AddChild(player8);
            AddChild(player9);
            AddChild(player10);

            // All ten seats share one Triggered handler, so any work specific to one seat has to
            // come from the event's sender or arguments.
            player1.Triggered += PlayerSeatHere_Triggered;
            player2.Triggered += PlayerSeatHere_Triggered;
            player3.Triggered += PlayerSeatHere_Triggered;
            player4.Triggered += PlayerSeatHere_Triggered;
            player5.Triggered += PlayerSeatHere_Triggered;
            player6.Triggered += PlayerSeatHere_Triggered;
            player7.Triggered += PlayerSeatHere_Triggered;
            player8.Triggered += PlayerSeatHere_Triggered;
            player9.Triggered += PlayerSeatHere_Triggered;
            player10.Triggered += PlayerSeatHere_Triggered;

        }

        /// <summary>
        /// Builds six 155 by 45 action buttons whose ButtonAction holds the command string, plus a
        /// hidden slider and three smaller preplay buttons. All of them start at y = -100.
        /// </summary>
        void CreateActionButton()
        {
            CCSize actionButtonButtonSize = new CCSize(155, 45);

            btnFold = new CCActionButton(actionButtonButtonSize, "buttonGreenLong_nor.png", "fonts/Roboto-Regular_1", 20f, "FOLD")
                { Position = new CCPoint(15f, -100f), ButtonText = "FOLD", ButtonAction = "FOLD" };
            btnCheck = new CCActionButton(actionButtonButtonSize, "buttonYellowLong_nor.png", "fonts/Roboto-Regular_1", 20f, "CHECK")
                { Position = new CCPoint(245f, -100f), ButtonText = "CHECK", ButtonAction = "CHECK" };
            // CALL, RAISE, ALL IN and BET all sit at (475, -100) and overlap. The ones added later
            // draw on top.
            btnCall = new CCActionButton(actionButtonButtonSize, "buttonYellowLong_nor.png", "fonts/Roboto-Regular_1", 20f, "CALL")
                { Position = new CCPoint(475f, -100f), ButtonText = "CALL", ButtonAction = "CALL" };
            btnRaise = new CCActionButton(actionButtonButtonSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 20f, "RAISE")
                { Position = new CCPoint(475f, -100f), ButtonText = "RAISE", ButtonAction = "RAISE" };
            btnAllIN = new CCActionButton(actionButtonButtonSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 20f, "ALL IN")
                { Position = new CCPoint(475f, -100f), ButtonText = "ALL IN", ButtonAction = "ALLIN" };
            btnBet = new CCActionButton(actionButtonButtonSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 20f, "BET")
                { Position = new CCPoint(475f, -100f), ButtonText = "BET", ButtonAction = "BET" };



            // Rotation -90 stands the slider upright. MinimumValue and MaximumValue are both 0,
            // which gives it an empty range, so its value stays 0 until that range changes.
            // SnappingInterval 1 rounds values to whole steps.
            bettingBar = new CCControlSlider("raisebar_bg.png", "raisebar_fg.png", "raisebar_btn.png", "raisebar.png")
            {
                Position = new CCPoint(595f, -100f),
                MinimumValue = 0f,
                MaximumValue = 0f,
                Rotation = -90f,
                SnappingInterval = 1.0f,
                Visible = false,
                ScaleX = App.DisplayScaleX,
                ScaleY = App.DisplayScaleY
            };
            // Setting Scale assigns both ScaleX and ScaleY, so the display scale set just above is
            // replaced by 0.8 on both axes.
            bettingBar.Scale = 0.8f;
            // The slider is added before the buttons, so the buttons draw above it where they
            // overlap.
            AddChild(bettingBar);


            AddChild(btnFold);
            AddChild(btnCheck);
            AddChild(btnCall);
            AddChild(btnRaise);
            AddChild(btnAllIN);
            AddChild(btnBet);


            // CCSize is a value type, so reassigning this local does not change the buttons
            // already built with 155 by 45. The three preplay buttons get 105 by 45.
            actionButtonButtonSize = new CCSize(105, 45);

            // The preplay buttons start hidden and are marked IsPreplay. They sit at x 10, 165 and
            // 320, which is a 105-wide button plus a 50 gap each step.
            btn1X = new CCActionButton(actionButtonButtonSize, "buttonYellowLong_nor.png", "fonts/Roboto-Regular_1", 20f, "1 X POT")
            { Position = new CCPoint(10f, -100f), ButtonText = "1/2 POT", Visible = false, IsPreplay = true };
            btn2X = new CCActionButton(actionButtonButtonSize, "buttonYellowLong_nor.png", "fonts/Roboto-Regular_1", 20f, "2 X POT")
            { Position = new CCPoint(165f, -100f), ButtonText = "2 X POT", Visible = false, IsPreplay = true };
            btnPot = new CCActionButton(actionButtonButtonSize, "buttonYellowLong_nor.png", "fonts/Roboto-Regular_1", 20f, "POT")
            { Position = new CCPoint(320f, -100f), ButtonText = "POT", Visible = false, IsPreplay = true };

            AddChild(btn1X);
            AddChild(btn2X);
            AddChild(btnPot);


            // RAISE and BET go to BtnShowBetbar_onClicked. ALL IN, CALL, FOLD, CHECK and the three
            // preplay buttons all share OnButtonClickEvent, so the two bet buttons take a separate
            // path from the rest.
            btnRaise.onClicked += BtnShowBetbar_onClicked;
            btnAllIN.onClicked += OnButtonClickEvent;
            btnBet.onClicked += BtnShowBetbar_onClicked;
            btnCall.onClicked += OnButtonClickEvent;
            btnFold.onClicked += OnButtonClickEvent;
            btnCheck.onClicked += OnButtonClickEvent;

            btn1X.onClicked += OnButtonClickEvent;
            btn2X.onClicked += OnButtonClickEvent;
            btnPot.onClicked += OnButtonClickEvent;
        }

        /// <summary>
        /// The FOLD, CHECK and CALL radio buttons copy the size, x positions and ButtonAction
        /// strings of the matching action buttons, so each pair overlaps at the same spot. Unlike
        /// CCActionButton, they are given no texture.
        /// </summary>
        void CreateRadioButton()
        {
            CCSize actionButtonButtonRSize = new CCSize(155, 45);
            btnFoldR = new CCRadioButton(actionButtonButtonRSize, "fonts/Roboto-Regular_1", 20f, "FOLD")
            { Position = new CCPoint(15f, -100f), ButtonText = "FOLD", ButtonAction = "FOLD" };
            btnCheckR = new CCRadioButton(actionButtonButtonRSize, "fonts/Roboto-Regular_1", 20f, "CHECK")
            { Position = new CCPoint(245f, -100f), ButtonText = "CHECK", ButtonAction = "CHECK" };
            btnCallR = new CCRadioButton(actionButtonButtonRSize, "fonts/Roboto-Regular_1", 20f, "CALL")
            { Position = new CCPoint(475f, -100f), ButtonText = "CALL", ButtonAction = "CALL" };


            AddChild(btnFoldR);
            AddChild(btnCheckR);
            AddChild(btnCallR);


            // The radio buttons report through OnActionButtonClickEvent, which keeps them apart
            // from the main buttons' OnButtonClickEvent.
            btnFoldR.onClicked += OnActionButtonClickEvent;
            btnCheckR.onClicked += OnActionButtonClickEvent;
            btnCallR.onClicked += OnActionButtonClickEvent;


        }

        /// <summary>
        /// Builds the run-it-twice prompt: a 115 by 45 ACCEPT button at x 45 and a REJECT button at
        /// x 515, with a text label between them at x 357.
        /// </summary>
        void CreateRunitTwiceYesNo()
        {
            CCSize actionButtonButtonSize = new CCSize(115, 45);

            btnRuntwiceAccept = new CCActionButton(actionButtonButtonSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 22f, "ACCEPT")
            { Position = new CCPoint(45f, -100f), ButtonText = "ACCEPT", ButtonAction = "RUNITTWICEACCEPT" };

            // Dimensions of 250 by 100 with word line breaks wrap the fixed text inside that box,
            // centered both ways. The label is scaled by the display factors, while the two
            // buttons beside it are not.
            lblRunItTwice = new CCLabel($"Wants Run It Twice."
            , "fonts/Roboto-Regular_1", 22f, CCLabelFormat.SystemFont)
            { Dimensions = new CCSize(250, 100), LineBreak = CCLabelLineBreak.Word, Position = new CCPoint(357f, -100f), VerticalAlignment = CCVerticalTextAlignment.Center, HorizontalAlignment = CCTextAlignment.Center, IsAntialiased = true, ScaleX=App.DisplayScaleX,ScaleY=App.DisplayScaleY}; 

            btnRuntwiceReject = new CCActionButton(actionButtonButtonSize, "buttonRed_nor.png", "fonts/Roboto-Regular_1", 22f, "REJECT")
            { Position = new CCPoint(515f, -100f), ButtonText = "REJECT", ButtonAction = "RUNITTWICEREJECT" };


            AddChild(btnRuntwiceAccept);
            AddChild(lblRunItTwice);
            AddChild(btnRuntwiceReject);


            // Both buttons feed one handler, and the only difference between them is their
            // ButtonAction string, RUNITTWICEACCEPT or RUNITTWICEREJECT.
            btnRuntwiceAccept.onClicked += OnRITActionButtonClickEvent;
            btnRuntwiceReject.onClicked += OnRITActionButtonClickEvent;


        }


    }
}
