/*
 * Runs a forgotten-password modal page: the user enters an email, asks for a verification code,
 * types it, and moves on to a reset page. One LoginViewModel serves as the binding context and is
 * handed to ResetPassword when it raises OpenResetPasswordPage, so both pages share the entered
 * email and code. Next is enabled only after a code request, and only when the code field is
 * non-blank as it loses focus. Each appearance disables Next and clears both fields.
 */
using System;
using System.Collections.Generic;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.LOGIN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPassword : ContentPage
    {
        LoginViewModel vm = new LoginViewModel();

        public ForgetPassword()
        {
            BindingContext = vm;
            // The focus handlers are attached after this call because txtUserEmail and
            // txtVerificationCode are only assigned once the XAML has loaded.
            InitializeComponent();

            // The view model decides when the reset page should open; this page only performs the
            // navigation.
            vm.OpenResetPasswordPage += () =>
            {
                OpenResetPassword();
            };

            this.txtUserEmail.Unfocused += txtUserEmail_Unfocused;
            this.txtVerificationCode.Unfocused += txtVerificationCode_Unfocused;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            SetVisisbility(false);

            // This runs on every appearance, so coming back from ResetPassword also empties both
            // fields.
            vm.UserEmailId = String.Empty;
            vm.UserVerificationCode = String.Empty;
        }

        void OnBtnClose(object sender, EventArgs args)
        {
            try
            {
                var task = Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error ForgetPassword-OnBtnClose " + ex.Message);
            }
        }

        void GetVerificationCode(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The button passes true, while leaving the email field passes false.
                vm.SendVerificationCodeToUser(true);
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error ForgetPassword-GetVerificationCode " + ex.Message);
            }
        }

        void OpenResetPassword()
        {
            try
            {
                {
                    // Navigation is posted to the UI thread whichever thread raised the view
                    // model's event.
                    Device.BeginInvokeOnMainThread(()  => {
                        // The same view model instance goes to ResetPassword, carrying the email
                        // and code entered here.
                        var task = Navigation.PushModalAsync(new ResetPassword(vm));
                    });
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ForgetPassword-OnNextClick " + ex.Message);
            }
        }

        void txtUserEmail_Unfocused(object sender, FocusEventArgs e)
        {
            vm.SendVerificationCodeToUser(false);
        }

        void txtVerificationCode_Unfocused(object sender, FocusEventArgs e)
        {
            // Until a code has been requested, leaving this field keeps Next as it was last set.
            if (vm.IsNotificationCodeClick)
            {
                if (string.IsNullOrWhiteSpace(vm.UserVerificationCode))
                {
                    SetVisisbility(false);
                }
                else
                {
                    SetVisisbility(true);
                }
            }
        }


        public void SetVisisbility(bool Valid)
        {
            // The enabled and disabled images share one grid cell; opacity swaps which is visible,
            // and IsEnabled keeps the hidden image and the Next label over it from taking taps.
            lblNext.IsEnabled = Valid;
            if (Valid)
            {
                btnNext.Opacity = 1;
                btnNext_Dis.Opacity = 0;
                btnNext.IsEnabled = true;
            }
            else
            {
                btnNext.Opacity = 0;
                btnNext_Dis.Opacity = 1;
                btnNext.IsEnabled = false;
            }
        }

		void txtVerificationCode_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
            try
            {
                // Pasting "123456789012" sets Text to "1234567890", which raises TextChanged again
                // with 10 characters and so passes this check.
                if (e.NewTextValue != null && e.NewTextValue.Length > 10)
                {
                    this.txtVerificationCode.Text = this.txtVerificationCode.Text.Remove(10);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ForgetPassword-txtVerificationCode_TextChanged " + ex.Message);
            }
		}
	}
}
