/*
 * Confirmation popup for cancelling one tournament. The constructor gives a fresh
 * TournamentViewModel the tournament id. Confirm awaits the view model's CancelTournament and then
 * closes the popup, while Cancel only closes it.
 */
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    /// <summary>
    /// Asks the club owner to confirm cancelling the tournament, then cancels it through
    /// TournamentViewModel.CancelTournament.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelTournament : PopupPage
    {
        /// <summary>
        /// A view model of its own whose only value set here is TourID, which is all
        /// CancelTournament is given to work with.
        /// </summary>
        TournamentViewModel vm;

        public CancelTournament(int tourId)
        {
            vm = new TournamentViewModel(0);
            vm.TourID = tourId;
            InitializeComponent();
            LblMessage.Text = "Do you want to cancel this tournament?";
        }

        async void OnConfirmClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                await vm.CancelTournament();
                // The popup closes only after the cancel call returns; if the call throws, the
                // catch logs the message and the popup stays open.
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CancelTournament-OnConfirmClick " + ex.Message);
            }
        }

        void OnCancelClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
    }
}
