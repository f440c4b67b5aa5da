/*
 * Shows a popup that removes itself from the popup stack when its close button or touch view
 * fires, and answers the hardware back button by pushing a close-application popup instead.
 */
using System;
using System.Dynamic;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmerel.Views.Career
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerNotice : Rg.Plugins.Popup.Pages.PopupPage
    {
        public CareerNotice()
        {
            InitializeComponent();

        }
        void OnBtnClosePopup(System.Object sender, System.EventArgs args)
        {
            PopupNavigation.PopAsync(); // to close the popup page
        }

        protected override bool OnBackButtonPressed()
        {
            // The push is queued on the main thread, so this method returns before that popup
            // appears.
            Device.BeginInvokeOnMainThread(async () => {
                await PopupNavigation.PushAsync(new Garmerel.Views.CommanPages.CloseApplicationPopup(), true);

            });
            // Returning true marks the back press as handled, so the platform does not dismiss
            // this page.
            return true;
        }

        private void Handle_TouchCompleted(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(); // to close the popup page
        }
    }
}
