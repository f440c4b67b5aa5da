using CocosSharp;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
    {
        private void ChangePlayerControl()
        {
            try
            {
                switch (playerCrState)
                {
                    case PlayerState.HIDE:
                        {
                            this.Visible = false;
                        }
                        break;
                    case PlayerState.AVIALABLETOSEAT:
                        {
                            this.Visible = true;
                            BackGround.Visible = false;
                            BackGround2.Visible = false;
                            PlayerAvatar.Visible = false;
                            SeatHere.Visible = true;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;

                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = false;
                            lblplayerCredit.Visible = false;
                            HandStrength = "";

                        }
                        break;

                    // OCCUPIED does not reset opacity, so a seat dimmed by SITOUT stays dimmed if
                    // it goes straight to this state.
                    case PlayerState.OCCUPIED:
                        {
                            this.Visible = true;
                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;

                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";

                        }
                        break;

                    case PlayerState.RESERVED:
                        {
                            this.Visible = true;
                            BackGround.Visible = false;
                            BackGround2.Visible = false;
                            PlayerAvatar.Visible = false;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = false;
                            lblplayerCredit.Visible = false;
                            HandStrength = "";
                        }
                        break;

                    // SEATED and SEATEDWITHCARDS put opacity back to 255. This undoes the 160
                    // dimming that SITOUT applies, which would otherwise stay on after the player
                    // comes back.
                    case PlayerState.SEATED:
                        {
                            this.Visible = true;
                            lblplayerName.Opacity = 255;
                            lblplayerCredit.Opacity = 255;
                            BackGround.Opacity = 255;
                            BackGround2.Opacity = 255;
                            PlayerAvatar.Opacity = 255;

                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";
                        }
                        break;

                    // Sit-out dims the name, chips, backgrounds and avatar to 160 of 255 and shows
                    // the sit-out marker. It also hides all cards.
                    case PlayerState.SITOUT:
                        {
                            this.Visible = true;
                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = true;
                            PlayerCard1.Visible = false;
                            PlayerCard2.Visible = false;
                            PlayerBackCard1.Visible = false;
                            PlayerBackCard2.Visible = false;
                            PlayerWinCard1.Visible = false;
                            PlayerWinCard2.Visible = false;
                            if (IsOmaha)
                            {
                                PlayerCard3.Visible = false;
                                PlayerCard4.Visible = false;
                                PlayerBackCard3.Visible = false;
                                PlayerBackCard4.Visible = false;
                                PlayerWinCard3.Visible = false;
                                PlayerWinCard4.Visible = false;
                            }
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            lblplayerName.Opacity = 160;
                            lblplayerCredit.Opacity = 160;
                            BackGround.Opacity = 160;
                            BackGround2.Opacity = 160;
                            PlayerAvatar.Opacity = 160;
                            HandStrength = "";
                        }
                        break;

                    // This branch leaves every card sprite alone. Callers set up the card faces
                    // and backs before moving to this state, and calling this method afterward
                    // keeps them.
                    case PlayerState.SEATEDWITHCARDS:
                        {
                            this.Visible = true;
                            lblplayerName.Opacity = 255;
                            lblplayerCredit.Opacity = 255;
                            BackGround.Opacity = 255;
                            BackGround2.Opacity = 255;
                            PlayerAvatar.Opacity = 255;

                            BackGround.Visible = true;
                            BackGround2.Visible = true;
                            PlayerAvatar.Visible = true;
                            SeatHere.Visible = false;
                            PlayerCallout.Visible = false;
                            PlayerSitout.Visible = false;
                            PlayerProgressBar.Visible = false;
                            lblplayerName.Visible = true;
                            lblplayerCredit.Visible = true;
                            HandStrength = "";
                        }
                        break;

                    // Hides the whole node, the same as HIDE.
                    case PlayerState.NOTAVIALABLETOSEAT:
                        {
                            this.Visible = false;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer ChangePlayerControl " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        private async Task AnimateCallout(string value)
        {

            try
            {
                PlayerCallout.AddAction(new CCFadeIn(1f));
                PlayerCallout.AddAction(new CCDelayTime(2.5f));
                PlayerCallout.AddAction(new CCFadeOut(1));
                await Task.Delay(1000);
                CCLabel lblCalloutName = (CCLabel)PlayerCallout.GetChildByTag(TagConfig.calloutLbl);
                lblCalloutName.Text = value;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer AnimateCallout " + ex.Message.ToString() + ex.StackTrace);
            }

        }

        private void CalloutCompletd()
        {

        }

        public static CCSprite CreateMaskedSprite(CCSprite image, CCDrawNode mask)
        {
            var _imagePosition = mask.Position;
            var _imageAnchorPoint = mask.AnchorPoint;
            var _imageBlendFunc = mask.BlendFunc;

            var _spritePosition = image.Position;
            var _spriteAnchorPoint = image.AnchorPoint;
            var _spriteBlendFunc = image.BlendFunc;

            // Both nodes are moved to the lower-left origin so they line up with the render
            // texture's own origin while it is drawn.
            mask.Position = CCPoint.Zero;
            mask.AnchorPoint = CCPoint.AnchorLowerLeft;
            // ONE/ZERO makes the mask overwrite the render texture outright, so its alpha becomes
            // the destination alpha.
            mask.BlendFunc = new CCBlendFunc(CCOGLES.GL_ONE, CCOGLES.GL_ZERO);

            image.Position = CCPoint.Zero;
            image.AnchorPoint = CCPoint.AnchorLowerLeft;
            // DST_ALPHA/ZERO multiplies each image pixel by the mask alpha already in the texture.
            // Where the mask is clear the result is clear. This only works if the mask is visited
            // before the image.
            image.BlendFunc = new CCBlendFunc(CCOGLES.GL_DST_ALPHA, CCOGLES.GL_ZERO);

            // The render texture takes the image's content size and pixel size, so the mask is
            // clipped to the image area.
            var _renderTexture = new CCRenderTexture(image.ContentSize, image.TextureRectInPixels.Size);

            _renderTexture.Begin();

            mask.Visit();
            image.Visit();

            _renderTexture.End();

            mask.Position = _imagePosition;
            mask.AnchorPoint = _imageAnchorPoint;
            mask.BlendFunc = _imageBlendFunc;

            image.Position = _spritePosition;
            image.AnchorPoint = _spriteAnchorPoint;
            image.BlendFunc = _spriteBlendFunc;

            return new CCSprite(_renderTexture.Sprite.Texture);
        }


        public async Task ProceesPlayerCommnad(int SeatNumber, string Command, object objCommandDetails)
        {
            try
            {


                switch (Command)
                {
                    case CommonConfig.EVENT_SEAT_RESERVE:
                        playerCrState = PlayerState.RESERVED;
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        break;

                    case CommonConfig.EVENT_SEAT_FREE:
                        playerCrState = PlayerState.AVIALABLETOSEAT;
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        break;

                    case CommonConfig.EVENT_SEAT_OCCUPIED:
                        playerCrState = PlayerState.SEATED;
                        // The payload must be PlayerDetails. A non-empty ImageData is applied only
                        // once per seat, guarded by IsSetAvatar. An empty one fetches the image
                        // from the server.
                        PlayerDetails objPlayerdetails = (PlayerDetails)objCommandDetails;
                        // GetProfileImage sends the PlayerId field, not its argument, so PlayerId
                        // has to be set before it is called.
                        PlayerId = objPlayerdetails.PlayerUserId;
                        if (objPlayerdetails.ImageData != string.Empty)
                        {
                            if (!IsSetAvatar)
                            {
                                SetImage(objPlayerdetails.ImageData);
                                IsSetAvatar = true;
                            }
                        }
                        else
                        {
                            GetProfileImage(objPlayerdetails.PlayerUserId);
                        }

                        lblplayerName.Text = NetworkGameTableInfoMgr.Instance.GetPlayerName(objPlayerdetails.PlayerUserId);
                        lblplayerCredit.Text = "$" + objPlayerdetails.chips.GetMoney();
                        ChangePlayerControl();
                        break;

                    case CommonConfig.EVENT_GAME_START:
                        ChangePlayerControl();
                        UiFormatHelper.SetFontOptions(lblplayerName);
                        UiFormatHelper.SetFontOptions(lblplayerCredit);
                        break;
                    case CommonConfig.EVENT_CLIENT_ACTIONTIMER:
                        // Seat 0 always gets a 20 second timer. Other seats cast the payload to
                        // int for the length.
                        int PlayerTimeTotal = SeatNumber == 0 ? 20 : (int)objCommandDetails;
                        playerCrState = PlayerState.SEATED;
                        RemoveEmojiAction();
                        ChangePlayerControl();

                        // For a numeric payload, Convert.ToBoolean is true for any non-zero value,
                        // so every non-zero timer also hides the first two back cards.
                        if (objCommandDetails != null)
                        {
                            if (Convert.ToBoolean(objCommandDetails) == true)
                            {
                                PlayerBackCard1.Visible = false;
                                PlayerBackCard2.Visible = false;
                            }
                        }

                        await StartProgressBar(PlayerTimeTotal, false);
                        break;

                    case CommonConfig.EVENT_CALLOUT:
                        PlayerCallout.Visible = true;
                        await AnimateCallout((string)objCommandDetails);
                        break;

                    // Stops the timer and hides the back cards and win cards. The face-up cards
                    // are left as they are.
                    case CommonConfig.EVENT_STOPTIMER:
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        await StartProgressBar(0, true);
                        PlayerBackCard1.Visible = false;
                        PlayerBackCard2.Visible = false;
                        if (IsOmaha)
                        {
                            PlayerBackCard3.Visible = false;
                            PlayerBackCard4.Visible = false;
                        }
                        PlayerWinCard1.Visible = false;
                        PlayerWinCard2.Visible = false;
                        if (IsOmaha)
                        {
                            PlayerWinCard3.Visible = false;
                            PlayerWinCard4.Visible = false;
                        }

                        break;
                    case CommonConfig.CLIENT_FEW_SEC_LEFT:
                        SeatHere.Visible = false;
                        break;
                    case CommonConfig.EVENT_SHOWCARDS:
                        SetPlayerCard((string)objCommandDetails);
                        break;
                    // -1 and -2 are never shown face up by ShowPlayerCard, so this puts only the
                    // card backs on display.
                    case CommonConfig.EVENT_DOUBLESPECIAL:
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        // Cards are face up only when MySeatNo is above 0. Seat 0 always shows
                        // backs.
                        ShowPlayerCard(1, -1, -1, (MySeatNo > 0 ? true : false));
                        ShowPlayerCard(2, -2, -2, (MySeatNo > 0 ? true : false));
                        if (IsOmaha)
                        {
                            ShowPlayerCard(3, -1, -1, (MySeatNo > 0 ? true : false));
                            ShowPlayerCard(4, -2, -2, (MySeatNo > 0 ? true : false));
                        }
                        break;
                    case CommonConfig.EVNET_PLAYER_LEFT:
                        RemoveEmojiAction();
                        playerCrState = PlayerState.AVIALABLETOSEAT;
                        ChangePlayerControl();
                        break;
                    // Restores a seat from a Players payload. The note colour, name, chips and
                    // (once) the avatar are set before ChangePlayerControl shows them.
                    case CommonConfig.EVENT_RESTORE_SEAT:
                        Players objPlayers = objCommandDetails as Players;
                        playerCrState = PlayerState.SEATED;

                        SetColorNote(objPlayers.UserId);
                        lblplayerName.Text = objPlayers.UserName;
                        lblplayerCredit.Text = "$" + objPlayers.Chips.GetMoney();
                        if (!IsSetAvatar)
                        {
                            GetProfileImage(objPlayers.UserId);
                            IsSetAvatar = true;
                        }

                        ChangePlayerControl();
                        break;
                    case CommonConfig.EVNET_PLAYER_SITOUT:
                        playerCrState = PlayerState.SITOUT;
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        break;

                    // Card positions go back to their defaults only for seat 0. Other seats keep
                    // the offsets left by the chip sequence.
                    case CommonConfig.EVENT_HANDSTARTUP:
                        if (MySeatNo == 0)
                        {
                            SetDefaultCardPosition();
                        }
                        PlayerWinCard1.Visible = false;
                        PlayerWinCard2.Visible = false;
                        if (IsOmaha)
                        {
                            PlayerWinCard3.Visible = false;
                            PlayerWinCard4.Visible = false;
                        }
                        // A sitting-out player is dealt no backs and stays SITOUT. Everyone else
                        // shows the backs and moves to SEATEDWITHCARDS, whose branch in
                        // ChangePlayerControl keeps these card settings.
                        switch (playerCrState)
                        {
                            case PlayerState.SITOUT:
                                {
                                    PlayerBackCard1.Visible = false;
                                    PlayerBackCard1.Rotation = 0;

                                    PlayerBackCard2.Visible = false;
                                    PlayerBackCard2.Rotation = 0;
                                    if (IsOmaha)
                                    {
                                        PlayerBackCard3.Visible = false;
                                        PlayerBackCard4.Visible = false;
                                        PlayerBackCard3.Rotation = 0;
                                        PlayerBackCard4.Rotation = 0;
                                    }

                                    PlayerCard1.Visible = false;
                                    PlayerCard2.Visible = false;
                                    PlayerCard3.Visible = false;
                                    PlayerCard4.Visible = false;
                                    playerCrState = PlayerState.SITOUT;
                                    break;
                                }
                            default:
                                {
                                    PlayerBackCard1.Visible = true;
                                    // Back cards tilt 45 degrees on every seat except 0, which
                                    // shows them upright.
                                    PlayerBackCard1.Rotation = MySeatNo != 0 ? 45 : 0;
                                    PlayerBackCard2.Visible = true;
                                    PlayerBackCard2.Rotation = MySeatNo != 0 ? 45 : 0;
                                    if (IsOmaha)
                                    {
                                        PlayerBackCard3.Visible = true;
                                        PlayerBackCard4.Visible = true;
                                        PlayerBackCard3.Rotation = MySeatNo != 0 ? 45 : 0;
                                        PlayerBackCard4.Rotation = MySeatNo != 0 ? 45 : 0;
                                    }

                                    PlayerCard1.Visible = false;
                                    PlayerCard2.Visible = false;
                                    PlayerCard3.Visible = false;
                                    PlayerCard4.Visible = false;
                                    playerCrState = PlayerState.SEATEDWITHCARDS;
                                    break;
                                }
                        }

                        RemoveEmojiAction();
                        ChangePlayerControl();
                        break;

                    case CommonConfig.EVENT_HANDSFINISHED:
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        await StartProgressBar(0, true);
                        HandStrength = "";
                        break;
                    case CommonConfig.EVENT_GAMECLOSED:
                        RemoveEmojiAction();
                        playerCrState = PlayerState.AVIALABLETOSEAT;
                        ChangePlayerControl();
                        break;
                    case CommonConfig.EVENT_DEALERCARDS:
                        PlayerCard1.Visible = false;
                        PlayerCard2.Visible = false;
                        if (IsOmaha)
                        {
                            PlayerCard3.Visible = false;
                            PlayerCard4.Visible = false;
                        }
                        PlayerBackCard1.Visible = true;
                        PlayerBackCard2.Visible = true;
                        if (IsOmaha)
                        {
                            PlayerBackCard3.Visible = true;
                            PlayerBackCard4.Visible = true;
                            PlayerBackCard3.Rotation = MySeatNo != 0 ? 45 : 0;
                            PlayerBackCard4.Rotation = MySeatNo != 0 ? 45 : 0;
                        }
                        PlayerBackCard1.Rotation = MySeatNo != 0 ? 45 : 0;
                        PlayerBackCard2.Rotation = MySeatNo != 0 ? 45 : 0;

                        // The backs are set up before the state change so the SEATEDWITHCARDS
                        // branch below leaves them visible.
                        playerCrState = PlayerState.SEATEDWITHCARDS;
                        ChangePlayerControl();
                        break;

                    case CommonConfig.EVENT_PLAYCHIPSEQUENCE:
                        RemoveEmojiAction();
                        ChangePlayerControl();
                        // One random offset per event, X in -30..40 and Y in 0..20, is shared by
                        // all back cards. The fixed extra offsets (+6/+1, +3/+1) keep the cards
                        // fanned rather than stacked.
                        Random random12 = new Random();
                        var MoveToX12 = random12.Random(-30, 40);
                        var MoveToY12 = random12.Random(0, 20);

                        PlayerBackCard1.RunActionAsync(
                                    new CCCallFunc(() => // Callback function
                                    {
                                        new CCActionTween(1, "Move", PlayerBackCard1.PositionX, MoveToX12);
                                        PlayerBackCard1.PositionX = MoveToX12;
                                        new CCActionTween(1, "Move", PlayerBackCard1.PositionY, MoveToY12);
                                        PlayerBackCard1.PositionY = MoveToY12;
                                        // Only non-zero seats get a random 0..180 rotation. Seat 0
                                        // keeps its cards upright.
                                        if (MySeatNo != 0)
                                        {
                                            new CCActionTween(1, "Move", PlayerBackCard1.Rotation, random12.Random(0, 180));
                                            PlayerBackCard1.Rotation = random12.Random(0, 180);
                                        }
                                    }
                            ));
                        PlayerBackCard2.RunActionAsync(
                                    new CCCallFunc(() => // Callback function
                                    {
                                        new CCActionTween(1, "Move", PlayerBackCard2.PositionX, MoveToX12 + 6);
                                        PlayerBackCard2.PositionX = MoveToX12 + 6;
                                        new CCActionTween(1, "Move", PlayerBackCard2.PositionY, MoveToY12 + 1);
                                        PlayerBackCard2.PositionY = MoveToY12 + 1;
                                        if (MySeatNo != 0)
                                        {
                                            new CCActionTween(1, "Move", PlayerBackCard2.Rotation, random12.Random(0, 180));
                                            PlayerBackCard2.Rotation = random12.Random(0, 180);
                                        }
                                    }
                            ));
                        if (IsOmaha)
                        {
                            PlayerBackCard3.RunActionAsync(
                                    new CCCallFunc(() => // Callback function
                                    {
                                        new CCActionTween(1, "Move", PlayerBackCard3.PositionX, MoveToX12);
                                        PlayerBackCard3.PositionX = MoveToX12;
                                        new CCActionTween(1, "Move", PlayerBackCard3.PositionY, MoveToY12 + 1);
                                        PlayerBackCard3.PositionY = MoveToY12 + 1;
                                        if (MySeatNo != 0)
                                        {
                                            new CCActionTween(1, "Move", PlayerBackCard3.Rotation, random12.Random(0, 180));
                                            PlayerBackCard3.Rotation = random12.Random(0, 180);
                                        }
                                    }
                            ));
                            PlayerBackCard4.RunActionAsync(
                                    new CCCallFunc(() => // Callback function
                                    {
                                        new CCActionTween(1, "Move", PlayerBackCard4.PositionX, MoveToX12 + 3);
                                        PlayerBackCard4.PositionX = MoveToX12 + 3;
                                        new CCActionTween(1, "Move", PlayerBackCard4.PositionY, MoveToY12 + 1);
                                        PlayerBackCard4.PositionY = MoveToY12 + 1;
                                        if (MySeatNo != 0)
                                        {
                                            new CCActionTween(1, "Move", PlayerBackCard4.Rotation, random12.Random(0, 180));
                                            PlayerBackCard4.Rotation = random12.Random(0, 180);
                                        }
                                    }
                            ));
                        }
                        break;
                    // The payload is the semicolon-separated list that SetWinningCards reads in
                    // groups of three.
                    case "POKERHANDCOMPLETED":
                        string[] cmdArray = ((string)objCommandDetails).Split(';');
                        SetWinningCards(cmdArray);
                        break;
                    case CommonConfig.EVENT_SHOWEMOJI:
                        SendChatMsg SendChatMsg = (SendChatMsg)objCommandDetails;
                        // The emoji counts as this seat's own when the sender's position equals
                        // MySeatNo.
                        await PlayEmoji(SendChatMsg.Message, SendChatMsg.PlayerPosition == MySeatNo ? true : false);
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer ProceesPlayerCommnad " + ex.Message.ToString() + ex.StackTrace);
            }


        }

        void SetDefaultCardPosition()
        {
            try
            {
                PlayerCard1.PositionX = -5;
                PlayerCard1.PositionY = 45;
                PlayerCard2.PositionX = 15;
                PlayerCard2.PositionY = 45;
                PlayerCard3.PositionX = 35;
                PlayerCard3.PositionY = 45;
                PlayerCard4.PositionX = 54;
                PlayerCard4.PositionY = 43;

                PlayerBackCard1.PositionX = 55;
                PlayerBackCard1.PositionY = 70;
                PlayerBackCard2.PositionX = 60;
                PlayerBackCard2.PositionY = 71;
                PlayerBackCard3.PositionX = 56;
                PlayerBackCard3.PositionY = 71;
                PlayerBackCard4.PositionX = 59;
                PlayerBackCard4.PositionY = 71;

                PlayerWinCard1.PositionX = -6;
                PlayerWinCard1.PositionY = 44;
                PlayerWinCard2.PositionX = 14;
                PlayerWinCard2.PositionY = 44;
                PlayerWinCard3.PositionX = 34;
                PlayerWinCard3.PositionY = 43;
                PlayerWinCard4.PositionX = 54;
                PlayerWinCard4.PositionY = 43;
            }
            catch (Exception)
            {
            }
        }

        void SetColorNote(long PlayerUserId)
        {
            try
            {

                if (SettingsImplementation.ObjPlayerNote.ContainsKey(PlayerUserId))
                {
                    ObjPlayersNote = SettingsImplementation.ObjPlayerNote[PlayerUserId];
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetColorNote " + ex.Message.ToString() + ex.StackTrace);
            }

        }
        public void SetPlayerCard(string PlayerCards)
        {
            try
            {
                var card = PlayerCards.Split(' ');
                if (!card[0].Contains("-1"))
                {
                    // Slot 1 must run before slot 2. Slot 1 first clears the opacity of both the
                    // first and second faces and backs, and slot 2 then sets its own. Slot 1 reads
                    // only card[0] and slot 2 only card[1], even though both get the pair.
                    ShowPlayerCard(1, Convert.ToInt32(card[0]), Convert.ToInt32(card[1]), MySeatNo > 0 ? true : false);
                    ShowPlayerCard(2, Convert.ToInt32(card[0]), Convert.ToInt32(card[1]), MySeatNo > 0 ? true : false);
                    if (IsOmaha)
                    {
                        ShowPlayerCard(3, Convert.ToInt32(card[2]), Convert.ToInt32(card[3]), MySeatNo > 0 ? true : false);
                        ShowPlayerCard(4, Convert.ToInt32(card[2]), Convert.ToInt32(card[3]), MySeatNo > 0 ? true : false);
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer SetPlayerCard " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public void RemoveEmojiAction()
        {
            try
            {
                EmojiSpriteImage.StopAllActions();
                EmojiSpriteImage.Visible = false;
                if (EmojiSprite != null)
                {
                    EmojiSprite.Frames.Clear();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer RemoveEmojiAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public void RemoveOwnEmojiAction()
        {
            try
            {
                OwnEmojiSpriteImage.Visible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer RemoveOwnEmojiAction " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        async Task PlayEmoji(string EmojiAction, bool isOwnEmoji)
        {
            try
            {
                if (isOwnEmoji)
                {
                    if (OwnEmojiSpriteImage.Visible == false)
                    {
                        OwnEmojiSpriteImage.Visible = true;
                        OwnEmojiSpriteImage.Scale = 2;
                        OwnEmojiSpriteImage.PositionY = 0;
                        OwnEmojiSpriteImage.RunActionAsync(
                                    new CCScaleTo(0.5f, 0.3f),
                                    new CCCallFunc(() => // Callback function
                                    {
                                        RemoveOwnEmojiAction();
                                    }
                            ));
                    }
                }
                else
                {
                    EmojiSpriteImage.StopAllActions();
                    EmojiSpriteImage.Visible = true;
                    EmojiSpriteImage.Scale = 1;

                    try
                    {
                        CCSpriteFrameCache spriteFrameCache = CCSpriteFrameCache.SharedSpriteFrameCache;
                        spriteFrameCache.AddSpriteFramesWithFile("Emoji/" + EmojiAction + ".plist");
                        EmojiSprite = new CCSpriteSheet("Emoji/" + EmojiAction + ".pvr.ccz");
                        string imgName = "emoji_" + EmojiAction + "_";

                        // Frames are named "emoji_<action>_NNN.png" from 001. A sheet without 001
                        // fails here and is logged without playing.
                        var CCSpriteFrame = spriteFrameCache[imgName + "001.png"];

                        EmojiSpriteImage.DisplayFrame(CCSpriteFrame);
                        EmojiSpriteImage.ContentSize = new CCSize(CCSpriteFrame.TextureRectInPixels.Size.Width, CCSpriteFrame.TextureRectInPixels.Size.Height);
                        EmojiSpriteImage.AnchorPoint = new CCPoint(0.5f, 0.5f);
                        EmojiSpriteImage.PositionY = 33;

                        var EmoCount = 0;
                        var animation = new CCAnimation();
                        try
                        {
                            // Reads at most 10 frames and stops at the first missing number.
                            // EmoCount stays 0 when all ten exist and becomes 10 when a gap ends
                            // the loop early.
                            for (int icounter = 1; icounter <= 10; icounter++)
                            {
                                var correctName = icounter.ToString("000");
                                var spriteName = imgName + correctName + ".png";
                                if (!EmojiSprite.Frames.Exists(x => x.TextureFilename == spriteName))
                                {
                                    icounter = 11;
                                    EmoCount = icounter - 1;
                                    break;
                                }
                                var sprFrame = EmojiSprite.Frames.Find(x => x.TextureFilename == spriteName);
                                if (sprFrame != null)
                                {
                                    animation.AddFrame(sprFrame);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error PokerPlayer PlayEmoji animation.AddFrame " + ex.Message.ToString() + ex.StackTrace);
                        }

                        // Moves up to (0,50) while scaling to 1 in 0.2 s, then jumps 20 up, holds
                        // 0.2 s and drops back. After that the frames loop 6 times for a full
                        // ten-frame sheet, or 4 times otherwise, before the emoji is removed.
                        EmojiSpriteImage.RunActionAsync(
                            new CCSpawn(
                                new CCSequence(
                                    new CCMoveTo(0.2f, new CCPoint(0, 50)),
                                    new CCMoveBy(0, new CCPoint(0, 20)),
                                    new CCDelayTime(0.2f),
                                    new CCMoveBy(0, new CCPoint(0, -20))),
                                new CCScaleTo(0.2f, 1)),
                            new CCCallFunc(() => // Callback function
                            {
                                EmojiSpriteImage.RunActionAsync(new CCRepeat(
                                                (new CCAnimate(animation)), (EmoCount == 0 ? 6 : 4)),
                                                new CCCallFunc(() => // Callback function
                                                {
                                                    RemoveEmojiAction();
                                                })
                                            );
                            }
                        ));
                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error PokerPlayer PlayEmoji " + ex.Message.ToString() + ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer ProceesPlayerCommnad " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public void ShowPlayerCard(int i, int card1, int card2, bool isShowCard)
        {
            try
            {
                if (i == 1)
                {
                    PlayerBackCard1.Opacity = 0;
                    PlayerBackCard2.Opacity = 0;

                    PlayerCard1.Opacity = 0;
                    PlayerCard2.Opacity = 0;

                    if (card1 != -1 && card1 != -2 && isShowCard)
                    {
                        PlayerCard1.Opacity = 255;
                        PlayerCard1.Visible = true;
                        // The card number is kept in UserObject so the face shown can be read back
                        // from the sprite.
                        PlayerCard1.Texture = ModCommon.GetTexttureCard(card1);
                        PlayerCard1.UserObject = card1;
                        PlayerBackCard1.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard1.Opacity = 255;
                        PlayerBackCard1.Visible = true;
                    }
                }
                else if (i == 2)
                {
                    if (card2 != -1 && card2 != -2 && isShowCard)
                    {
                        PlayerCard2.Texture = ModCommon.GetTexttureCard(card2);
                        PlayerCard2.UserObject = card2;
                        PlayerCard2.Visible = true;
                        PlayerCard2.Opacity = 255;
                        PlayerBackCard2.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard2.Opacity = 255;
                        PlayerBackCard2.Visible = true;
                    }
                }
                else if (i == 3)
                {
                    if (card1 != -1 && card1 != -2 && isShowCard)
                    {
                        PlayerCard3.Texture = ModCommon.GetTexttureCard(card1);
                        PlayerCard3.UserObject = card1;
                        PlayerCard3.Visible = true;
                        PlayerCard3.Opacity = 255;
                        PlayerBackCard3.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard3.Opacity = 255;
                        PlayerBackCard3.Visible = true;
                    }
                }
                else if (i == 4)
                {
                    if (card2 != -1 && card2 != -2 && isShowCard)
                    {
                        PlayerCard4.Texture = ModCommon.GetTexttureCard(card2);
                        PlayerCard4.UserObject = card2;
                        PlayerCard4.Visible = true;
                        PlayerCard4.Opacity = 255;
                        PlayerBackCard4.Opacity = 0;
                    }
                    else
                    {
                        PlayerBackCard4.Opacity = 255;
                        PlayerBackCard4.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer ShowPlayerCard " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        private async Task StartProgressBar(long time, bool isHide)
        {
            try
            {
                if (isHide)
                {
                    PlayerProgressBar.Visible = false;
                    PlayerProgressBar.StopAllActions();
                    return;
                }

                // Midpoint (1,0) with BarChangeRate (1,0) makes the bar change only along X,
                // pinned at the right edge. Going from 100 to 0 it empties toward that side over
                // 'time' seconds. For example, time 20 drains 5 percent a second.
                PlayerProgressBar.Type = CCProgressTimerType.Bar;
                PlayerProgressBar.Midpoint = new CCPoint(1, 0);
                PlayerProgressBar.BarChangeRate = new CCPoint(1, 0);
                // Any earlier countdown is stopped and the bar refilled to 100 first, so a new
                // timer always starts full instead of carrying on from where the old one stopped.
                PlayerProgressBar.StopAllActions();
                PlayerProgressBar.PercentageF = 100;
                PlayerProgressBar.Visible = true;
                PlayerProgressBar.AddAction(new CCProgressFromTo((float)time, 100, 0));

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error StartProgressBar " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        private async void GetProfileImage(int UserId)
        {
            try
            {
                IsSetAvatar = true;
                CommonFilter objboard = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = PlayerId
                };
                var commandvalues = await WebServiceCall.GetDataFromAPI("GetProfileImage2", objboard);
                var objProfileImage = JsonConvert.DeserializeObject<ProfileImage>(commandvalues);
                if (objProfileImage != null)
                {
                    SetImage(objProfileImage.ImageSource);
                }
            }
            catch (Exception)
            {
                ModCommon.TraceLog("Error PokerPlayer-SetPlayerAvatar");
            }
        }
        public void SetImage(string ImageData)
        {
            try
            {

                if (!string.IsNullOrWhiteSpace(ImageData))
                {
                    try
                    {
                        bool IsSet = false;
                        // The download and masking run inside a CCCallFunc on the avatar node, so
                        // the texture is replaced from the scene's action update. IsSet makes the
                        // body apply at most once.
                        PlayerAvatar.RunActionAsync(
                            new CCCallFunc(() =>
                            {
                                if (!IsSet)
                                {
                                    var client = new System.Net.Http.HttpClient();
                                    // .Result waits for the whole download before the texture is
                                    // built, and the stream is disposed after use.
                                    var stream = new System.IO.MemoryStream(client.GetByteArrayAsync(new Uri(ImageData)).Result);
                                    PlayerAvatar.Texture = new CCMaskedSprite(new CCTexture2D(stream)
                                                , AnimationCLS.avatraMASK)
                                                .Texture;
                                    IsSet = true;
                                    stream.Dispose();
                                    stream = null;
                                }
                            }));
                    }
                    catch (Exception)
                    {
                        // Falls back to the cached "Avatar_icon" texture when setting up the
                        // download throws.
                        PlayerAvatar.RunActionAsync(
                            new CCCallFunc(() =>
                            {
                                PlayerAvatar.Texture = CCTextureCache.SharedTextureCache["Avatar_icon"];
                            }));
                    }
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PokerPlayer SetImage " + ex.Message.ToString() + ex.StackTrace);
            }

        }


        async Task ShowChatMsg()
        {
            try
            {
                await System.Threading.Tasks.Task.Delay(500);
                await System.Threading.Tasks.Task.Delay(3000);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ShowChatMsg " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public async void SetWinningCards(string[] cmdArray)
        {
            try
            {

                // A short array or a non-numeric seat or flag throws here. The catch below logs it
                // and any remaining groups are skipped.
                for (int i = 0; i < cmdArray.Length; i += 3)
                {
                    if (Convert.ToInt32(cmdArray[i]) == MySeatNo)
                    {

                        HandStrength = cmdArray[i + 1];
                        if (Convert.ToBoolean(cmdArray[i + 2]) == true)
                        {
                            // In HandStrength, the card pairs for the default branch start at
                            // character index 12.
                            int displayCounter = 12;
                            // The first character picks the layout. "P" and "G" show a single card
                            // parsed from the rest of the string. Any other letter is compared
                            // with the PokerOmahaWinningCard names.
                            var strFromTheHand = HandStrength.Substring(0, 1);
                            var armNumber = HandStrength.Substring(1);
                            if (armNumber != string.Empty)
                            {
                                switch (strFromTheHand)
                                {
                                    // "P" puts its card on the first win sprite and hides the
                                    // second. "G" does the reverse.
                                    case "P":
                                        {
                                            PlayerWinCard1.Texture = ModCommon.GetTexttureCard(int.Parse(armNumber));
                                            PlayerWinCard2.Visible = false;
                                        }
                                        break;

                                    case "G":
                                        {
                                            PlayerWinCard2.Texture = ModCommon.GetTexttureCard(int.Parse(armNumber));
                                            PlayerWinCard1.Visible = false;
                                        }
                                        break;

                                    default:
                                        {
                                            // Five slots are scanned. Each one reads a two-digit
                                            // value and moves the cursor 2. A slot whose enum name
                                            // (by index icounter) is not the first letter moves it
                                            // 4 more, so 6 in all. For example, if slot 0 does not
                                            // match, slot 1 reads at index 18.
                                            for (int icounter = 0; icounter < 5; icounter++)
                                            {
                                                var correctval = HandStrength.Substring(displayCounter, 2);
                                                displayCounter += 2;

                                                // On a match, the value just read and the next two
                                                // digits become win cards 1 and 2, moving the cursor
                                                // 4 in all. Omaha reads two more pairs for cards 3
                                                // and 4, moving it 8 in all. The string must be long
                                                // enough for every Substring, or the catch ends the
                                                // method.
                                                if (strFromTheHand == Enum.GetName(typeof(Enums.PokerOmahaWinningCard), icounter))
                                                {
                                                    PlayerWinCard1.Texture = ModCommon.GetTexttureCard(int.Parse(correctval));


                                                    var correctval1 = HandStrength.Substring(displayCounter, 2);
                                                    PlayerWinCard2.Texture = ModCommon.GetTexttureCard(int.Parse(correctval1));
                                                    displayCounter += 2;
                                                    if (IsOmaha)
                                                    {
                                                        var correctval2 = HandStrength.Substring(displayCounter, 2);
                                                        PlayerWinCard3.Texture = ModCommon.GetTexttureCard(int.Parse(correctval2));
                                                        displayCounter += 2;

                                                        var correctval3 = HandStrength.Substring(displayCounter, 2);
                                                        PlayerWinCard4.Texture = ModCommon.GetTexttureCard(int.Parse(correctval3));
                                                        displayCounter += 2;
                                                    }

                                                }
                                                else
                                                {
                                                    displayCounter += 4;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Stops after this seat's group; later groups are never read.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SetWinningCards " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public void ExtraTimeAnimation()
        {
            try
            {
                ExtraTime.Visible = true;

                TimerAnimSeq = new CCSequence(
                    new CCRotateTo(0.05f, -20, -30),
                    new CCRotateTo(0.08f, 20, 30),
                    new CCRotateTo(0.04f, 00, 00),
                    new CCDelayTime(0.5f));
                ExtraTime.RunActionAsync(new CCRepeatForever(TimerAnimSeq));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ExtraTimeAnimation " + ex.Message.ToString() + ex.StackTrace);
            }

        }

        public void StopExtraTimeAnimation()
        {
            try
            {
                ExtraTime.Visible = false;
                // The actions are stopped before the rotation is reset to 0, so the repeat cannot
                // tilt the icon again after it is hidden.
                ExtraTime.StopAllActions();
                ExtraTime.RunActions(new CCRotateTo(00, 00, 00));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error StopExtraTimeAnimation " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        void BrokenGlass()
        {
            // A 250-particle burst at (65,60) that removes itself when done. StartSize is assigned
            // twice, and the later 0.6 is the value that takes effect.
            CCParticleExplosion fire = new CCParticleExplosion(new CCPoint(65, 60));
            fire.TotalParticles = 250;
            fire.StartSize = 1f;
            fire.StartSize = 0.6f;
            fire.EndSize = 1f;
            fire.EndSizeVar = 0.6f;
            fire.PositionVar = new CCPoint(2, 0);
            fire.Life = 2f;
            fire.LifeVar = 0.1f;
            fire.Gravity = new CCPoint(3, 0);
            fire.AutoRemoveOnFinish = true;
            AddChild(fire, 0);
        }
    }
}
