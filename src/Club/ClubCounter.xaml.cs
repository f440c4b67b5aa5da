/*
 * Shows a club counter popup with three tabs: a Trade member list, a Send VIP member list and a
 * Trade Record history list. The constructor copies the caller's club values into one view model,
 * binds it and opens on the Trade tab. Each time the page appears, it subscribes to two app
 * messages and loads the lists. Which lists load depends on the shared ClubCommon.ClubAccess role,
 * and SetTab only switches which frame and footer buttons are visible.
 */
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCounter : PopupPage
	{
        public event Garmerel.Views.CocossharpGameTable.POPUPPAGES.PopupCloseDelegate PopupClose;
        /// <summary>
        /// One view model serves as the binding context, is shared with the chips popup and holds
        /// the values the data calls read, such as CurrentClubID and PlayerId.
        /// </summary>
        ClubHomeViewModel vm = new ClubHomeViewModel();

        ShowMemberList ObjMemList;
        ShowAgentMemberList ObjMemListAgent;
        ShowAgentTransactionHistory ObjAllHistory;
        /// <summary>
        /// The trade and VIP sequences are always set from the same member list, so both tabs show
        /// the same members.
        /// </summary>
        System.Collections.Generic.IEnumerable<ClubMemberListDetails> MemberDataTrade;
        System.Collections.Generic.IEnumerable<ClubMemberListDetails> MemberDataVIP;
        System.Collections.Generic.IEnumerable<TransHistoryDetails> ObjHistoryList;

        string CallFrom;
        /// <summary>
        /// ObjClubModel is dynamic, so a missing member such as ClubCredit fails only at run time,
        /// during construction.
        /// </summary>
        public ClubCounter(dynamic ObjClubModel, string FromCall)
        {
            CallFrom = FromCall;
            vm.CurrentClubID = ObjClubModel.CurrentClubID;
            vm.ClubCredit = ObjClubModel.ClubCredit;
            vm.IconTextCross = 0;
            vm.IconTextCrossVIP = 0;
            vm.IconTextCrossTradeRec = 0;
            vm.SearchTradeName = "";
            vm.SearchVIPName = "";
            vm.SearchTradeRecordName = "";
            vm.ClubAccess = ObjClubModel.ClubAccess;
            vm.IsMyClub = ObjClubModel.IsMyClub;
            vm.ClubMemberListCount = ObjClubModel.ClubMemberListCount;
            // The binding context is set before InitializeComponent, so the XAML bindings resolve
            // against the filled view model as they are created.
            BindingContext = vm;
            InitializeComponent();
            // This runs after InitializeComponent because SetTab uses the named elements it
            // creates.
            SetTab("Trade");
            // Focus Events ....

            SearchTradeUserName.Focused += SearchTradeUserName_Focused;
            SearchTradeUserName.Unfocused += SearchTradeUserName_Unfocused;
            SearchVIPUserName.Focused += SearchVIPUserName_Focused;
            SearchVIPUserName.Unfocused += SearchVIPUserName_Unfocused;
            SearchTradeRecordUserName.Focused += SearchTradeRecordUserName_Focused;
            SearchTradeRecordUserName.Unfocused += SearchTradeRecordUserName_Unfocused;
        }
      
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A "RefreshCounterList" message from App reloads all three lists with another full
            // fetch.
            MessagingCenter.Subscribe<App>(Application.Current as App, "RefreshCounterList", (sender) =>
            {
                BindDataToListView();
            });
            // An "UpdateClubCredit" message carries the new credit as a double and only updates
            // the bound value.
            MessagingCenter.Subscribe<App,double>(Application.Current as App, "UpdateClubCredit", (sender,Credit) =>
            {
                vm.ClubCredit = Credit;
            });
            BindDataToListView();
        }
        /// <summary>
        /// async void: callers cannot await it. If a call throws, the error is traced, the loader
        /// is hidden and a message is shown.
        /// </summary>
        public async void BindDataToListView()
        {
            try
            {
                ShowLoder(true);
                // The role comes from the static ClubCommon, not from vm.ClubAccess. For any other
                // role nothing is fetched, and the lists are set from the fields as they are,
                // which are null before the first successful load.
                if (ClubCommon.ClubAccess=="OWNER" || ClubCommon.ClubAccess=="MANAGER")
                {
                    ObjMemList = await vm.GetClubMemberList();
                    MemberDataTrade = ObjMemList.ObjClubMemberList;
                    MemberDataVIP = ObjMemList.ObjClubMemberList;
                    ObjAllHistory = await vm.ClubAllTransactionHistoryList();
                    ObjHistoryList = ObjAllHistory.TransHistory;
                }
                else if (ClubCommon.ClubAccess=="AGENT")
                {
                    // PlayerId is set before the agent calls run, so they receive the current
                    // user's id.
                    vm.PlayerId = App.objMainUserViewModel.UserId;
                    ObjMemListAgent = await vm.GetAgentMemberList();
                    MemberDataTrade = ObjMemListAgent.ObjAgentMemberList;
                    MemberDataVIP = ObjMemListAgent.ObjAgentMemberList;
                    ObjAllHistory = await vm.ClubAgentTransactionHistoryList();
                    ObjHistoryList = ObjAllHistory.TransHistory;
                    // For agents, the agent's own credit replaces the club credit. It is rounded
                    // to two decimals (10.456 becomes 10.46) and written back to ClubCommon so
                    // other code sees the same figure.
                    vm.ClubCredit = vm.AgentClubCredit;
                    vm.ClubCredit = Math.Round(vm.ClubCredit, 2);
                    ClubCommon.ClubCredit = vm.ClubCredit;
                }
                // The item sources are assigned only after every awaited call has succeeded. A
                // failure partway leaves the lists showing their previous data.
                ListTradeTab.ItemsSource = MemberDataTrade;
                ListSendVIPTab.ItemsSource = MemberDataVIP;
                ListTradeRecordTab.ItemsSource = ObjHistoryList;
                ShowLoder(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-BindDataToListView " + ex.Message.ToString());
                // The loader is hidden on the error path too, so a failed load does not leave it
                // on screen.
                ShowLoder(false);
                CustomToast.LongMessage("Unable to load club data");
            }
        }
        void OnTradeTab(object sender, EventArgs args)
        {
            SetTab("Trade");
        }
        void OnSendVIPTab(object sender, EventArgs args)
        {
            SetTab("SendVIP");
        }
        void OnTradeRecordTab(object sender, EventArgs args)
        {
            SetTab("TradeRecord");
        }
        /// <summary>
        /// Exactly one tab background gets opacity 1 and one list frame is visible. Trade shows the
        /// send-out and claim-back buttons, SendVIP shows only the send-VIP button, and TradeRecord
        /// hides the footer and all three buttons. Any other header changes nothing.
        /// </summary>
        public void SetTab(string Header)
        {
            try
            {
                if (Header == "Trade")
                {
                    ImgTradeTabBG.Opacity = 1;
                    ImgSendVIPTabBG.Opacity = 0;
                    ImgTradeRecordTabBG.Opacity = 0;
                    FrmTradeList.IsVisible = true;
                    FrmSendVIPList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    ImgFooterBG.Opacity = 1;
                    ImgSendOut.IsVisible = true;
                    ImgClaimBack.IsVisible = true;
                    ImgSendVIP.IsVisible = false;
                }
                else if (Header == "SendVIP")
                {
                    ImgSendVIPTabBG.Opacity = 1;
                    ImgTradeTabBG.Opacity = 0;
                    ImgTradeRecordTabBG.Opacity = 0;
                    FrmSendVIPList.IsVisible = true;
                    FrmTradeList.IsVisible = false;
                    FrmTradeRecordList.IsVisible = false;
                    ImgFooterBG.Opacity = 1;
                    ImgSendVIP.IsVisible = true;
                    ImgSendOut.IsVisible = false;
                    ImgClaimBack.IsVisible = false;
                }
                else if (Header == "TradeRecord")
                {
                    ImgTradeRecordTabBG.Opacity = 1;
                    ImgTradeTabBG.Opacity = 0;
                    ImgSendVIPTabBG.Opacity = 0;
                    FrmTradeRecordList.IsVisible = true;
                    FrmTradeList.IsVisible = false;
                    FrmSendVIPList.IsVisible = false;
                    ImgFooterBG.Opacity = 0;
                    ImgSendOut.IsVisible = false;
                    ImgClaimBack.IsVisible = false;
                    ImgSendVIP.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-SetTab " + ex.Message.ToString());
            }
        }

        async void OnAddClubChips(object sender, EventArgs args)
        {
            try
            {
                // Users whose club this is not get no response at all. Owners need at least
                // ClubAddChipsMaxPlayerLimit members, so with a limit of 5, four members shows the
                // toast and five opens the popup.
                if (vm.IsMyClub)
                {
                    if (vm.ClubMemberListCount >= ModCommon.ClubAddChipsMaxPlayerLimit)
                    {
                        // The same view model instance is passed, so credit changes made in
                        // ClubChips show up in this page's bindings.
                        await PopupNavigation.PushAsync(new ClubChips(vm));
                    }
                    else
                    {
                        CustomToast.LongMessage("Cannot exchange with less than " + ModCommon.ClubAddChipsMaxPlayerLimit + " members");
                   
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club Counter-OnAddClubChips " + ex.Message.ToString());
            }
        }

        public void Handle_ItemTappedTradeList(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // A tap with a null item is ignored.
            if (e.Item == null)
                return;

            OnTradeListTap(e.Item);
        }
    }
}
