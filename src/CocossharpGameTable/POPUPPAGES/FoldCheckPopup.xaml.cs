/*
 * A popup page that offers fold, check or close choices, reports a chosen action to its subscriber
 * through PopupCommand as a string array, and signals dismissal through PopupClose before removing
 * itself from the popup stack. The caller sets ObjFormdata before a button is tapped, because it
 * is copied into every command array. OnDisappearing also raises PopupClose, so a subscriber can
 * receive it more than once for one dismissal. Each handler catches its own exceptions and logs
 * them with ModCommon.TraceLog.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FoldCheckPopup : PopupPage
    {
        /// <summary>
        /// Dynamic, so its placement into a string array is bound at runtime; a value that is not a
        /// string throws there, and the catch then skips both PopupClose and the pop.
        /// </summary>
        public dynamic ObjFormdata;
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        public FoldCheckPopup()
        {
            try
            {
                InitializeComponent();
                lblMessage.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup InitializeComponent" + ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnAppearing" + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // Raised after the base call, so it fires for every route that takes the page
                // away, not only the button handlers.
                if (PopupClose != null)
                    PopupClose();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnDisappearing " + ex.Message);
            }
        }

        private void OnBtnFoldPopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Fold sends four elements, e.g. FOLD, the user email, the form data and "0";
                // check sends only the first three.
                if (PopupCommand != null)
                    PopupCommand(new string[] {"FOLD", App.objMainUserViewModel.UserEmail,
                         ObjFormdata, "0"});
                if (PopupClose != null)
                    PopupClose();
                // The pop is not awaited, so a failure inside its task never reaches this catch.
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnBtnFoldPopup"+ex.Message);
            }

        }

        private void OnBtnCheckPopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                if (PopupCommand != null)
                    PopupCommand(new string[] {"CHECK", App.objMainUserViewModel.UserEmail,
                         ObjFormdata });
                if (PopupClose != null)
                    PopupClose();
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup OnBtnCheckPopup" + ex.Message);
            }
        }

        private void OnBtnClosePopup(Object sender, EventArgs args)
        {
            try
            {
                if (PopupClose != null)
                    PopupClose();

                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error FoldCheckPopup-OnBtnClosePopup " + ex.Message);
            }
        }

        /// <summary>
        /// Autoclose Form in case of ideal
        /// </summary>
        public void AutoCloseForm()
        {
            try
            {
                // With no PopupClose subscriber nothing happens and the popup stays open; every
                // exception below is discarded without logging.
                if (PopupClose != null)
                {
                    PopupClose();
                    PopupNavigation.PopAsync(true);
                }

            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (Exception)
            {
            }

        }
    }
}
