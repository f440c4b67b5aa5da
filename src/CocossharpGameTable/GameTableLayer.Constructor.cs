using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garmerel.ViewModels.GameTables;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using CocosSharp;
using Rg.Plugins.Popup.Extensions;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using Garmerel.Models;
using Xamarin.Forms;
using Garmerel.ViewModels;
using Garmerel.UtilityClasses;
using Plugin.InAppBilling;
using System.Diagnostics;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;



#if __ANDROID__
#endif

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        private AskCreditData ObjCreditData = new AskCreditData { };
        int SeatNo = -1;
        string ActionType = string.Empty;
        string ActionButtons = string.Empty;
        string ActionButtonsValue = string.Empty;
        string PreplayActionType = "";
        public string RefererID = string.Empty;
        public ObservableCollection<PreviousChatListMessage> objPreviousChatList = new ObservableCollection<PreviousChatListMessage>();
        TournamentRebuyAddOnData ObjTournamentRebuyData = new TournamentRebuyAddOnData { };
        public FoldCheckPopup objFoldCheckPopup = new FoldCheckPopup { };
        public TableCreditForm ObjShowCreditBox = new TableCreditForm { };

        public float[] sidePotArray = new float[9];
        public int[] moveSidePotArray = new int[9];
        Dictionary<int, float> splitPotList = new Dictionary<int, float>();
        int Count = 1;
        bool IsPreflop = true;

        public GameTableLayer(dynamic TempObj)
        {
            try
            {
                ActiveLayer = ActiveLayerList.GameTableLayer;
                tablePlayerList = new ObservableCollection<dynamic>();
                tableWatcherList = new ObservableCollection<dynamic>();
                tablePlayerHandList = new ObservableCollection<dynamic>();
                objTable = TempObj;

                if (objTable.GameID == "2" || objTable.GameID == "10" || objTable.GameID == "11" || objTable.GameID == "14")
                    IsOmahaTable = true;

                if (objTable.GameID == "13" || objTable.GameID == "14")
                    IsRITTable = true;

                if (objTable.GameID == "8" || objTable.GameID == "9")
                    IsTourney = IsTexasTourney = true;
                if (objTable.GameID == "10" || objTable.GameID == "11")
                    IsTourney = IsOmahaTourney = true;


                if (!IsTourney)
                    IsAuthorization = objTable.AuthorisedToBuyIn;

                background = new CCSprite(CCTextureCache.SharedTextureCache["Game_Table"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(0, 0),
                    ContentSize = new CCSize(720, 1280),
                };
                AddChild(background, 0);

                if (!IsTourney)
                {
                    var l = objTable.Blinds.Split('/');
                    tableName = new CCLabel(string.Format("{0} [{1}]", objTable.TableName, objTable.tableid), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                    {
                        Position = new CCPoint(360, 550),
                        IsAntialiased = true,
                        Opacity = 180,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                    };

                    tableBlinds = new CCLabel(string.Format("Blinds: {0} ", ModCommon.ToKMB((Convert.ToDouble(l[0])))+ "/" + ModCommon.ToKMB((Convert.ToDouble(l[1])))), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                    {
                        Position = new CCPoint(360, 520),
                        IsAntialiased = true,
                        Opacity = 180,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                    };
                }
                else
                {
                    tableName = new CCLabel(string.Format("{0} [{1}]", objTable.TournamentName, objTable.TableID), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                    {
                        Position = new CCPoint(360, 550),
                        IsAntialiased = true,
                        Opacity = 180,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                    };

                    tableBlinds = new CCLabel(string.Format("{0}", objTable.CurrentLevel), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                    {
                        Position = new CCPoint(360, 520),
                        IsAntialiased = true,
                        Opacity = 180,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                    };
                }

                tableHandNumber = new CCLabel(string.Format("H.No: {0}", "0"), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(360, 490),
                    IsAntialiased = true,
                    Opacity = 180,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                };

                tableGPSLabel = new CCLabel(string.Format("GPS&IP Restriction", "0"), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(360, 450),
                    IsAntialiased = true,
                    Opacity = 180,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    Visible = false
                };

                tableWinningHHLabel = new CCLabel(string.Format("", "0"), "fonts/Roboto-Regular_1", 22, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(360, 595),
                    IsAntialiased = true,
                    Opacity = 180,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    Color = CCColor3B.Yellow,
                    Visible = false
                };

                LevelTime = new CCLabel(string.Format("LEVELTIME: {0} ", "0"), "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(360, 450),
                    Opacity = 180,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                };

                AddChild(tableName, 0);
                AddChild(tableBlinds, 0);
                if (IsTourney)
                    AddChild(LevelTime, 0);
                AddChild(tableHandNumber, 0);
                AddChild(tableGPSLabel, 0);
                AddChild(tableWinningHHLabel, 0);

                CreatePlayerControl();

                ExtraTime = new CCSprite(CCTextureCache.SharedTextureCache["IconTimer"])
                {
                    Position = new CCPoint(220, 140),
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    ContentSize = new CCSize(55, 55),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false,
                };
                AddChild(ExtraTime, 0);

                DealCard1 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    Position = new CCPoint(360, 640),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                };

                DealCard2 = new CCSprite(CCTextureCache.SharedTextureCache["carBack"])
                {
                    Position = new CCPoint(360, 640),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                };
                AddChild(DealCard1, 0);

                AddChild(DealCard2, 0);
                AddChild(DealCard2, 0);
               
                CreateTableCard();
                CreatePlayerChip();
                CreateBackCardCard();

                IconChatParent = new CCSprite(CCTextureCache.SharedTextureCache["Result2"])
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(607, 107),
                    ContentSize = new CCSize(70, 70),
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    Visible = false
                };

                AddChild(IconChatParent, 0);

                IconChat = new CCSprite("microphone.png")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(620, 120),
                    ContentSize = new CCSize(50, 50),
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY
                };

                AddChild(IconChat, 0);


                DealerBtn = new CCSprite("btnTag")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(520, 325),
                    ContentSize = new CCSize(40, 41),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false
                };
                AddChild(DealerBtn, 0);

                CreateActionButton();
                CreateRadioButton();
                CreateShowMuckButtons();
                if (IsRITTable)
                    CreateRunitTwiceYesNo();

                EmojiMover = new CCSprite("")
                {
                    AnchorPoint = new CCPoint(0, 0),
                    IsAntialiased = true,
                    Position = new CCPoint(11, 50),
                    ContentSize = new CCSize(90, 90),
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                    Visible = false,
                    Opacity = 180,
                };
                AddChild(EmojiMover, 0);

                CreateDrawerComponent();

                btnIamBack = new CCActionButton(new CCSize(160, 45), "buttonRed_nor.png", "fonts/Roboto-Regular_1", 22, "I Am Back")
                {
                    Position = new CCPoint(245, -100),
                    ButtonText = "I Am Back",
                    ButtonAction = "IAMBACK"
                };
                AddChild(btnIamBack, 0);
                btnIamBack.onClicked += OnIamBackClicked;

                playerSeatCoordinate = AnimationCLS.GetPlayerSeatCordinate(Convert.ToInt32(objTable.Maxplayers));
                playerChipCoordinate = AnimationCLS.GetPlayerChipCordinate(Convert.ToInt32(objTable.Maxplayers));
                tempplayerDealerCoordinate = AnimationCLS.GetPlayerDealerCordinate(Convert.ToInt32(objTable.Maxplayers));
                playerDealerCoordinate = AnimationCLS.GetPlayerDealerCordinate(Convert.ToInt32(objTable.Maxplayers));

                objGameTablesViewModel = new GameTablesViewModel(TempObj);
                if (!IsTourney)
                    objTable.MaxStake = objGameTablesViewModel.MaxStake;
                bettingBar.IsDecimalTable = (objGameTablesViewModel.SmallBlind < 1) && !IsTourney ? true : false;

                PlayersServerActions();

                playerActionSeq = new CCNode();
                PlayerActionEndSound = new CCNode();
                tableCardSequence = new CCNode();

                TourneyPopupPanel = new CCLayer();
                AddChild(tableCardSequence, 0);
                AddChild(TourneyPopupPanel, 0);
                AddChild(PlayerActionEndSound, 0);

                TourneyPopupBG = new CCSprite("backGround_shop.png")
                {
                    Position = new CCPoint(190, 0),
                    ContentSize = new CCSize(400, 150),
                    Visible = true,
                };
                lblTourneyLabel = new CCLabel(string.Format("Do you want to rebuy?"), "Arial", 25, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(175, 35),
                };

                var buttonSize = new CCSize(170, 48);

                btnTourneyYes = new CCActionButton(buttonSize, "buttonGreenLong_nor.png", "Arial", 26, "Yes");
                btnTourneyNo = new CCActionButton(buttonSize, "buttonGreenLong_nor.png", "Arial", 26, "No");

                btnTourneyNo.PositionX = btnTourneyYes.PositionX + 200;
                btnTourneyYes.PositionY = btnTourneyNo.PositionY = -50;

                TourneyPopupPanel.ContentSize = new CCSize(400, 150);
                TourneyPopupPanel.Position = new CCPoint(190, 500);
                
                TourneyPopupPanel.AddChild(TourneyPopupBG, 0);

                TourneyPopupPanel.AddChild(lblTourneyLabel, 0);
                TourneyPopupPanel.AddChild(btnTourneyYes, 0);
                TourneyPopupPanel.AddChild(btnTourneyNo, 0);
                TourneyPopupPanel.Visible = false;

                if(!IsTourney)
                {
                    if (!objTable.IsStartTable && objTable.IsClubOwner)
                    {
                        BtnStartTable = new CCActionButton(new CCSize(150, 60), "buttonRed_nor.png", "fonts/Roboto-Regular_1", 22, "Start")
                        {
                            Position = new CCPoint(260, 570),
                            ButtonText = "Start",
                            ButtonAction = "STARTTABLE"
                        };
                        AddChild(BtnStartTable, 0);
                        BtnStartTable.onClicked += OnStartButtonClickEvent;

                        tableHandNumber.Visible = false;
                    }
                    else if (!objTable.IsStartTable && !objTable.IsClubOwner)
                    {
                        lblWait = new CCLabel("Waiting for the host to start.", "fonts/Roboto-Regular_1", 18, CCLabelFormat.SystemFont)
                        {
                            Position = new CCPoint(360, 580),
                            IsAntialiased = true,
                            ScaleX = App.DisplayScaleX,
                            ScaleY = App.DisplayScaleY
                        };
                        AddChild(lblWait, 0);
                    }
                }

                objFoldCheckPopup.PopupClose += All_PopupClose;
                ObjShowCreditBox.PopupClose += All_PopupClose;
                CCEventListenerTouchOneByOne touchListener = new CCEventListenerTouchOneByOne
                {
                    IsSwallowTouches = true,
                    OnTouchBegan = (touch, touchEvent) => OnTouchBegan(touch, touchEvent),
                    OnTouchEnded = (touch, touchEvent) => OnTouchEnded(touch, touchEvent),
                    OnTouchCancelled = (touch, touchEvent) => OnTouchCancelled(touch, touchEvent)
                };
                AddEventListener(touchListener, this);

                MessagingCenter.Subscribe<App, string[]>((App)Xamarin.Forms.Application.Current, "SendChatToServer", (App sender, string[] cmd) =>
                {
                    SendChatToServer(cmd);
                });
            }
          catch(Exception ex)
            {
                ModCommon.TraceLog($"Hand History GameTableLayer() {ex.Message} {ex.StackTrace}");
            }
        }


    }
}
