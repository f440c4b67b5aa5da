/*
 * Runs a popup page for a club chip counter with three tabs (trade, send VIP and trade record),
 * each backed by a list view inside a frame, plus a shared empty-state frame. When the page
 * appears it first fetches the club credit balance and then loads the trade tab. Each tab handler
 * resets the tab visuals, hides the list frames, awaits its loader and then hides the page loader.
 * Each loader calls App.GarmerelClubAPIManager, adds fixed records to the model list and stores
 * the result in objTolist; when the request result is not null it shows either its own frame or
 * FrmEmpty. The search and clear handlers filter or restore objTolist by username prefix and use
 * the IconTextCross flags to record whether a search is active.
 */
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

        /// <summary>
        /// Holds the trade records shown by both the trade tab and the trade record tab; TradeList
        /// and TradeRecordList each replace its data list with a longer copy, so both tabs read and
        /// extend the same list.
        /// </summary>
        TradeRecordData tradeRecordData;

        /// <summary>
        /// The list most recently loaded or filtered by any tab; it is typed as a plain IList so it
        /// can hold either the trade record list or the send VIP list.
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
            // Builds the XAML-declared controls; every named control used below (frames, list
            // views, search entries, tab images) exists only after this call.
            InitializeComponent();
        }

        #region  Protected Methods

        //<summary>Callings start functions when entering the screen</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Both service calls share one handler, so a failure in the chips counter call also
            // skips loading the trade list.
            try
            {
                //Calllng chips counter service
                await ChipsCounterService();

                //Calling fill data service
                await MemberSerivice();
            }
            catch (Exception V)
            {
                // On any failure all four frames are hidden, including the empty-state frame, so
                // the page shows no list area before the warning appears.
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
            // Shows the loading notification before TradeList runs; TradeList sets the same
            // notification again and stops it when it finishes.
            this.Notification("Loading...");
            //Calssing trade calling service method
            await TradeList();
        }

        //<summary>Club chips counter details action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async Task ChipsCounterService()
        {
            // The call fills App.GarmerelClubAPIManager.clubCounter, and the balance is read from
            // that shared object instead of from a return value, so the await must finish before
            // the next line runs.
            await App.GarmerelClubAPIManager.GetClubCounter(App.CurrentUserData);

            // Copies the balance into ClubCredit; the read throws if clubCounter or its data is
            // still null, and OnAppearing catches that.
            ClubCredit = App.GarmerelClubAPIManager.clubCounter.data.ClubCreditsBalance;
        }

        //<summary>Trade Tab action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnTradeTab(object sender, EventArgs e)
        {
            // TradeTab is async void, so this handler returns at once and the tab finishes loading
            // later.
            TradeTab();
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextTrade(object sender, EventArgs e)
        {
            // The flag is 1 only after SearchTradeText has seen non-empty text, so tapping the
            // clear icon when no search is active does nothing.
            if (IconTextCross == 1)
            {
                IconTextCross = 0;
                // The list and entry updates are posted to the UI thread because they change bound
                // controls.
                Device.BeginInvokeOnMainThread(() =>
                {
                    //Filter list
                    ListTradeTab.ItemsSource = null;
                    // Restores the unfiltered trade records as the current list.
                    objTolist = tradeRecordData.data;
                    // The flag was set to 0 just above, so this always clears the search text.
                    SearchTradeUserName.Text = IconTextCross == 0 ? "" : SearchTradeUserName.Text;
                    // Setting ItemsSource to null first and then back to the same list forces the
                    // list view to redraw, because assigning an unchanged reference alone would
                    // not.
                    ListTradeTab.ItemsSource = tradeRecordData.data;
                });
            }
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextVIP(object sender, EventArgs e)
        {
            // Same guard as the trade clear: the flag is 1 only while a non-empty VIP search is
            // active.
            if (IconTextCrossVIP == 1)
            {
                IconTextCrossVIP = 0;
                Device.BeginInvokeOnMainThread(() =>
                {
                    //filter lsit
                    objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;
                    // Clears ItemsSource before reassigning the same list so the list view
                    // rebuilds its rows, and the search entry is emptied in between.
                    ListSendVIPTab.ItemsSource = null;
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
            // Text is read without a null check, so the entry must already hold a string; an empty
            // string resets the flag and restores the full list.
            if (SearchVIPUserName.Text.Length == 0)
            {
                IconTextCrossVIP = 0;
                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;
            }
            else
            {
                IconTextCrossVIP = 1;
                // Case-insensitive prefix match: with search text "Ab", a username "abcd" becomes
                // "abcd", the search becomes "ab", and the row is kept, while "xab" is dropped.
                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data.Where(f => f.Username.ToLower().StartsWith(SearchVIPUserName.Text.ToLower())).ToList();
            }
        }

        //<summary> To change data on list</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private void SearchTradeText()
        {
            // The filter runs later on the UI thread, so objTolist and IconTextCross are not
            // updated yet when this method returns.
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
                    // Same lower-cased prefix match as the VIP search, applied to
                    // tradeRecordData.data.
                    objTolist = tradeRecordData.data.Where(f => f.Username.ToLower().StartsWith(SearchTradeUserName.Text.ToLower())).ToList();
                }
            });
        }

        //<summary>To clear search text</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnClearTextTradeRecord(object sender, EventArgs e)
        {
            // Acts only while a trade record search is active, shown by the flag being 1.
            if (IconTextCrossTradeRec == 1)
            {
                IconTextCrossTradeRec = 0;

                // Runs on the calling thread, before the posted list reset; the flag is already 0,
                // so the text becomes empty.
                SearchTradeRecordUserName.Text = IconTextCrossTradeRec == 0 ? "" : SearchTradeRecordUserName.Text;
                // Restores the full trade record list and refreshes the list view through a null
                // assignment followed by the same list.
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
            // The page loader stays visible until TradeList completes; every tab background and
            // label colour is first reset so that only the chosen tab ends up highlighted.
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            // Set after the reset above so the selected tab's image overrides the common
            // "ImgTabOver" value.
            ImgTradeTabBG.Source = "ImgTabBoth";

            // Hides all list frames; TradeList then shows the frame that fits the result, or
            // leaves them all hidden if the request returns null.
            FrmTradeList.IsVisible = false;
            FrmSendVIPList.IsVisible = false;
            FrmTradeRecordList.IsVisible = false;

            // No try block here, so an exception from TradeList leaves the page loader visible and
            // is not caught by OnAppearing.
            await TradeList();
            PageLoderParent.IsVisible = false;
        }

        //<summary>To perform operation on Send VIP tab CLick</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        private async void OnSendVIPTab(object sender, EventArgs e)
        {
            // Same reset sequence as TradeTab, ending with the send VIP tab highlighted and
            // SendVIPList deciding which frame to show.
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            // Applied after the reset so only this tab shows the selected image.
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
            // Same reset sequence as the other tabs, ending with the trade record tab highlighted
            // and TradeRecordList choosing the frame.
            PageLoderParent.IsVisible = true;
            ImgHeaderBG.Source = "PopupHeaderBG";
            ImgFooterBG.Source = "PopupFooterBG";
            ImgTradeTabBG.Source = "ImgTabOver";
            ImgSendVIPTabBG.Source = "ImgTabOver";
            ImgTradeRecordTabBG.Source = "ImgTabOver";

            lblTradeTab.TextColor = Color.FromHex("FFFFFFFF");
            lblSendVIPTab.TextColor = Color.FromHex("FFFFFFFF");
            lblTradeRecordTab.TextColor = Color.FromHex("FFFFFFFF");

            // Marks the trade record tab as selected after all tabs were reset.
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
            // The returned value is only checked for null; the rows come from sendVIPModel.data,
            // which the same manager object holds.
            var responceJson =
              await App.GarmerelClubAPIManager.GetShowCoinMemberList(App.CurrentUserData.access_token);

            // A null response goes to the else branch below and shows the empty frame.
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

                // Copies the current model list into an ObservableCollection, adds fixed entries,
                // and writes a new List back after each add, so the model ends with four more rows
                // than it had after the request.
                var objSendVIP = new ObservableCollection<SendVIP>(App.GarmerelClubAPIManager.sendVIPModel.data);

                objSendVIP.Add(objSend);
                // Replaces the shared model list, so OnClearTextVIP and SearchVIPText later read
                // the extended list.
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

                // Makes the send VIP list the current list for filtering.
                objTolist = App.GarmerelClubAPIManager.sendVIPModel.data;

                // Exactly one of the four frames ends up visible: the VIP list when it has rows,
                // otherwise the empty frame.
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
                // A null response hides every list and shows only the empty frame.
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
            // Only the null check uses this response; the rows come from the tradeRecordData
            // field.
            var responceJson =
               await App.GarmerelClubAPIManager.TradeRecordList(App.CurrentUserData.access_token);

            // There is no else branch, so on a null response the frames stay hidden as the tab
            // handler left them and FrmEmpty keeps its previous state.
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

                // Copies the existing trade records, including any added earlier by TradeList, and
                // appends three fixed records, writing the list back after each add.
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

                // Makes the trade record list the current list for search and clear.
                objTolist = tradeRecordData.data;

                // Shows the trade record frame when rows exist, otherwise the empty frame, and
                // hides every other frame.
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
            // Started here and stopped at the end of the method; if an await throws, the stop line
            // is skipped.
            this.Notification("Loading...");

            var responceJson =
               await App.GarmerelClubAPIManager.TraderList(App.CurrentUserData.access_token);

            // On a null response nothing is shown or hidden here, and only the notification is
            // stopped.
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

                // Appends three fixed records to the shared tradeRecordData list; each call adds
                // three more, because it starts from the list the previous call left.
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

                // Makes the trade list the current list for SearchTradeText and OnClearTextTrade.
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

            // Runs whether or not the response was null, provided nothing above threw.
            this.StopNotification();
        }

        //<summary>Cross image tapped action performed</summary>
        //<param name="">NA</param>
        //<returns>NA</returns>
        void OnBtnClosePopup(object sender, EventArgs e)
        {
            // Removes the top popup from the Rg.Plugins.Popup stack; the returned task is not
            // awaited, so the handler returns before the close animation ends.
            PopupNavigation.PopAsync();
        }
        #endregion    


        #region Dataclasses

        /// <summary>
        /// A nested data class whose fields mirror the status, timestamps and username of a trade
        /// record, with an integer balance.
        /// </summary>
        public class TradeDetails
        {
            public int ChipStatus { get; set; }
            public string ConfirmedOn { get; set; }
            /// <summary>
            /// Declared as int here, while the TradeRecord initializers above set PreviousBalance
            /// from decimal strings.
            /// </summary>
            public int PreviousBalance { get; set; }
            public string TransferredOn { get; set; }
            public string Username { get; set; }
        }

        #endregion

    }
}
