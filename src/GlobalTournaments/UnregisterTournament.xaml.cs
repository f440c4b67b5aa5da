/*
 * Confirmation popup for leaving a tournament. Confirm writes two command lines on the lobby
 * socket, posts "RefreshMTTList" through MessagingCenter, then closes this popup and the modal
 * page under it. Both buttons raise TournyRegisterCommand, so the opener hears about either
 * choice, and IsPageOpen is cleared whenever the popup disappears.
 */
using System;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    /// <summary>
    /// Asks the player to confirm leaving a tournament he registered for. On confirm it sends
    /// UNREGISTERPLAYER (the counterpart of TournamentAlert's REGISTERPLAYER) and CREDITINFO on the
    /// lobby socket, refreshes the tournament list and closes the details page beneath.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnregisterTournament : PopupPage
    {
        /// <summary>
        /// OnDisappearing clears this flag; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen;
        public event RegisterCommandDelegate TournyRegisterCommand;
        int TourID;

        public UnregisterTournament(int tourId)
        {
            TourID = tourId;
            InitializeComponent();
            LblMessage.Text = "Do you want to unregister from this tournament?";
        }

        void OnConfirmClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Fields are tab-separated and the line ends with a newline: the command, the
                // tournament id, the user's e-mail and the user id, taken from the shared main
                // user view model.
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("UNREGISTERPLAYER\t" + TourID + "\t" + App.objMainUserViewModel.UserEmail + "\t" + App.objMainUserViewModel.UserId + "\n");
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                // The message is sent with the App as sender, so only subscribers listening on App
                // for "RefreshMTTList" react.
                MessagingCenter.Send((App)Application.Current, "RefreshMTTList");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error UnregisterTournament-OnConfirmClick " + ex.Message);
            }
            // These lines sit after the try block, so the event and both closes run even when
            // sending threw and was logged.
            TournyRegisterCommand?.Invoke();
            PopupNavigation.PopAsync(true);
            // This pops the top modal page of the main page's navigation stack, which is separate
            // from the popup stack popped just above.
            Application.Current.MainPage.Navigation.PopModalAsync();
        }

        void OnCancelClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            TournyRegisterCommand?.Invoke();
            PopupNavigation.PopAsync(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
