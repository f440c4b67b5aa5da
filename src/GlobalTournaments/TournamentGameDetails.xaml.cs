/*
 * Shows one tournament in four tabs: Details, Entries, Tables and Rewards. SetTab switches between
 * them by swapping paired tab images, showing one grid, recording ActiveTab and starting that
 * tab's loader. The loaders read through the view model tvm, keep IsBusy set while awaiting, and
 * log failures with ModCommon.TraceLog instead of rethrowing. Tapping a table row copies the
 * tapped TableID into tournament info taken from tvm and opens a modal CCGameTable on the main
 * thread. Other handlers open popups for the blind structure, TournamentPStructure and
 * administration, or close the modal.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CocossharpGameTable;
using Garmerel.Views.NewTable;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.GlobalTournaments
{   
    public partial class TournamentGameDetails : ContentPage
	{
        /// <summary>
        /// TobjSetting is dynamic, so its TableID member is looked up at run time and cast to
        /// string; a binding failure there is caught by the handler below.
        /// </summary>
        void OnTableListTap(dynamic TobjSetting)
        {
            try
            {
                WatcherTourneyInfo = new TournamentInfo();
                WatcherTourneyInfo = tvm.tournamentInfo;
                WatcherTourneyInfo.TableID = (string)TobjSetting.TableID;

                // Navigation must run on the UI thread. Errors thrown inside this async lambda
                // surface later on the main thread and are not caught by the catch below.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // An empty modal stack counts as free, and the short-circuit keeps Last() from
                    // running on it. Otherwise a second CCGameTable is not pushed while one is
                    // already on top.
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CCGameTable))
                    {
                        if (TobjSetting != null)
                        {
                            await Navigation.PushModalAsync(new CCGameTable(WatcherTourneyInfo));
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                // A failure clears the busy flag and disables the button.
                tvm.IsBusy = false;
                tvm.IsEnableButton = false;
                ModCommon.TraceLog("Error Tournament-OnTableListTap " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// This is async void, so SetTab cannot await it and its exceptions stay inside this catch.
        /// For example, 12 returned players produce the label "Enrolled :12".
        /// </summary>
        public async void BindEntryData()
        {
            try
            {
                tvm.IsBusy = true;
                playerDatas = await tvm.BindEntryData();
                EntryListView.ItemsSource = playerDatas;
                EntrollMent.Text = "Enrolled :" + playerDatas.Count;
                tvm.IsBusy = false;
            }
            catch (Exception ex)
            {
                tvm.IsBusy = false;
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns a Task, but SetTab starts it without awaiting, so the tab switch completes
        /// before the data arrives.
        /// </summary>
        public async Task BindTournamentDetailsData()
        {
            try
            {
                tvm.IsBusy = true;
                await tvm.BindDetailsData();
                // Runs only after BindDetailsData succeeds. When that call throws, the counter is
                // not set up.
                SetTournamentTimeCounter();
                tvm.IsBusy = false;
            }
            catch (Exception ex)
            {
                tvm.IsBusy = false;
                ModCommon.TraceLog("Error Tournament-BindDataToListView " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// For each tab, the image ending in 1 marks the selected state and the plain one the
        /// unselected state, shown through opacity 1 or 0. Exactly one grid is visible. A header
        /// that matches no branch changes nothing.
        /// </summary>
        private void SetTab(string Header)
        {
            try
            {
                if (Header == "Details")
                {
                    this.ImgDetails1.Opacity = 1;
                    this.ImgDetails.Opacity = 0;
                    this.ImgEntries1.Opacity = 0;
                    this.ImgEntries.Opacity = 1;
                    this.ImgTable1.Opacity = 0;
                    this.ImgTable.Opacity = 1;
                    this.ImgRewards.Opacity = 1;
                    this.ImgRewards1.Opacity = 0;

                    this.DetailsGrid.IsVisible = true;
                    this.EntryGrid.IsVisible = false;
                    this.TableGrid.IsVisible = false;
                    this.RewardsGrid.IsVisible = false;
                    this.ActiveTab = "Details";
                    // Not awaited. This method returns as soon as the loader reaches its first
                    // await.
                    BindTournamentDetailsData();
                }
                else if (Header == "Entries")
                {
                    this.ImgEntries1.Opacity = 1;
                    this.ImgEntries.Opacity = 0;
                    this.ImgDetails1.Opacity = 0;
                    this.ImgDetails.Opacity = 1;
                    this.ImgTable1.Opacity = 0;
                    this.ImgTable.Opacity = 1;
                    this.ImgRewards.Opacity = 1;
                    this.ImgRewards1.Opacity = 0;

                    this.DetailsGrid.IsVisible = false;
                    this.EntryGrid.IsVisible = true;
                    this.TableGrid.IsVisible = false;
                    this.RewardsGrid.IsVisible = false;
                    this.ActiveTab = "Entries";
                    BindEntryData();
                }
                else if (Header == "Tables")
                {
                    this.ImgTable1.Opacity = 1;
                    this.ImgTable.Opacity = 0;
                    this.ImgEntries1.Opacity = 0;
                    this.ImgEntries.Opacity = 1;
                    this.ImgDetails1.Opacity = 0;
                    this.ImgDetails.Opacity = 1;
                    this.ImgRewards.Opacity = 1;
                    this.ImgRewards1.Opacity = 0;

                    this.DetailsGrid.IsVisible = false;
                    this.EntryGrid.IsVisible = false;
                    this.TableGrid.IsVisible = true;
                    this.RewardsGrid.IsVisible = false;
                    this.ActiveTab = "Tables";
                    BindTableData();
                }
                else if (Header == "Rewards")
                {
                    this.ImgRewards.Opacity = 0;
                    this.ImgRewards1.Opacity = 1;
                    this.ImgTable1.Opacity = 0;
                    this.ImgTable.Opacity = 1;
                    this.ImgDetails1.Opacity = 0;
                    this.ImgDetails.Opacity = 1;
                    this.ImgEntries1.Opacity = 0;
                    this.ImgEntries.Opacity = 1;

                    this.DetailsGrid.IsVisible = false;
                    this.EntryGrid.IsVisible = false;
                    this.TableGrid.IsVisible = false;
                    this.RewardsGrid.IsVisible = true;
                    this.ActiveTab = "Rewards";
                    BindRewardData();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-BindDataToListView " + ex.Message.ToString());
            }
        }

        private void OnDetailsTab(object sender, EventArgs args)
        {
            SetTab("Details");
        }

        private void OnEntriesTab(object sender, EventArgs args)
        {
            SetTab("Entries");
        }
       
        private void OnTableTab(object sender, EventArgs args)
        {            
            SetTab("Tables");
        }

        /// <summary>
        /// Despite the handler's name, this opens the Rewards tab.
        /// </summary>
        private void OnBlindTab(object sender, EventArgs args)
        {
            SetTab("Rewards");
        }

        public async void OnBlindStructureTab(object sender, EventArgs args)
        {
            try
            {
                // The popup receives the current level and level ID held by the view model.
                await PopupNavigation.PushAsync(new BlindStructurePopup(tvm.CLevel, tvm.LevelID), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-OnBlindStructureTab " + ex.Message.ToString());
            }
        }

        public async void OnInfoImgTab(object sender, EventArgs args)
        {
            try
            {
                await PopupNavigation.PushAsync(new TournamentPStructure(), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-BindDataToListView " + ex.Message.ToString());
            }
        }

        private async void OnAdministation(TouchView sender, TouchCompletedEventArgs args)
        {
            // With no state known yet, the tap does nothing and gives no message.
            if (tvm.TournamentState == null)
                return;
            // The comparison ignores case through ToLower. Any one of these four states blocks
            // administration.
            if (tvm.TournamentState.ToLower() == "cancelled" ||
                tvm.TournamentState.ToLower() == "finished"  ||
                tvm.TournamentState.ToLower() == "running" ||
                tvm.TournamentState.ToLower() == "enter")
            {
                // Disables the touch view and pins both scales at 0.9, so later presses neither
                // fire nor animate. Nothing in this handler re-enables it.
                Administation.IsEnabled = false;
                Administation.RegularScale = 0.9;
                Administation.PressedScale = 0.9;
                CustomToast.ShortMessage("You can not reset or cancel the Tournamnet.");
            }
            else
            {
                // Any other state opens the administration popup for the view model's tournament
                // info.
                await PopupNavigation.PushAsync(new AdministrationPopup(tvm.tournamentInfo), true);
            }
        }
        private void OnBtnClosePopup(object sender,EventArgs args)
        {
            // Pops through the application's main page navigation and does not await the result.
            App.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}
