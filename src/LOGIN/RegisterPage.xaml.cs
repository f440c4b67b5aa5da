/*
 * Code-behind for a registration page that builds the "Have an account? Log in now." two-colour
 * label, binds a LoginViewModel and reacts to three of its events. A button-click event shows a
 * busy overlay and pulses the register button. A not-valid event hides the overlay again. A
 * success event copies the entered credentials into the app-wide user view model and opens the
 * lobby. Back presses open a close-application popup instead of leaving the page.
 */
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.Services;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.LOGIN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        /// <summary>
        /// One view model per page instance, used both for bindings and for the event hookups
        /// below.
        /// </summary>
        LoginViewModel vm = new LoginViewModel();
        public RegisterPage()
        {
            var lblIsAccountExists = new FormattedString();
            lblIsAccountExists.Spans.Add(new Span { Text = "Have an account?", ForegroundColor = Color.White });
            lblIsAccountExists.Spans.Add(new Span { Text = " Log in now.", ForegroundColor = Color.FromHex("#1777CE") });

            // Assigned before the view model becomes the binding context, so the label already
            // holds the text when bindings first resolve.
            vm.RegIsAcctExistLbl = lblIsAccountExists;

            BindingContext = vm;
            InitializeComponent();
            // Subscribed after InitializeComponent because the handlers use named controls such as
            // btnRegister and LoderParent, which exist only once the XAML is loaded.
            vm.RegisterSuccess += () =>
            {
                OnRegisterSuccess();
            };

            vm.ButtonClickAnimation += () =>
            {
                OnButtonClickAnimation();
            };

            vm.NotValid += () =>
            {
                OnNotValid();
            };

        }

        #region All Event
        // Animation On Click Button
        public async void OnButtonClickAnimation()
        {
            try
            {
                // The overlay stays up after the pulse; only OnNotValid hides it on this page.
                ShowLoder(true);
                // Shrinks to 95% over 100 ms and then returns to full size over another 100 ms.
                await btnRegister.ScaleTo(0.95, 100);
                await btnRegister.ScaleTo(1, 100);
            }
            catch (Exception e)
            {


            }
        }

        // When Register Success 
        public void OnRegisterSuccess()
        {
            try
            {
                App.objMainUserViewModel.UserEmail = vm.RegUserName;
                App.objMainUserViewModel.Password = vm.RegPassword;
                App.objMainUserViewModel.OnOpenLobby();
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Register-RegisterSuccess " + e.Message);
            }
        }
        public void ShowLoder(bool IsShow)
        {
            try
            {

                if (IsShow)
                {
                    LoderParent.IsVisible = true;
                    PageLoder.IsRunning = true;
                    PageLoder.IsVisible = true;
                    // Disabling the main grid blocks further input while the loader shows.
                    MainGrid.IsEnabled = false;
                }
                else
                {
                    LoderParent.IsVisible = false;
                    PageLoder.IsRunning = false;
                    PageLoder.IsVisible = false;
                    MainGrid.IsEnabled = true;
                }

            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Register-ShowLoder " + e.Message);
            }
        }

        public void OnNotValid()
        {
            try
            {
                ShowLoder(false);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region All Event Click
        private void OnBtnClose(object sender, EventArgs args)
        {
            try
            {
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception e)
            {

                ModCommon.TraceLog("Error ForgetPassword-OnBtnClose " + e.Message);
            }
        }
        #endregion
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays open while the
            // popup is shown on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup());
            });
            return true;
        }

    }

}
