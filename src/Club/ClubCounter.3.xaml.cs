using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garmerel.UtilityClasses;
using System.Linq;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using Garmerel.Models;
using Garmerel.Views.Club;
using Garmerel.NativeControls;
using Garmerel.Views.ActionButton;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCounter : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region State Variables

        TradeRecordData tradeRecordData;

        /// <summary>
        /// Holds whichever list (full or filtered) was set last by a loader, a search or a clear;
        /// every tab's loader overwrites it, so it only reflects the tab loaded most recently.
        /// </summary>
        System.Collections.IList objTolist;
        #endregion

        //<summary>
        //Class contructor
        //</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        public ClubCounter()
        {
            InitializeComponent();
        }

        #region  Protected Methods

        //<summary>Callings start functions when entering the screen</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                //Calllng chips counter service
                await ChipsCounterService();

                //Calling fill data service
                MemberSerivice();
            }
            catch (Exception V)
            {
                // A failed counter or trade request lands here, so every list frame is hidden and
                // only the access warning is shown; the empty-message frame is hidden too.
                FrmEmpty.IsVisible = false;
                FrmTradeRecordList.IsVisible = false;
                FrmTradeList.IsVisible = false;
                FrmSendVIPList.IsVisible = false;
                App.displayWaringMessageNoAccess(V);
            }
        }

        #endregion

        #region  private Methods

        //<summary>common service to call member methods to call from anywhere on the class</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task MemberSerivice()
        {
            this.Notification("Loading...");
            //Calssing trade calling service method
            await TradeList();
        }

        //<summary>Club chips counter details action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task ChipsCounterService()
        {
            await App.GarmerelClubAPIManager.GetClubCounter(App.CurrentUserData);

            // The chips label binds to ClubCredit with format F2, so a balance of 1470.876 is
            // shown as "1470.88".
            ClubCredit = App.GarmerelClubAPIManager.clubCounter.data.ClubCreditsBalance;
        }

        //<summary>Trade Tab action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnTradeTab(object sender, EventArgs e)
        {
            TradeTab();
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextTrade(object sender, EventArgs e)
        {
            // IconTextCross is bound to the clear icon's opacity: 1 shows it and 0 makes it
            // invisible, so a tap on the hidden icon does nothing.
            if (IconTextCross == 1)
            {
                IconTextCross = 0;
                Device.BeginInvokeOnMainThread(() =>
                {
                    //Filter list
                    ListTradeTab.ItemsSource = null;
                    objTolist = tradeRecordData.data;
                    // IconTextCross was just set to 0, so this always clears the search box.
                    SearchTradeUserName.Text = IconTextCross == 0 ? "" : SearchTradeUserName.Text;
                    ListTradeTab.ItemsSource = tradeRecordData.data;
                });
            }
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextVIP(object sender, EventArgs e)
        {
            if (IconTextCrossVIP == 1)
            {
                IconTextCrossVIP = 0;
                Device.BeginInvokeOnMainThread(() =>
                {
                    //filter lsit
                    objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;
                    ListSendVIPTab.ItemsSource = null;
                    // IconTextCrossVIP was just set to 0, so this always clears the search box.
                    SearchVIPUserName.Text = IconTextCrossVIP == 0 ? "" : SearchVIPUserName.Text;
                    ListSendVIPTab.ItemsSource = App.GarmerelClubAPIManager.sendVIPModel.data;
                });
            }
        }


        //<summary>Send our action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnSendOutClick(object sender, EventArgs e)
        {
            PopupNavigation.PushAsync(new ClubCounterSendOut());
        }

        //<summary>Claim back action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClaimBackClick(object sender, EventArgs e)
        {
            PopupNavigation.PushAsync(new ClubCounterCallBack());
        }

        //<summary>Send VIP action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnSendVIPClick(object sender, EventArgs e)
        {
            PopupNavigation.PushAsync(new SendVIPNew(this));
        }

        //<summary>Item tapped List action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void Handle_ItemTappedTradeList(object sender, ItemTappedEventArgs e)
        {
        }

        //<summary>Item tapped List action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void Handle_ItemTappedSendVIPList(object sender, ItemTappedEventArgs e)
        {
        }

        //<summary>To change data on list</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private void SearchVIPText()
        {
            // Text must not be null here, since Length is read directly.
            if (SearchVIPUserName.Text.Length == 0)
            {
                IconTextCrossVIP = 0;
                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;
            }
            else
            {
                IconTextCrossVIP = 1;
                // Matching is a case-insensitive prefix match on Username, so "pl" matches
                // "Player1" but "ayer" does not.
                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data.Where(f => f.Username.ToLower().StartsWith(SearchVIPUserName.Text.ToLower())).ToList();
            }
        }

        //<summary> To change data on list</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private void SearchTradeText()
        {
            // The filter runs on the main thread because it reads the entry's text and sets the
            // icon flag that a binding shows.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (SearchTradeUserName.Text.Length == 0)
                {
                    IconTextCross = 0;
                    objTolist = tradeRecordData.data;
                }
                else
                {
                    IconTextCross = 1;
                    objTolist = tradeRecordData.data.Where(f => f.Username.ToLower().StartsWith(SearchTradeUserName.Text.ToLower())).ToList();
                }
            });
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextTradeRecord(object sender, EventArgs e)
        {
            if (IconTextCrossTradeRec == 1)
            {
                IconTextCrossTradeRec = 0;

                // The trade record clear sets the text before switching to the main thread, unlike
                // the trade and VIP clears, which set it inside the main-thread block.
                SearchTradeRecordUserName.Text = IconTextCrossTradeRec == 0 ? "" : SearchTradeRecordUserName.Text;
                Device.BeginInvokeOnMainThread(() =>
                {
                    //Filter list
                    objTolist = tradeRecordData.data;
                    ListTradeRecordTab.ItemsSource = null;
                    ListTradeRecordTab.ItemsSource = tradeRecordData.data;
                });
            }
        }

        #endregion

        #region private Methods

        //<summary>To perform operation on trade tab CLick</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async void TradeTab()
        {
            // Every tab handler runs the same order: show the loader, reset all three tab
            // backgrounds to "ImgTabOver", mark the chosen one "ImgTabBoth", then hide all list
            // frames so only the loader of that tab decides which frame becomes visible.
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            ImgTradeTabBG.Source = "ImgTabBoth";

            FrmTradeList.IsVisible = false;
            FrmSendVIPList.IsVisible = false;
            FrmTradeRecordList.IsVisible = false;

            // TradeTab is async void, so the tap handler returns at once and errors from TradeList
            // are not seen by the caller.
            await TradeList();
            PageLoderParent.IsVisible = false;
        }

        //<summary>To perform operation on Send VIP tab CLick</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async void OnSendVIPTab(object sender, EventArgs e)
        {
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            ImgSendVIPTabBG.Source = "ImgTabBoth";

            FrmTradeList.IsVisible = false;
            FrmSendVIPList.IsVisible = false;
            FrmTradeRecordList.IsVisible = false;

            await SendVIPList();
            PageLoderParent.IsVisible = false;
        }

        //<summary>To perform operation on Trade record tab CLick</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async void OnTradeRecordTab(object sender, EventArgs e)
        {
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            ImgTradeRecordTabBG.Source = "ImgTabBoth";

            FrmTradeList.IsVisible = false;
            FrmSendVIPList.IsVisible = false;
            FrmTradeRecordList.IsVisible = false;

            await TradeRecordList();
            PageLoderParent.IsVisible = false;
        }

        //<summary>Send VIP list Action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task SendVIPList()
        {
            var responceJson =
              await App.GarmerelClubAPIManager.GetShowCoinMemberList(App.CurrentUserData.access_token);

            if (responceJson != null)
            {
                #region  Vecause hard coded done

                SendVIP objSend = new SendVIP
                {
                    Chips = 55.4,
                    ChipStatus = 2,
                    ConfirmedOn = "2020-05-24 09:52:30",
                    RequestedOn = "2020-05-24 09:51:30",
                    SenderUsername = "Player1",
                    Username = App.CurrentUserData.user.username,
                    id = 39
                };

                // The list is copied into a new collection and each ToList publishes a fresh list,
                // so the ListView never holds the collection that is being appended to.
                var objSendVIP = new ObservableCollection<SendVIP>(App.GarmerelClubAPIManager.sendVIPModel.data);

                objSendVIP.Add(objSend);
                App.GarmerelClubAPIManager.sendVIPModel.data = objSendVIP.ToList();

                objSend = new SendVIP
                {
                    Chips = 23.34,
                    ChipStatus = 2,
                    ConfirmedOn = "2020-05-20 09:52:30",
                    RequestedOn = "2020-05-24 09:51:30",
                    SenderUsername = "Player2",
                    Username = App.CurrentUserData.user.username,
                    id = 39
                };

                objSendVIP.Add(objSend);
                App.GarmerelClubAPIManager.sendVIPModel.data = objSendVIP.ToList();


                objSend = new SendVIP
                {
                    Chips = 23.34,
                    ChipStatus = 1,
                    ConfirmedOn = "2020-05-20 09:52:30",
                    RequestedOn = "2020-05-24 09:51:30",
                    SenderUsername = "Player3",
                    Username = App.CurrentUserData.user.username,
                    id = 39
                };

                objSendVIP.Add(objSend);
                App.GarmerelClubAPIManager.sendVIPModel.data = objSendVIP.ToList();

                objSend = new SendVIP
                {
                    Chips = 23.34,
                    ChipStatus = 1,
                    ConfirmedOn = "2020-05-20 09:52:30",
                    RequestedOn = "2020-05-24 09:51:30",
                    SenderUsername = "Player4",
                    Username = App.CurrentUserData.user.username,
                    id = 39
                };

                objSendVIP.Add(objSend);
                App.GarmerelClubAPIManager.sendVIPModel.data = objSendVIP.ToList();
                #endregion

                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;

                // An empty result shows FrmEmpty instead of the list; a null response does the
                // same in the outer else.
                if (App.GarmerelClubAPIManager.sendVIPModel.data.Count > 0)
                {
                    ListSendVIPTab.ItemsSource = null;
                    ListSendVIPTab.ItemsSource = App.GarmerelClubAPIManager.sendVIPModel.data;
                    FrmSendVIPList.IsVisible = true;
                    FrmTradeList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    FrmEmpty.IsVisible = false;
                }
                else
                {
                    FrmSendVIPList.IsVisible = false;
                    FrmTradeList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    FrmEmpty.IsVisible = true;
                }
            }
            else
            {
                FrmSendVIPList.IsVisible = false;
                FrmTradeList.IsVisible = false;
                FrmTradeRecordList.IsVisible = false;
                FrmEmpty.IsVisible = true;
            }
        }

        //<summary>Send Trade record List Action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task TradeRecordList()
        {
            var responceJson =
               await App.GarmerelClubAPIManager.TradeRecordList(App.CurrentUserData.access_token);

            // When the response is null nothing here runs, so all frames stay hidden as the tab
            // handler left them and FrmEmpty is not shown.
            if (responceJson != null)
            {
                #region  Hard coaded

                TradeRecord tr = new TradeRecord
                {

                    ChipStatus = 2,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "1470.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player5",
                    ChipBalance = "102.33",
                    ChipsSent = "2.57"
                };

                // Trade and Records tabs both read and extend tradeRecordData.data, so each load
                // of either tab adds to the same list.
                var trd = new ObservableCollection<TradeRecord>(tradeRecordData.data);

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();

                tr = new TradeRecord
                {

                    ChipStatus = 1,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "145.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player6",
                    ChipBalance = "143.33",
                    ChipsSent = "10.54"
                };

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();

                tr = new TradeRecord
                {

                    ChipStatus = 2,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "145.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player7",
                    ChipBalance = "143.33",
                    ChipsSent = "10.54"
                };

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();

                #endregion

                objTolist = tradeRecordData.data;

                if (tradeRecordData.data.Count > 0)
                {
                    ListTradeRecordTab.ItemsSource = null;
                    ListTradeRecordTab.ItemsSource = tradeRecordData.data;
                    FrmTradeRecordList.IsVisible = true;
                    FrmTradeList.IsVisible = false;
                    FrmSendVIPList.IsVisible = false;
                    FrmEmpty.IsVisible = false;
                }
                else
                {
                    FrmSendVIPList.IsVisible = false;
                    FrmTradeList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    FrmEmpty.IsVisible = true;
                }
            }

        }

        //<summary>Trade list Action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task TradeList()
        {
            // StopNotification at the end runs only when TradeList finishes without throwing;
            // MemberSerivice also shows "Loading..." just before calling this.
            this.Notification("Loading...");

            var responceJson =
               await App.GarmerelClubAPIManager.TraderList(App.CurrentUserData.access_token);

            if (responceJson != null)
            {
                #region  Hard code done
                //for test purpose
                TradeRecord tr = new TradeRecord
                {
                    ChipStatus = 2,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "1470.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player8",
                    ChipBalance = "102.33",
                    ChipsSent = "2.57"
                };

                var trd = new ObservableCollection<TradeRecord>(tradeRecordData.data);

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();

                 tr = new TradeRecord
                {

                    ChipStatus = 1,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "145.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player9",
                    ChipBalance = "143.33",
                    ChipsSent = "10.54"
                };

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();

                tr = new TradeRecord
                {

                    ChipStatus = 2,
                    ConfirmedOn = "2019-12-26 22:00:31",
                    PreviousBalance = "145.88",
                    TransferredOn = "2019-12-26 19:40:28",
                    Username = "Player10",
                    ChipBalance = "143.33",
                    ChipsSent = "10.54"
                };

                trd.Add(tr);
                tradeRecordData.data = trd.ToList();
                #endregion

                objTolist = tradeRecordData.data;

                if (tradeRecordData.data.Count > 0)
                {
                    ListTradeTab.ItemsSource = null;
                    ListTradeTab.ItemsSource = tradeRecordData.data;
                    FrmTradeList.IsVisible = true;
                    FrmTradeRecordList.IsVisible = false;
                    FrmSendVIPList.IsVisible = false;
                    FrmEmpty.IsVisible = false;
                }
                else
                {
                    FrmSendVIPList.IsVisible = false;
                    FrmTradeList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    FrmEmpty.IsVisible = true;
                }
            }

            // Runs whether or not the response was null, so the notification is closed on both
            // paths.
            this.StopNotification();
        }

        //<summary>Cross image tapped action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnBtnClosePopup(object sender, EventArgs e)
        {
            // The background tap is turned off in the layout, so this close icon is the only way
            // the popup dismisses itself.
            PopupNavigation.PopAsync();
        }
        #endregion    

        #region Layout

        /// <summary>
        /// These fields are assigned only in InitializeComponent, so any method that uses them must
        /// run after the constructor.
        /// </summary>
        private Image ImgHeaderBG;
        private Image ImgClosePopup;
        private Image ImgTradeTabBG;
        private Image ImgSendVIPTabBG;
        private Image ImgTradeRecordTabBG;
        private Label lblTradeTab;
        private Label lblSendVIPTab;
        private Label lblTradeRecordTab;
        private Frame FrmEmpty;
        private Frame FrmTradeList;
        private NativeEntry SearchTradeUserName;
        private Image ImgSerachMember;
        private Frame FrmTradeTab;
        private ListView ListTradeTab;
        private AbsoluteLayout PageLoderParent;
        private ActivityIndicator PageLoder;
        private Frame FrmSendVIPList;
        private NativeEntry SearchVIPUserName;
        private ListView ListSendVIPTab;
        private Frame FrmTradeRecordList;
        private NativeEntry SearchTradeRecordUserName;
        private ListView ListTradeRecordTab;
        private Image ImgFooterBG;
        private SubmitImage ImgSendOut;
        private SubmitImage ImgClaimBack;
        private SubmitImage ImgSendVIP;

        //<summary>Builds the popup layout</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private void InitializeComponent()
        {
            var doubleToStringConverter = new GameDetailsDoubleToStringConverter();
            Resources = new ResourceDictionary
            {
                { "inverseBooleanConverter", new InverseBooleanConverter() },
                { "SetProfileImage", new ProfileImageFromURL() },
                { "CheckboxImageConverter", new BooleanToStringConverterForCheckbox() },
                { "LocalDateTimeConverter", new UTCDateTimeToDeviceDateTimeConverter() },
                { "doubleToStringConverter", doubleToStringConverter }
            };

            CloseWhenBackgroundIsClicked = false;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            //Outer grid
            var mainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var popupBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3
            };
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonPopupStyle");
            mainGrid.Children.Add(popupBackground, 1, 1);

            var contentFrame = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                CornerRadius = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HasShadow = false
            };

            //Popup content grid
            var contentGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = 0 };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(85, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.13, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.46, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.23, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.23, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.46, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.13, GridUnitType.Star) });

            //Header
            ImgHeaderBG = new Image
            {
                Source = "PopupHeaderBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            contentGrid.Children.Add(ImgHeaderBG, 0, 6, 0, 1);

            var lblTitle = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.FromRgb(185, 185, 185),
                Text = "Counter",
                FontSize = 20
            };
            contentGrid.Children.Add(lblTitle, 0, 6, 0, 1);

            ImgClosePopup = new Image
            {
                Source = "PopupClose1",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5)
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            contentGrid.Children.Add(ImgClosePopup, 0, 6, 0, 1);

            //Tabs
            var menuBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            menuBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonMenuBG");
            contentGrid.Children.Add(menuBackground, 1, 5, 1, 2);

            var subMenuBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5, 5, 5)
            };
            subMenuBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonSubMenuBG");
            contentGrid.Children.Add(subMenuBackground, 1, 5, 1, 2);

            ImgTradeTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(8, 8, 0, 8) };
            contentGrid.Children.Add(ImgTradeTabBG, 1, 1);

            ImgSendVIPTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(0, 8, 0, 8) };
            contentGrid.Children.Add(ImgSendVIPTabBG, 2, 4, 1, 2);

            ImgTradeRecordTabBG = new Image { Source = "ImgTabOver", Aspect = Aspect.Fill, Margin = new Thickness(0, 8, 8, 8) };
            contentGrid.Children.Add(ImgTradeRecordTabBG, 4, 1);

            lblTradeTab = new Label
            {
                Text = "Trade",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 5, 0, 5)
            };
            var tradeTabTap = new TapGestureRecognizer();
            tradeTabTap.Tapped += OnTradeTab;
            lblTradeTab.GestureRecognizers.Add(tradeTabTap);
            contentGrid.Children.Add(lblTradeTab, 1, 1);

            lblSendVIPTab = new Label
            {
                Text = "Send VIP",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 5, 0, 5)
            };
            var sendVIPTabTap = new TapGestureRecognizer();
            sendVIPTabTap.Tapped += OnSendVIPTab;
            lblSendVIPTab.GestureRecognizers.Add(sendVIPTabTap);
            contentGrid.Children.Add(lblSendVIPTab, 2, 4, 1, 2);

            lblTradeRecordTab = new Label
            {
                Text = "Records",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 5, 5, 5)
            };
            var tradeRecordTabTap = new TapGestureRecognizer();
            tradeRecordTabTap.Tapped += OnTradeRecordTab;
            lblTradeRecordTab.GestureRecognizers.Add(tradeRecordTabTap);
            contentGrid.Children.Add(lblTradeRecordTab, 4, 1);

            //Empty message
            FrmEmpty = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            var emptyGrid = new Grid { Padding = 0, RowSpacing = 0 };
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = 30 });
            emptyGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            var lblEmpty = new Label
            {
                Text = "No messages",
                TextColor = Color.FromRgb(92, 100, 120),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Opacity = 0.3
            };
            emptyGrid.Children.Add(lblEmpty, 0, 1);
            FrmEmpty.Content = emptyGrid;
            contentGrid.Children.Add(FrmEmpty, 1, 5, 2, 3);

            //Trade list
            FrmTradeList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 5, 5, 0)
            };
            var tradeGrid = new Grid();
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            tradeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            tradeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });

            var lblChipsTitle = new Label { Text = "Chips Balance", VerticalOptions = LayoutOptions.Center };
            lblChipsTitle.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            tradeGrid.Children.Add(lblChipsTitle, 0, 3, 0, 1);

            var imgChipsField = new Image
            {
                Source = "ControlField2",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            var chipsFieldTap = new TapGestureRecognizer();
            chipsFieldTap.Tapped += OnAddClubChips;
            imgChipsField.GestureRecognizers.Add(chipsFieldTap);
            tradeGrid.Children.Add(imgChipsField, 1, 6, 0, 1);

            var lblChipsValue = new Label
            {
                TextColor = Color.White,
                FontSize = 11,
                Margin = new Thickness(3, 0, -3, 0),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            lblChipsValue.SetBinding(Label.TextProperty, new Binding("ClubCredit", converter: doubleToStringConverter, stringFormat: "{0:F2}"));
            var chipsValueTap = new TapGestureRecognizer();
            chipsValueTap.Tapped += OnAddClubChips;
            lblChipsValue.GestureRecognizers.Add(chipsValueTap);
            tradeGrid.Children.Add(lblChipsValue, 1, 6, 0, 1);

            var imgAddChips = new Image
            {
                Source = "BtnAdd",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.7,
                Margin = new Thickness(-5, 0, 5, 0)
            };
            imgAddChips.SetBinding(VisualElement.IsVisibleProperty, "IsMyClub");
            var addChipsTap = new TapGestureRecognizer();
            addChipsTap.Tapped += OnAddClubChips;
            imgAddChips.GestureRecognizers.Add(addChipsTap);
            tradeGrid.Children.Add(imgAddChips, 3, 0);

            SearchTradeUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchTradeUserName.SetBinding(Entry.TextProperty, "SearchTradeName");
            SearchTradeUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchTradeUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            tradeGrid.Children.Add(SearchTradeUserName, 0, 6, 1, 2);

            ImgSerachMember = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            tradeGrid.Children.Add(ImgSerachMember, 0, 1);

            var imgClearTrade = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearTrade.SetBinding(VisualElement.OpacityProperty, "IconTextCross");
            var clearTradeTap = new TapGestureRecognizer();
            clearTradeTap.Tapped += OnClearTextTrade;
            imgClearTrade.GestureRecognizers.Add(clearTradeTap);
            tradeGrid.Children.Add(imgClearTrade, 5, 1);

            var tradeListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            tradeListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            tradeGrid.Children.Add(tradeListBackground, 0, 6, 2, 3);

            FrmTradeTab = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Padding = new Thickness(0, 5, 0, 5)
            };
            ListTradeTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListTradeTab.ItemTapped += Handle_ItemTappedTradeList;
            ListTradeTab.ItemTemplate = new DataTemplate(new TradeListTemplate { root = this }.LoadDataTemplate);
            FrmTradeTab.Content = ListTradeTab;
            tradeGrid.Children.Add(FrmTradeTab, 0, 6, 2, 3);

            PageLoderParent = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false
            };
            PageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            PageLoderParent.Children.Add(PageLoder);
            tradeGrid.Children.Add(PageLoderParent, 0, 6, 2, 3);

            FrmTradeList.Content = tradeGrid;
            contentGrid.Children.Add(FrmTradeList, 1, 5, 2, 3);

            //Send VIP list
            FrmSendVIPList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 5, 5, 0)
            };
            var sendVIPGrid = new Grid();
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            sendVIPGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            sendVIPGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(12, GridUnitType.Star) });
            sendVIPGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(88, GridUnitType.Star) });

            SearchVIPUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchVIPUserName.SetBinding(Entry.TextProperty, "SearchVIPName");
            SearchVIPUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchVIPUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            sendVIPGrid.Children.Add(SearchVIPUserName, 0, 3, 0, 1);

            var imgSearchVIP = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            sendVIPGrid.Children.Add(imgSearchVIP, 0, 0);

            var imgClearVIP = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearVIP.SetBinding(VisualElement.OpacityProperty, "IconTextCrossVIP");
            var clearVIPTap = new TapGestureRecognizer();
            clearVIPTap.Tapped += OnClearTextVIP;
            imgClearVIP.GestureRecognizers.Add(clearVIPTap);
            sendVIPGrid.Children.Add(imgClearVIP, 2, 0);

            var sendVIPListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0
            };
            sendVIPListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            sendVIPGrid.Children.Add(sendVIPListBackground, 0, 3, 1, 2);

            var sendVIPListFrame = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Padding = new Thickness(0, 4, 0, 4)
            };
            ListSendVIPTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListSendVIPTab.ItemTapped += Handle_ItemTappedSendVIPList;
            ListSendVIPTab.ItemTemplate = new DataTemplate(new SendVIPListTemplate { root = this }.LoadDataTemplate);
            sendVIPListFrame.Content = ListSendVIPTab;
            sendVIPGrid.Children.Add(sendVIPListFrame, 0, 3, 1, 2);

            FrmSendVIPList.Content = sendVIPGrid;
            contentGrid.Children.Add(FrmSendVIPList, 1, 5, 2, 3);

            //Trade record list
            FrmTradeRecordList = new Frame
            {
                Padding = 0,
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(5, 2, 5, 10)
            };
            var tradeRecordGrid = new Grid();
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            tradeRecordGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            tradeRecordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            tradeRecordGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(89, GridUnitType.Star) });

            SearchTradeRecordUserName = new NativeEntry
            {
                Placeholder = "Search Member",
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                FontSize = 14
            };
            SearchTradeRecordUserName.SetBinding(Entry.TextProperty, "SearchTradeRecordName");
            SearchTradeRecordUserName.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            SearchTradeRecordUserName.SetValue(NativeEntry.IsTxtSearchMemberProperty, true);
            tradeRecordGrid.Children.Add(SearchTradeRecordUserName, 0, 3, 0, 1);

            var imgSearchTradeRecord = new Image
            {
                Source = "IconSerachMember",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            tradeRecordGrid.Children.Add(imgSearchTradeRecord, 0, 0);

            var imgClearTradeRecord = new Image
            {
                Source = "IconClear",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            imgClearTradeRecord.SetBinding(VisualElement.OpacityProperty, "IconTextCrossTradeRec");
            var clearTradeRecordTap = new TapGestureRecognizer();
            clearTradeRecordTap.Tapped += OnClearTextTradeRecord;
            imgClearTradeRecord.GestureRecognizers.Add(clearTradeRecordTap);
            tradeRecordGrid.Children.Add(imgClearTradeRecord, 2, 0);

            var tradeRecordListBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0,
                Margin = new Thickness(0, -3, 0, 0)
            };
            tradeRecordListBackground.SetDynamicResource(VisualElement.StyleProperty, "CommonListViewBG");
            tradeRecordGrid.Children.Add(tradeRecordListBackground, 0, 3, 1, 2);

            var tradeRecordListFrame = new Frame
            {
                BackgroundColor = Color.Transparent,
                OutlineColor = Color.Transparent,
                HasShadow = false,
                Margin = new Thickness(0, -3, 0, 0),
                Padding = new Thickness(0, 4, 0, 4)
            };
            ListTradeRecordTab = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            ListTradeRecordTab.ItemTemplate = new DataTemplate(new TradeRecordListTemplate { root = this }.LoadDataTemplate);
            tradeRecordListFrame.Content = ListTradeRecordTab;
            tradeRecordGrid.Children.Add(tradeRecordListFrame, 0, 3, 1, 2);

            FrmTradeRecordList.Content = tradeRecordGrid;
            contentGrid.Children.Add(FrmTradeRecordList, 1, 5, 2, 4);

            //Footer
            ImgFooterBG = new Image
            {
                Source = "PopupFooterBG",
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.Fill
            };
            contentGrid.Children.Add(ImgFooterBG, 0, 6, 3, 4);

            ImgSendOut = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 3, 0)
            };
            ImgSendOut.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgSendOut.SetValue(SubmitImage.LabelTextProperty, "Send Out");
            ImgSendOut.SetValue(SubmitImage.RegularScaleProperty, 1d);
            ImgSendOut.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            ImgSendOut.Completed += OnSendOutClick;
            contentGrid.Children.Add(ImgSendOut, 1, 3, 3, 4);

            ImgClaimBack = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(3, 0, 0, 0)
            };
            ImgClaimBack.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgClaimBack.SetValue(SubmitImage.LabelTextProperty, "Claim Back");
            ImgClaimBack.SetValue(SubmitImage.RegularScaleProperty, 1d);
            ImgClaimBack.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            ImgClaimBack.Completed += OnClaimBackClick;
            contentGrid.Children.Add(ImgClaimBack, 3, 5, 3, 4);

            ImgSendVIP = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            ImgSendVIP.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)"BtnBlank2");
            ImgSendVIP.SetValue(SubmitImage.LabelTextProperty, "Send VIP");
            ImgSendVIP.SetValue(SubmitImage.RegularScaleProperty, 0.8);
            ImgSendVIP.SetValue(SubmitImage.PressedScaleProperty, 0.7);
            ImgSendVIP.Completed += OnSendVIPClick;
            contentGrid.Children.Add(ImgSendVIP, 1, 5, 3, 4);

            contentFrame.Content = contentGrid;
            mainGrid.Children.Add(contentFrame, 1, 1);

            var relativeLayout = new RelativeLayout();
            relativeLayout.Children.Add(mainGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = new ScrollView { Content = relativeLayout };
        }

        #endregion

        #region Dataclasses

        public class TradeDetails
        {
            public int ChipStatus { get; set; }
            public string ConfirmedOn { get; set; }
            /// <summary>
            /// PreviousBalance here is an int, while the TradeRecord objects built in this class
            /// set it from a string such as "145.88".
            /// </summary>
            public int PreviousBalance { get; set; }
            public string TransferredOn { get; set; }
            public string Username { get; set; }
        }

        #endregion

    }
}
