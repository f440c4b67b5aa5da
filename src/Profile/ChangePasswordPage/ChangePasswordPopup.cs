/*
 * Change-password popup built in code. Three password entries are bound to the view model, a
 * strength label is recoloured on each change of the new password, and Confirm runs
 * UpdatePassword. The popup removes itself when the view model invokes SavePassWord.
 */
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Profile;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Profile.ChangePasswordPage
{
    /// <summary>Settings, "Change Password": the current password, a new one with its strength shown, and its repeat.</summary>
    public class ChangePasswordPopup : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly Entry txtCurrentPassword = ProfileLayout.Entry("Current password", nameof(ProfilePageViewModel.Obj_CurrentPassword), true);
        readonly Entry txtNewPassword = ProfileLayout.Entry("New password", nameof(ProfilePageViewModel.Obj_NewPassword), true);
        readonly Label lblPasswordStrength = ProfileLayout.Label(nameof(ProfilePageViewModel.strPasswordStrength));
        readonly Entry txtConfirmPassword = ProfileLayout.Entry("Confirm password", nameof(ProfilePageViewModel.Obj_ConfirmPassword), true);
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public ChangePasswordPopup()
        {
            BindingContext = vm;
            // Removes this exact page on the main thread, even if another popup has been pushed
            // above it.
            vm.SavePassWord = () => Device.BeginInvokeOnMainThread(() => PopupNavigation.RemovePageAsync(this, true));
            // Subscribed in code, not through a binding, because each change also has to recolour
            // the label.
            txtNewPassword.TextChanged += OnNewPasswordChanged;
            ImgConfirm = PopupLayout.Button("Confirm", (sender, args) => vm.UpdatePassword.Execute(null));
            Content = ProfileLayout.Box("Change Password", new View[] { txtCurrentPassword, txtNewPassword, lblPasswordStrength, txtConfirmPassword }, ImgConfirm, ImgClose);
        }

        void OnNewPasswordChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Runs first, so strPasswordColor is current when it is read on the next line.
                vm.PasswordStrengthIndicator(e.NewTextValue);
                // strPasswordColor is parsed as a colour name or hex string; null falls back to
                // WhiteSmoke, and an unparsable value throws into the catch, which leaves the
                // previous colour.
                lblPasswordStrength.TextColor = (Color)new ColorTypeConverter().ConvertFromInvariantString(vm.strPasswordColor ?? "WhiteSmoke");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Profile-OnNewPasswordChanged " + ex.Message.ToString());
            }
        }
    }
}
