/*
 * Runs the tabs of the club counter popup: trade and VIP member selection, name search on three
 * lists, the loading indicator, and the buttons that open the send-out, claim-back and VIP popups.
 * Selection is held in opacity fields on each member item. ImageOpacity2 == 1 marks a chosen trade
 * member, and several may be chosen. RBImageOpacity2 == 1 marks the one chosen VIP member. Search
 * text and cross-icon flags live on vm, and each search swaps a list's ItemsSource between a
 * filtered copy and the full collection, while most handlers log caught exceptions instead of
 * rethrowing.
 */
using Garmerel.Models;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubCounter : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region Trade
        /// <summary>
        /// Swaps the two opacity values to toggle one trade member between selected and unselected;
        /// an item with neither value equal to 1 is left as it is, and other members are not
        /// touched.
        /// </summary>
        public void OnTradeListTap(dynamic ObjMemberData)
        {
            try
            {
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
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-OnTradeListTap " + ex.Message.ToString()); }
        }

        public void SearchTradeMemberInList()
        {
            try
            {
                // Only an empty search text restores the full collection; any other text takes the
                // filter branch.
                if (vm.SearchTradeName != "")
                {
                    // String.Contains is a case-sensitive ordinal match, so "Al" matches "Alex"
                    // but not "alex".
                    var SchData = MemberDataTrade.Where(x => x.NickName.Contains(vm.SearchTradeName)).ToList();
                    ListTradeTab.ItemsSource = SchData;
                    // The cross icon is set only when a filter is applied; the clear and focus
                    // handlers reset it to 0.
                    vm.IconTextCross = 1;
                }
                else { ListTradeTab.ItemsSource = MemberDataTrade; }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-SearchTradeMemberInList " + ex.Message.ToString()); }
        }
        void OnClearTextTrade(object sender, EventArgs args)
        {
            // Resetting the text before searching sends the search down the empty branch, which
            // restores the full MemberDataTrade list.
            vm.SearchTradeName = ""; vm.IconTextCross = 0;
            SearchTradeMemberInList();
        }
        private void SearchTradeUserName_Focused(object sender, EventArgs e)
        {
            // Focusing clears the text and icon but does not refilter, so the list keeps its
            // previous filter until unfocus runs the search.
            vm.SearchTradeName = ""; vm.IconTextCross = 0;
        }
        private void SearchTradeUserName_Unfocused(object sender, EventArgs e)
        {
            SearchTradeMemberInList();
        }

        /// <summary>
        /// Shows the indicator and its container while hiding the trade frame, or the reverse for
        /// false, so the loader and the trade frame are not visible together.
        /// </summary>
        public void ShowLoder(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    PageLoderParent.IsVisible = true;
                    PageLoder.IsRunning = true;
                    PageLoder.IsVisible = true;
                    FrmTradeTab.IsVisible = false;
                }
                else
                {
                    PageLoderParent.IsVisible = false;
                    PageLoder.IsRunning = false;
                    PageLoder.IsVisible = false;
                    FrmTradeTab.IsVisible = true;
                }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Lobby-ShowLoder " + ex.Message.ToString()); }
        }
        #endregion

        #region Send VIP
        public void Handle_ItemTappedSendVIPList(object sender, ItemTappedEventArgs e)
        {
            // A tap that carries no item is ignored.
            if (e.Item == null) { return; }
            OnVIPListTap(e.Item);
        }

        public void OnVIPListTap(dynamic ObjMemberData)
        {
            try
            {
                // Every VIP member is reset to unselected before the tapped one is marked, so at
                // most one is selected at a time, including members hidden by the current filter.
                foreach (var item in MemberDataVIP)
                {
                    item.RBImageOpacity2 = 0;
                    item.RBImageOpacity1 = 1;
                }
                ObjMemberData.RBImageOpacity1 = 0;
                ObjMemberData.RBImageOpacity2 = 1;
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-OnVIPListTap " + ex.Message.ToString()); }
        }

        public void SearchVIPMemberInList()
        {
            try
            {
                if (vm.SearchVIPName != "")
                {
                    var SchData = MemberDataVIP.Where(x => x.NickName.Contains(vm.SearchVIPName)).ToList();
                    ListSendVIPTab.ItemsSource = SchData;
                    vm.IconTextCrossVIP = 1;
                }
                else { ListSendVIPTab.ItemsSource = MemberDataVIP; }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-SearchVIPMemberInList " + ex.Message.ToString()); }
        }
        void OnClearTextVIP(object sender, EventArgs args)
        {
            vm.SearchVIPName = ""; vm.IconTextCrossVIP = 0;
            SearchVIPMemberInList();
        }
        private void SearchVIPUserName_Focused(object sender, EventArgs e)
        {
            vm.SearchVIPName = ""; vm.IconTextCrossVIP = 0;
        }
        private void SearchVIPUserName_Unfocused(object sender, EventArgs e)
        {
            SearchVIPMemberInList();
        }
        #endregion

        #region Trade Record
        public void SearchMemberInTradeRecordList()
        {
            try
            {
                if (vm.SearchTradeRecordName != "")
                {
                    // With no history loaded, the list is left unchanged, but the cross icon is
                    // still set below.
                    if (ObjAllHistory.TransHistory != null)
                    {
                        // A record matches when the text appears in either its nickname or its
                        // narration.
                        var SchData = ObjAllHistory.TransHistory.Where(x => x.NickName.Contains(vm.SearchTradeRecordName) ||
                                                                            x.Naration.Contains(vm.SearchTradeRecordName)).ToList();
                        ListTradeRecordTab.ItemsSource = SchData;
                    }
                    vm.IconTextCrossTradeRec = 1;
                }
                else { ListTradeRecordTab.ItemsSource = ObjAllHistory.TransHistory; }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-SearchMemberInTradeRecordList " + ex.Message.ToString()); }
        }

        void OnClearTextTradeRecord(object sender, EventArgs args)
        {
            vm.SearchTradeRecordName = ""; vm.IconTextCrossTradeRec = 0;
            SearchMemberInTradeRecordList();
        }
        private void SearchTradeRecordUserName_Focused(object sender, EventArgs e)
        {
            vm.SearchTradeRecordName = ""; vm.IconTextCrossTradeRec = 0;
        }
        private void SearchTradeRecordUserName_Unfocused(object sender, EventArgs e)
        {
            SearchMemberInTradeRecordList();
        }
        #endregion

        #region Trade Tab "Send out/Claim Back"
        void OnSendOutClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // All selected trade members are gathered and passed together to the send-out
                // popup.
                var MemberMul = MemberDataTrade.Where(x => x.ImageOpacity2 == 1).ToList();
                if (MemberMul.Count > 0)
                {
                    PopupNavigation.PushAsync(new ClubOwner_SendOut(vm, MemberMul));
                }
                else
                {
                    Garmerel.UtilityClasses.CustomToast.ShortMessage("Please select a member");
                }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-OnSendOutClick " + ex.Message.ToString()); }
        }

        void OnClaimBackClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                var MemberMul = MemberDataTrade.Where(x => x.ImageOpacity2 == 1).ToList();
                if (MemberMul.Count > 0)
                {
                    // Sorts the selected members' credits in ascending order and takes the first,
                    // so MaxClaimBack is the smallest credit in the selection; for credits 500,
                    // 120 and 300 it becomes 120, a limit that every selected member's credit
                    // covers.
                    var GetClubCreadit = MemberDataTrade.Where(x => x.ImageOpacity2 == 1).OrderBy(x => x.PlayerClubCredit).Select(x => x.PlayerClubCredit).ToList();
                    vm.MaxClaimBack = GetClubCreadit[0];
                    // MaxClaimBack is set on vm before the popup is created with the same vm, so
                    // the popup can read the limit.
                    PopupNavigation.PushAsync(new ClubOwner_ClaimBack(vm, MemberMul));
                }
                else
                {
                    Garmerel.UtilityClasses.CustomToast.ShortMessage("Please select a member");
                }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-OnClaimBackClick " + ex.Message.ToString()); }
        }
        #endregion

        #region Send VIP
        void OnSendVIPClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Both lists use the same filter over the same collection, so index 0 in each
                // belongs to the same member; OnVIPListTap keeps the selection to at most one.
                var GetMUserId = MemberDataVIP.Where(x => x.RBImageOpacity2 == 1).Select(x => x.UserId).ToList();
                var GetMNickName = MemberDataVIP.Where(x => x.RBImageOpacity2 == 1).Select(x => x.NickName).ToList();

                if (GetMUserId.Count > 0)
                {
                    long UserId = GetMUserId[0];
                    string NickName = GetMNickName[0];
                    PopupNavigation.PushAsync(new ClubSendVIP(vm.CurrentClubID, UserId, NickName));
                }
                else
                {
                    Garmerel.UtilityClasses.CustomToast.ShortMessage("Please select a member");
                }
            }
            catch (Exception ex) { Garmerel.UtilityClasses.ModCommon.TraceLog("Error Club-OnSendVIPClick " + ex.Message.ToString()); }
        }
        #endregion

        /// <summary>
        /// The close callback runs before the popup is removed from the navigation stack.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs args) { PopupClose?.Invoke(); PopupNavigation.PopAsync(); }
        /// <summary>
        /// Returns false, reporting the back press as not handled by this page.
        /// </summary>
        protected override bool OnBackButtonPressed() { return false; }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removes the RefreshCounterList subscription so the page no longer receives that
            // message once it is gone.
            MessagingCenter.Unsubscribe<App>(Application.Current, "RefreshCounterList");
            // Invoking the callback here also covers exits that do not go through the close
            // button.
            PopupClose?.Invoke();
            if (CallFrom == "CLUB")
            {
                // Only when opened from the club view is the content dropped, releasing the page's
                // view tree.
                this.Content = null;
            }
        }
    }
}
