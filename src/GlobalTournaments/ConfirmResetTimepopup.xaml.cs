/*
 * Confirmation popup for a new tournament start time. The constructor loads a fresh
 * TournamentViewModel with the tournament id and the UTC time, and shows that time in the device's
 * local zone. Confirm awaits ResetTime before closing.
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
    /// Asks the club owner to confirm a tournament's new start time (picked in AdministrationPopup)
    /// and sends it, in UTC, through TournamentViewModel.ResetTime.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmResetTimepopup : PopupPage
    {
        TournamentViewModel vm;

        public ConfirmResetTimepopup(DateTime resetTimeUtc, int tourId)
        {
            vm = new TournamentViewModel(0);
            vm.TourID = tourId;
            // The value is stored exactly as given, in UTC; only the message below converts it to
            // local time.
            vm.MTTResetTime = resetTimeUtc;
            InitializeComponent();
            // The time is shown in the device's zone with the date in day/month/year order; for
            // example, 14:30 UTC on a device at UTC+2 reads as 16:30.
            LblMessage.Text = "Start the tournament at " + resetTimeUtc.ToLocalTime().ToString("dd/MM/yyyy HH:mm") + " ?";
        }

        async void OnConfirmClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                await vm.ResetTime();
                // Closing waits for ResetTime; if ResetTime throws, this line is skipped and the
                // error is only logged, so the popup stays open.
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ConfirmResetTimepopup-OnConfirmClick " + ex.Message);
            }
        }

        void OnCancelClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
    }
}
