/*
 * Popup page that offers an app update: the update button opens the platform's store listing, the
 * cancel button pops this popup off the popup navigation stack, and the hardware back button is
 * swallowed. Errors from either button go to the trace log instead of propagating.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.Profile;
using Rg.Plugins.Popup.Pages;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateAppVersion : PopupPage
    {
        public UpdateAppVersion()
        {
            InitializeComponent();
        }
        void OnBtnUpdatePopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Platforms other than Android and iOS match neither branch, so the button does
                // nothing there.
                if (Device.RuntimePlatform == "Android")
                {
                    var uri = new Uri("https://play.google.com/store/apps/details?id=com.garmerel.amuzupoker");
                    openURL(uri.ToString());
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    var uri = new Uri("https://itunes.apple.com/us/app/garmerel-poker/id1453138388?ls=1&mt=8");
                    openURL(uri.ToString());
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AppUpdate_OnBtnUpdatePopup" + ex.Message.ToString());
            }
        }
        void OnBtnCanclePopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try {
                Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                    }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error AppUpdate_OnBtnCanclePopup" + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Hands the address to the OS through Xamarin.Forms, which opens the store page outside
        /// the app.
        /// </summary>
        void openURL(string url)
        {
            Xamarin.Forms.Device.OpenUri(new System.Uri(url));
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the hardware back button does not
        /// close this popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
