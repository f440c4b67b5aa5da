/*
 * A popup page that keeps the club ID and union name passed to its constructor. The close button
 * pops the top popup. A completed touch pushes a confirmation popup that carries the club ID.
 * Exceptions thrown by either navigation call are written to the trace log and not rethrown.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnionDisbandPopup : PopupPage
    {
        int ClubID;
        private string UnionName = string.Empty;
        public UnionDisbandPopup(int clubid, string unionName)
        {
            InitializeComponent();
            ClubID = clubid;
            UnionName = unionName;
        }
        private async void OnCompulsaryFileds()
        {
            UtilityClasses.CustomToast.ShortMessage("Please enter all fields!!");
        }
        private async void OnMismatchClubId()
        {
            UtilityClasses.CustomToast.ShortMessage("Please enter valid union ID!!");
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error ClubDisband-OnBtnClosePopup " + ex.Message);
            }
        }
        private async void OnDisbandClubConfirmPage(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Awaiting the push lets exceptions raised while showing the confirmation popup
                // reach the catch below.
                await PopupNavigation.PushAsync(new ConfirmPagePopup(ClubID));
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error ClubDisband-OnBtnDisbandClub " + ex.Message);
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so it does not close the
            // popup.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
