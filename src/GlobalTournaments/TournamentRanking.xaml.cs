/*
 * Shows a popup with two tabs, players and clubs, whose lists are both filled from the same view
 * model's TournamentList. Tab handlers switch tab backgrounds, frames and column header texts. The
 * hardware back button opens a close-application popup instead of closing this one.
 */
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentRanking : PopupPage
    {
        TournamentViewModel tvm;
        public TournamentRanking()
        {
            tvm = new TournamentViewModel(null);
            BindingContext = tvm;
            InitializeComponent();
            // Both loaders are async void, so the constructor returns before either list is
            // filled, and items appear as each load finishes.
            BindRankingData();
            BindClubData();
        }
        public async void BindRankingData()
        {
            try
            {
                await tvm.ShowTournamentList();
                PlayersListView.ItemsSource = tvm.TournamentList;
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the players list keeps no items source.
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message);
            }
        }
        public async void BindClubData()
        {
            try
            {
                await tvm.ShowTournamentList();
                // The club list gets the same TournamentList as the players list, after its own
                // separate ShowTournamentList call.
                ClubListView.ItemsSource = tvm.TournamentList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message);
            }
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
        void OnPlayersTab(object sender, EventArgs args)
        {
            SetTab("Players");
        }
        void OnClubTab(object sender, EventArgs args)
        {
            SetTab("Club");
        }
        /// <summary>
        /// Any value other than "Players" or "Club" leaves the page unchanged.
        /// </summary>
        void SetTab(string v)
        {
            if(v =="Players")
            {
                ImgPlayersTabBG.Opacity = 1;
                ImgClubTabBG.Opacity = 0;

                FrmPlayersTab.IsVisible = true;
                FrmClubTab.IsVisible = false;
                // The bottom frame is shown only on the players tab.
                bottomFram.IsVisible = true;
                Name.Text = "Name";
                ClubName.Text = "Club";
            }
            else if(v=="Club")
            {
                ImgPlayersTabBG.Opacity = 0;
                ImgClubTabBG.Opacity = 1;

                FrmPlayersTab.IsVisible = false;
                FrmClubTab.IsVisible = true;
                bottomFram.IsVisible = false;
                Name.Text = "Club";
                ClubName.Text = "Founder";
            }
        }
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });
            // Returning true stops the default back handling, so this popup stays open beneath the
            // newly pushed one.
            return true;
        }
    }
}
