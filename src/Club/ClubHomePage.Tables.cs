/*
 * Drives the club home page: its message subscriptions, the club's table list, the credit display,
 * and navigation to the club's popups and modal pages. OnAppearing subscribes to MessagingCenter
 * messages sent from App and routes each to a handler here. It then loads the tables, starts a
 * one-second countdown timer, fetches credit and calls UpdateClubLobbyTimer. The handlers share
 * the view model `vm` and the static ClubCommon fields ClubAccess, ClubCredit and ClubProfileURL.
 * Tapping a table picks a create-table, tournament or game-table page from the item's runtime
 * flags. Tab handlers play a short press animation before opening their popup.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using System;
using System.Linq;
using System.Threading;
using Microsoft.CSharp.RuntimeBinder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ModernHttpClient;
using Rg.Plugins.Popup.Pages;
using Plugin.ShareFile;
using Garmerel.Views.GlobalTournaments;
using Rg.Plugins.Popup.Services;
using System.Net.Http;
using Garmerel.Views.NewTable;
using Garmerel.Views.Union;
using Garmerel.ViewModels.Club;
using Garmerel.Views.CocossharpGameTable;

namespace Garmerel.Views.Club {
    public partial class ClubHomePage : ContentPage {
        protected override void OnAppearing() {
            base.OnAppearing();
            // Every subscription is made each time the page appears and removed in OnDisappearing.
            MessagingCenter.Subscribe<App, double>(Application.Current, "UpdateClubCredit",
                   (sender, Credit) => {
                       // The message carries the credit as a double and is shown as is, without
                       // the rounding and the ClubCommon.ClubCredit update that UpdateClubCredit()
                       // applies.
                       vm.ClubCredit = Credit;
                   });
            MessagingCenter.Subscribe<App>(Application.Current, "RefreshTableList",
                (sender) => {
                    BindDataToListView();
                });

            MessagingCenter.Subscribe<App>(Application.Current, "OpenClubInfo",
                (sender) => {
                    OpenClubInfoPopup();
                });
            MessagingCenter.Subscribe<App>(Application.Current, "NewMemberRequest",
                (sender) => {
                    NewRequestAnimation();
                });
            MessagingCenter.Subscribe<App>(Application.Current, "StopMemRequestAnimation",
                (sender) => {
                    AbortAnimation();
                });

            MessagingCenter.Subscribe<App>(Application.Current, "RefreshClubCredit",
                (sender) => {
                    UpdateClubCredit();
                });

            MessagingCenter.Subscribe<App>(Application.Current, "UpdateClubProfile",
                (sender) => {
                    // The new image comes from the static ClubCommon.ClubProfileURL, not from the
                    // message, so the sender must set that field before sending.
                    vm.ImageSource = ClubCommon.ClubProfileURL;
                });

            MessagingCenter.Subscribe<App, string>(Application.Current, "TapOnUnion",
                (sender, data) => {
                    OnUnionTapClicked(data);
                });


            // BindDataToListView and UpdateClubCredit are async void, so OnAppearing starts them
            // and returns without waiting. Each appearance also calls UpdateTableTime, which
            // builds and starts a new SharedTimer in TableTimer.
            BindDataToListView();
            UpdateTableTime();
            UpdateClubCredit();
            UpdateClubLobbyTimer();
        }
        /// <summary>
        /// Errors from the reload are caught and traced here, because callers of an async void
        /// method cannot await it or catch its exceptions.
        /// </summary>
        public async void BindDataToListView() {
            try {
                await vm.ReloadTableData();
                // The source is assigned after the reload completes, so the list always rebinds to
                // whatever collection vm.Items holds at that point.
                ClubTableListView.FlowItemsSource = vm.Items;
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-BindDataToListView " + ex.Message);
            }
        }

        public void OnUnionTapClicked(string data) {
            try {
                // Union clubs open the UnionAdmin popup for the current club. Any other club
                // toggles mnuUnion instead, so repeated taps alternately show and hide the menu.
                if (vm.IsUnion) {
                    PopupNavigation.PushAsync(new UnionAdmin(vm.CurrentClubID));
                }
                else {
                    if (mnuUnion.IsVisible == false) {
                        mnuUnion.IsVisible = true;
                    }
                    else {
                        mnuUnion.IsVisible = false;
                    }
                }
            }
            catch (Exception ex) {
            }
        }

        /// <summary>
        /// Does nothing unless vm.IsNotification is set. Otherwise a one-shot timer (due 1500 ms,
        /// period -1) shows the member notification once and then disposes itself.
        /// </summary>
        public void GetNotificationData() {
            try {
                if (vm.IsNotification) {
                    Timer timer = null;
                    timer = new Timer((obj) =>
                    {
                        // The timer callback runs on a thread-pool thread, which is why
                        // ShowNotificationPopup marshals the push onto the main thread.
                        ShowNotificationPopup();
                        timer.Dispose();
                    }, null, 1500, -1);
                }
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHome-GetNotificationData " + ex.Message);
            }
        }

        public void ShowNotificationPopup() {
            Device.BeginInvokeOnMainThread(() =>
            {
                PopupNavigation.PushAsync(new ClubMemberNotification());
            });
        }

        /// <summary>
        /// EndDate is passed unchanged to ClubLevelExpNotification.
        /// </summary>
        public void ShowLevelExpNotification(string EndDate) {

            try {
                Timer timer1 = null;
                // One-shot timer: fires once after 3000 ms (period -1) and disposes itself in the
                // callback; the popup push is marshalled to the main thread.
                timer1 = new Timer((obj) =>
                {
                    Device.BeginInvokeOnMainThread(() => PopupNavigation.PushAsync(new ClubLevelExpNotification(EndDate)));
                    timer1.Dispose();
                }, null, 3000, -1);
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHome-ShowLevelExpNotification " + ex.Message);
            }
        }

        private async void OpenClubInfoPopup() {
        }

        /// <summary>
        /// Chooses the credit field by ClubCommon.ClubAccess: OWNER and MANAGER get ClubCredit,
        /// AGENT gets AgentCredit, and any other value, null included, gets PlayerCredit. The value
        /// is converted to double and rounded to two places, so 7.456 becomes 7.46. It is then
        /// stored in both vm and ClubCommon. A null result leaves the previous credit unchanged.
        /// </summary>
        public async void UpdateClubCredit() {
            try {
                var obj = await vm.OnUpdateClubCredit();
                if (obj != null) {
                    if (ClubCommon.ClubAccess == "OWNER" || ClubCommon.ClubAccess == "MANAGER") {
                        vm.ClubCredit = Convert.ToDouble(obj.ClubCredit);
                        vm.ClubCredit = Math.Round(vm.ClubCredit, 2);
                        ClubCommon.ClubCredit = vm.ClubCredit;
                        return;
                    }
                    else if (ClubCommon.ClubAccess == "AGENT") {
                        vm.ClubCredit = Convert.ToDouble(obj.AgentCredit);
                        vm.ClubCredit = Math.Round(vm.ClubCredit, 2);
                        ClubCommon.ClubCredit = vm.ClubCredit;
                        return;
                    }
                    else {
                        vm.ClubCredit = Convert.ToDouble(obj.PlayerCredit);
                        vm.ClubCredit = Math.Round(vm.ClubCredit, 2);
                        ClubCommon.ClubCredit = vm.ClubCredit;
                        return;
                    }
                }
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-UpdateClubCredit " + ex.Message);
            }
        }

        /// <summary>
        /// Every second, each table item in vm.Items is refreshed. A started table (IsStartTable)
        /// loses one second, so a TimeLeft showing 1:00:00 becomes 0:59:59. An unstarted table is
        /// only reformatted. Non-table items are skipped.
        /// </summary>
        private void UpdateTableTime() {
            try {
                this.TableTimer = new SharedTimer(TimeSpan.FromSeconds(1), delegate () {
                    try {
                        if (vm.Items != null) {
                            // ToList iterates a copy, so the tick does not enumerate the live
                            // collection while a reload may be replacing or changing it.
                            vm.Items.ToList().ForEach(delegate (ClubHomeViewModel.ItemModel c) {
                                if (c.IsTable) {
                                    if (c.IsStartTable) {
                                        c.TimeLeft = c.TimeLeft.AddSeconds(-1.0);
                                        // "H" is the 0–23 hour without a leading zero, so the text
                                        // reads like 0:59:59 rather than 00:59:59.
                                        c.TimeLeftShow = c.TimeLeft.ToString("H:mm:ss");
                                        return;
                                    }

                                    c.TimeLeftShow = c.TimeLeft.ToString("H:mm:ss");
                                }
                            });
                        }
                    }
                    catch (Exception arg) {

                    }
                }, false);
                this.TableTimer.Start();
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-UpdateTableTime " + ex.Message);
            }
        }

        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e) {
            // A tap with no item is ignored.
            if (e.Item == null) {
                return;
            }

            OnTableTap(e.Item);
        }
        /// <summary>
        /// ObjTable is dynamic, so NewTable, IsTourney, IsSNGTourney and IsClubOwner are resolved
        /// at runtime. A missing member in the branch conditions throws a binder exception, which
        /// the catch traces. NewTable is checked first, then either tournament flag, and any other
        /// item opens the game table.
        /// </summary>
        public void OnTableTap(dynamic ObjTable) {
            try {
                if (ObjTable.NewTable) {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The page is not pushed if a CreateTable page is already the topmost
                        // modal, so double taps do not stack two copies.
                        if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CreateTable)) {
                            Navigation.PushModalAsync(new CreateTable());
                        }
                    });
                }
                else if (ObjTable.IsTourney || ObjTable.IsSNGTourney) {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The same top-of-stack check as for CreateTable, here for
                        // TournamentGameDetails.
                        if ((Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(TournamentGameDetails))) {
                            bool isSetting = false;
                            // The settings flag passed to TournamentGameDetails is true only for
                            // the club's owner (IsMyClub) or a manager.
                            if (vm.IsMyClub || vm.IsClubManager) {
                                isSetting = true;
                            }
                            Navigation.PushModalAsync(new TournamentGameDetails(ObjTable, isSetting, true));
                        }
                    });
                }
                else {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (vm.IsClubManager) {
                            // A manager's tap writes IsClubOwner = true onto the tapped item
                            // itself, so the game table receives the item already flagged as
                            // owner.
                            ObjTable.IsClubOwner = true;
                        }
                        // Unlike the other two branches, the game table is pushed without checking
                        // the modal stack.
                        Navigation.PushModalAsync(new CCGameTable(ObjTable));
                    });
                }
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnTableTap " + ex.Message);
            }
        }

        async void OnHeaderClick(object sender, EventArgs args) {
            try {
                // Only an owner (IsMyClub) or a manager can open EditClub. A tap from anyone else
                // does nothing.
                if (vm.IsMyClub || vm.IsClubManager) {
                    await PopupNavigation.PushAsync(new EditClub("EDIT", vm));
                }
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnHeaderClick " + ex.Message);
            }
        }

        private async void OnJackpotClick(object sender, System.EventArgs args) {
            try {
                await PopupNavigation.PushAsync(new ClubJackpotPopup());
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnJackpotClick " + ex.Message);
            }
        }

        private async void OnAdminClick(object sender, EventArgs args) {
            try {
                // The tab icon variants shrink to 0.95 and return to 1 one after another, 100 ms
                // per step. The popup therefore opens only after all four steps, about 400 ms. The
                // six-step handlers below wait about 600 ms.
                await ImgAdminTab.ScaleTo(.95, 100);
                await ImgAdminTab.ScaleTo(1, 100);
                await ImgAdminTabManager.ScaleTo(.95, 100);
                await ImgAdminTabManager.ScaleTo(1, 100);
                await PopupNavigation.PushAsync(new ClubAdmin());
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnAdminClick " + ex.Message);
            }
        }

        private async void OnEmailClick(object sender, EventArgs args) {
            try {
                await ImgEmailTab.ScaleTo(.95, 100);
                await ImgEmailTab.ScaleTo(1, 100);
                await ImgEmailTabAgent.ScaleTo(.95, 100);
                await ImgEmailTabAgent.ScaleTo(1, 100);
                await ImgEmailTabManager.ScaleTo(.95, 100);
                await ImgEmailTabManager.ScaleTo(1, 100);
                await PopupNavigation.PushAsync(new ClubEmailPage(vm));
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnEmailClick " + ex.Message);
            }
        }

        private async void OnMemberClick(object sender, EventArgs args) {
            try {
                await ImgMemberTab.ScaleTo(.95, 100);
                await ImgMemberTab.ScaleTo(1, 100);
                await ImgMemberTabManager.ScaleTo(.95, 100);
                await ImgMemberTabManager.ScaleTo(1, 100);
                // vm.IsNewMemRequest is passed so the member list is opened knowing whether a join
                // request is pending.
                await PopupNavigation.PushAsync(new ClubMemberList(vm.IsNewMemRequest));
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnMemberClick " + ex.Message);
            }
        }

        private async void OnCounterClick(object sender, EventArgs args) {
            try {
                await ImgCounterTab.ScaleTo(.95, 100);
                await ImgCounterTab.ScaleTo(1, 100);
                await ImgCounterTabAgent.ScaleTo(.95, 100);
                await ImgCounterTabAgent.ScaleTo(1, 100);
                await ImgCounterTabManager.ScaleTo(.95, 100);
                await ImgCounterTabManager.ScaleTo(1, 100);
                // The counter popup gets the shared view model and the "CLUB" mode string.
                await PopupNavigation.PushAsync(new ClubCounter(vm, "CLUB"));
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnCounterClick " + ex.Message);
            }
        }

        private async void OnDataClick(object sender, EventArgs args) {
            try {
                await ImgDataTab.ScaleTo(.95, 100);
                await ImgDataTab.ScaleTo(1, 100);
                await ImgDataTabAgent.ScaleTo(.95, 100);
                await ImgDataTabAgent.ScaleTo(1, 100);
                await ImgDataTabManager.ScaleTo(.95, 100);
                await ImgDataTabManager.ScaleTo(1, 100);
                await PopupNavigation.PushAsync(new ClubData());
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnDataClick " + ex.Message);
            }
        }

        private async void OnAgentMemberClick(object sender, EventArgs args) {
            try {
                await ImgMemberTabAgent.ScaleTo(.95, 100);
                await ImgMemberTabAgent.ScaleTo(1, 100);
                // vm.PlayerId is set to the signed-in user's id before the agent member list opens
                // with the same view model.
                vm.PlayerId = App.objMainUserViewModel.UserId;
                await PopupNavigation.PushAsync(new ClubAgentMemberList(vm));
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error ClubHomePage-OnAgentMemberClick " + ex.Message);
            }
        }
    }
}
