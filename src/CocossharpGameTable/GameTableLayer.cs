/*
 * Declares the state of a CocosSharp layer that draws a card table: numbered sprites, chip stacks,
 * action buttons, labels, coordinate maps, timers, flags and observable lists. All of it is held
 * as instance fields, so every member of the partial class shares it. The public fields and the
 * Triggered event are what other objects can reach; fields without a modifier are private to the
 * class. The one method here turns a pair of scale factors into a single uniform scale for a
 * sprite.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using Prism.Services;
using System.Linq;
using System.Timers;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using System.Threading;
using System.Collections.ObjectModel;
using Plugin.SimpleAudioPlayer;
using Garmerel.ViewModels.GameTables;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        public GameTablesViewModel objGameTablesViewModel;
        CCSprite background;
        PokerPlayer player1;
        PokerPlayer player2;
        PokerPlayer player3;
        PokerPlayer player4;
        PokerPlayer player5;
        PokerPlayer player6;
        PokerPlayer player7;
        PokerPlayer player8;
        PokerPlayer player9;
        PokerPlayer player10;
        CCPokerChip playerChip1;
        CCPokerChip playerChip2;
        CCPokerChip playerChip3;
        CCPokerChip playerChip4;
        CCPokerChip playerChip5;
        CCPokerChip playerChip6;
        CCPokerChip playerChip7;
        CCPokerChip playerChip8;
        CCPokerChip playerChip9;
        public CCSprite ExtraTime;
        CCSequence TimerAnimSeq;
        CCPokerChip mainPot;
        CCPokerChip sidePot1;
        CCPokerChip sidePot2;
        CCPokerChip sidePot3;
        CCPokerChip sidePot4;
        CCPokerChip sidePot5;
        CCPokerChip sidePot6;
        CCPokerChip sidePot7;
        CCPokerChip sidePot8;
        CCActionButton btnFold;
        CCActionButton btnCheck;
        CCActionButton btnCall;
        public CCActionButton btnRaise;
        public CCActionButton btnBet;
        CCActionButton btnAllIN;
        CCActionButton btnFold1;
        CCActionButton btn1X;
        CCActionButton btn2X;
        CCActionButton btnPot;
        CCControlSlider bettingBar;
        CCRadioButton btnFoldR;
        CCRadioButton btnCheckR;
        CCRadioButton btnCallR;
        CCSprite TableCard1;
        CCSprite TableCard2;
        CCSprite TableCard3;
        CCSprite TableCard4;
        CCSprite TableCard5;
        CCSprite TableWinCard1;
        CCSprite TableWinCard2;
        CCSprite TableWinCard3;
        CCSprite TableWinCard4;
        CCSprite TableWinCard5;
        CCSprite TableRITCard1;
        CCSprite TableRITCard2;
        CCSprite TableRITCard3;
        CCSprite TableRITCard4;
        CCSprite TableRITCard5;
        CCSprite TableWinRITCard1;
        CCSprite TableWinRITCard2;
        CCSprite TableWinRITCard3;
        CCSprite TableWinRITCard4;
        CCSprite TableWinRITCard5;
        CCSprite DealCard1;
        CCSprite DealCard2;
        CCLabel tableName;
        public CCLabel tableBlinds;
        CCLabel LevelTime;
        CCLabel tableHandNumber;
        CCLabel tableGPSLabel;
        CCLabel tableWinningHHLabel;
        public CCSprite MenuBGParent;
        public CCSprite MenuBG;
        public CCSprite AuthorizedBuyIn;
        public CCGameMenus MenuControl;
        public CCSprite IconRankParent;
        public CCSprite IconRank;
        public CCSprite IconChatParent;
        public CCSprite IconChat;
        public CCSprite DealerBtn;
        public CCSprite IconHandHistoryParent;
        public CCSprite IconHandHistory;
        CCTableExit TableExit;

        CCSprite objTableCardAnimation;
        CCRepeat objCardAnimation;
        CCSprite objTableRITCardAnimation;
        CCRepeat objRITCardAnimation;

        CCSprite bckCard1;
        CCSprite bckCard2;
        CCSprite bckCard3;
        CCSprite bckCard4;
        CCSprite bckCard5;
        CCSprite bckCard6;
        CCSprite bckCard7;
        CCSprite bckCard8;
        CCSprite bckCard9;
        CCSprite bckCard10;

        CCNode playerActionSeq;
        CCNode tableCardSequence;
        CCNode PlayerActionEndSound;

        CCActionButton btnRuntwiceAccept;
        CCActionButton btnRuntwiceReject;
        CCLabel lblRunItTwice;

        CCActionButton BtnShow;
        CCActionButton BtnMuck;
        string ShowMuckOtherUserName;

        bool IsAutoMuck;
        bool IsActionTaken;
        string[] EmojiData;

        public CCActionButton btnIamBack;
        public CCActionButton BtnStartTable;
        public CCLabel lblWait;

        public CCSprite EmojiMover;

        /// <summary>
        /// Each coordinate map is keyed by an int. Reading an absent key through the indexer throws
        /// KeyNotFoundException, so keys that may not be filled yet need TryGetValue or
        /// ContainsKey.
        /// </summary>
        Dictionary<int, CCPoint> playerSeatCoordinate;
        Dictionary<int, CCPoint> playerChipCoordinate;
        Dictionary<int, CCPoint> tempplayerDealerCoordinate;
        Dictionary<int, CCPoint> playerDealerCoordinate;

        public ActiveLayerList ActiveLayer;

        //Tournament popup layer
        CCLayer TourneyPopupPanel;
        CCSprite TourneyPopupBG;
        CCLabel lblTourneyLabel;
        CCActionButton btnTourneyYes;
        CCActionButton btnTourneyNo;
        float tempScaleX;
        float tempScaleY;
        /// <summary>
        /// Because the field is dynamic, member access on it is bound at run time. A misspelled or
        /// missing member therefore fails with a RuntimeBinderException when that line runs, not at
        /// compile time.
        /// </summary>
        dynamic objTable;
        object objAddonRebuy;

        List<int> PlayerPositionArray = new List<int>() { 5, 6, 7, 8, 9, 10, 10, 8, 7, 6 };
        bool IsShowBettingBar;
        public bool IsHideBetBar;
        double MainPot;
        float PreplayActionValue;

        bool IsOmahaTable;
        bool IsAuthorization;
        bool IsRITTable;
        long HandNum;
        double currentHandRake;

        bool CreditPopupManually = false;

        public bool IsTourney;
        bool IsTexasTourney;
        bool IsOmahaTourney;
        int levelChangeCounter;
        int tourneyCounter;
        /// <summary>
        /// The type is fully qualified because both System.Timers and System.Threading are imported
        /// and each defines a Timer, so a bare Timer would be ambiguous. Without a
        /// SynchronizingObject, this timer raises Elapsed on a thread-pool thread, not on the
        /// thread that draws the layer.
        /// </summary>
        System.Timers.Timer levelChangeTimer, TournamentStartTimer;
        /// <summary>
        /// ObservableCollection raises CollectionChanged on every add, remove or replace, so bound
        /// views update. The dynamic element type means item members are also resolved at run time.
        /// </summary>
        public ObservableCollection<dynamic> tablePlayerList, tableWatcherList, tablePlayerHandList;
        LastHandDetailsList CurrentHandDeatials;
        public delegate void TriggeredGameHandler(ActiveLayerList gameValue);
        /// <summary>
        /// The event stays null until a handler subscribes, so raising it needs a null check or the
        /// null-conditional Invoke.
        /// </summary>
        public event TriggeredGameHandler Triggered;

        int SplitPotCount = 0;

        bool IsPlayerSitout;

        bool OpenCardGroup1, OpenCardGroup2, IsHideActionRun;
        /// <summary>
        /// Returns the smaller of the two requested factors, so applying it to both axes keeps the
        /// sprite's aspect ratio and fits the tighter bound.
        /// </summary>
        public float aspect_Scale(CCSprite sprite, float scaleX, float scaleY)
        {

            float spriteWidth = sprite.ContentSize.Width;

            float spriteHeight = sprite.ContentSize.Height;
            float targetScaleWidth = spriteWidth * scaleX;

            float targetScaleHeight = spriteHeight * scaleY;

            // Each ratio is the target size divided by the original size, which reduces to the
            // factor itself. For example, width 200 with scaleX 1.5 gives 300 / 200 = 1.5. A
            // sprite with zero width or height gives 0 / 0, which is NaN.
            float scaleXTransfrom = (float)targetScaleWidth / spriteWidth;

            float scaleYTransfrom = (float)targetScaleHeight / spriteHeight;

            // For scaleX 1.5 and scaleY 0.8, the result is 0.8. If either ratio is NaN, Math.Min
            // returns NaN.
            return Math.Min(scaleXTransfrom, scaleYTransfrom);
        }
    }
}
