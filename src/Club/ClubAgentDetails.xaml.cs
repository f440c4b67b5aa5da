/*
 * Shows a club agent popup with two tabs: a downline list and a credit transaction history, both
 * fetched through a ClubHomeViewModel that is also the binding context. The constructor copies
 * club and player fields from a dynamic model into the view model, builds the controls, opens the
 * downline tab and starts loading. Loading fetches the downline list first and then the history,
 * and a "RefreshHistory" message reloads only the history. The credit tab background's opacity
 * doubles as the record of which tab is open, and ShowEmptyFrame reads it together with
 * HistoryCount. The search entry filters the downline by nickname when it loses focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garmerel.ViewModels;
using Garmerel.UtilityClasses;
using static Garmerel.UtilityClasses.ModCommon;
using Garmerel.ViewModels.Club;
using TouchEffect;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Garmerel.Models;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubAgentDetails : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Its fields are set in the constructor before it becomes the BindingContext, so bindings
        /// see those starting values.
        /// </summary>
        ClubHomeViewModel vm = new ClubHomeViewModel();
        /// <summary>
        /// Holds the full unfiltered downline result, so search can filter it and an empty query
        /// can restore it; it stays null until the first fetch completes.
        /// </summary>
        ShowDownLineList ObjDownLineList;
        /// <summary>
        /// Starts at 0, so the credit tab shows the empty frame until history arrives.
        /// </summary>
        int HistoryCount;
        public ClubAgentDetails(dynamic ObjClubModel)
        {
            vm.CurrentClubID = ObjClubModel.CurrentClubID;
            vm.PlayerId = ObjClubModel.PlayerId;
            vm.ClubCredit = ObjClubModel.ClubCredit;
            vm.PlayerName = ObjClubModel.PlayerName;
            vm.IconTextCross = 0;
            vm.SearchDownLineName = "";
            BindingContext = vm;
            // Must run before SetTab, which uses the named controls this creates.
            InitializeComponent();
            SetTab("DownLine");
            // This async void call is not awaited, so the constructor returns at its first await
            // and the lists fill in later.
            BindDataToListView();
            SearchDownlineUserName.Focused += SearchDownlineUserName_Focused;
            SearchDownlineUserName.Unfocused += SearchDownlineUserName_Unfocused;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribes on every appearance; OnDisappearing (ClubAgentDetails.Navigation.cs)
            // unsubscribes again.
            MessagingCenter.Subscribe<App>((App)Application.Current, "RefreshHistory", sender =>
            {
                LoadHistoryData();
            });
        }
        public async void BindDataToListView()
        {
            try
            {
                ObjDownLineList = await vm.GetAgentDownLineList();
                ListDownlineTab.ItemsSource = ObjDownLineList.ObjAgentDownLineList;
                // History loads only after the downline fetch succeeds; if that fetch throws, the
                // catch skips the history.
                LoadHistoryData();
            }
            catch (Exception e)
            {
                TraceLog("Error Club-BindDataToListView " + e.Message.ToString());
            }
        }
        public async void LoadHistoryData()
        {
            try
            {
                var ObjData = await vm.ClubAgentTransactionHistoryList();
                ListCreditTab.ItemsSource = ObjData.TransHistory;
                // When TransHistory is null, HistoryCount keeps its previous value.
                if (ObjData.TransHistory != null)
                {
                    HistoryCount = ObjData.TransHistory.Count;
                }
                // Rerun here because the credit tab may already be open when the data arrives.
                ShowEmptyFrame();
            }
            catch (Exception e)
            {
                TraceLog("Error Club-LoadHistoryData " + e.Message.ToString());
            }
        }
        void OnDownLineTab(object sender, EventArgs args)
        {
            SetTab("DownLine");
        }
        void OnCreditTab(object sender, EventArgs args)
        {
            SetTab("Credit");
        }
        public void SetTab(string Header)
        {
            try
            {
                // Any other header changes no control but still reruns ShowEmptyFrame.
                if (Header == "DownLine")
                {
                    ImgDownLineTabBG.Opacity = 1;
                    ImgCreditTabBG.Opacity = 0;
                    FrmDownlineList.IsVisible = true;
                    FrmGrantCreditList.IsVisible = false;
                    BtnConfirmDownline.IsVisible = true;
                    BtnSendOut.IsVisible = false;
                    BtnClaimBack.IsVisible = false;
                }
                else if (Header == "Credit")
                {
                    ImgCreditTabBG.Opacity = 1;
                    ImgDownLineTabBG.Opacity = 0;
                    FrmGrantCreditList.IsVisible = true;
                    FrmDownlineList.IsVisible = false;
                    BtnConfirmDownline.IsVisible = false;
                    BtnSendOut.IsVisible = true;
                    BtnClaimBack.IsVisible = true;
                }
                ShowEmptyFrame();
            }
            catch (Exception e)
            {
                TraceLog("Error Club-SetTab " + e.Message.ToString());
            }
        }
        public void ShowEmptyFrame()
        {
            try
            {
                // Only SetTab("Credit") sets this opacity to 1, so it marks the credit tab as
                // open.
                if (ImgCreditTabBG.Opacity == 1)
                {
                    // For example, 0 history rows shows the placeholder and 3 rows hides it.
                    if (HistoryCount > 0)
                    {
                        FrmEmpty.IsVisible = false;
                    }
                    else
                    {
                        FrmEmpty.IsVisible = true;
                    }
                }
                else
                {
                    FrmEmpty.IsVisible = false;
                }
            }
            catch (Exception e)
            {
                TraceLog("Error Club-ShowEmptyFrame " + e.Message.ToString());
            }
        }
        public void Handle_ItemTappedDownLineList(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                {
                    return;
                }
                OnTableTap(e.Item);
            }
            catch (Exception ex)
            {
                TraceLog("Error Club-Handle_ItemTappedDownLineList " + ex.Message.ToString());
            }
        }
        public void OnTableTap(dynamic ObjMemberData)
        {
            try
            {
                // Swaps the tapped row's two image opacities: (ImageOpacity1, ImageOpacity2) of
                // (0,1) becomes (1,0), and (1,0) becomes (0,1). A row with neither at 1 is left
                // unchanged.
                if (ObjMemberData.ImageOpacity2 == 1)
                {
                    ObjMemberData.ImageOpacity2 = 0;
                    ObjMemberData.ImageOpacity1 = 1;
                }
                else if (ObjMemberData.ImageOpacity1 == 1)
                {
                    ObjMemberData.ImageOpacity1 = 0;
                    ObjMemberData.ImageOpacity2 = 1;
                }
            }
            catch (Exception e)
            {
                TraceLog("Error Club-OnTableTap " + e.Message.ToString());
            }
        }
        public void SearchMemberInList()
        {
            try
            {
                // An empty query restores the full list, but IconTextCross is not reset here;
                // OnClearText and the focus handler reset it.
                if (vm.SearchDownLineName != "")
                {
                    if (ObjDownLineList.ObjAgentDownLineList != null)
                    {
                        var ModuleList = ObjDownLineList.ObjAgentDownLineList;
                        // Contains is case-sensitive, so "Ann" matches "Anna" but not "anna".
                        List<AgentDownLineListDetails> SearchResultList = ModuleList.Where(x => x.NickName.Contains(vm.SearchDownLineName)).ToList();
                        ListDownlineTab.ItemsSource = SearchResultList;
                    }
                    vm.IconTextCross = 1;
                }
                else
                {
                    ListDownlineTab.ItemsSource = ObjDownLineList.ObjAgentDownLineList;
                }
            }
            catch (Exception e)
            {
                TraceLog("Error Club-SearchMemberInList " + e.Message.ToString());
            }
        }
        //Clear Text Ctrl
        void OnClearText(object sender, EventArgs args)
        {
            try
            {
                // Clearing the query and then searching takes the empty-query branch, which
                // restores the full list.
                vm.SearchDownLineName = "";
                vm.IconTextCross = 0;
                SearchMemberInList();
            }
            catch (Exception e)
            {
                TraceLog("Error Club-OnClearText " + e.Message.ToString());
            }
        }
        private void SearchDownlineUserName_Focused(object sender, FocusEventArgs e)
        {
            // The query is cleared but the list stays filtered until focus leaves, when the empty
            // query restores it.
            vm.SearchDownLineName = "";
            vm.IconTextCross = 0;
        }
        private void SearchDownlineUserName_Unfocused(object sender, FocusEventArgs e)
        {
            // The filter runs when focus leaves the entry, not on each keystroke.
            SearchMemberInList();
        }
        void OnSaveDownLineList(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            // Saving goes through the view model's command with a null parameter.
            vm.SaveDownLineList.Execute(null);
        }
    }
}
