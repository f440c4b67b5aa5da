/*
 * Two popups for the Settings mailbox item, built in code from ProfileLayout parts, each bound to
 * its own ProfilePageViewModel. BindMailboxPopup wires its buttons to sending the code and to
 * UpdateEmail, and closes itself when the view model invokes SaveEmailID. UnBindMailboxPopup shows
 * the bound address and a password field; these and the Unbind button hide together whenever
 * IsConfirmUnBindMailBox is false.
 */
using Garmerel.ViewModels.Profile;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Profile.BindMailbox
{
    /// <summary>Settings, "Bind Your Mailbox": a code is mailed to the address, and the address is bound with it.</summary>
    public class BindMailboxPopup : PopupPage
    {
        /// <summary>
        /// Each popup has its own view model, so the values typed here do not reach another popup's
        /// instance.
        /// </summary>
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly Entry txtEmail = ProfileLayout.Entry("Email address", nameof(ProfilePageViewModel.Obj_Email));
        readonly Label lblEmailError = ProfileLayout.Label(nameof(ProfilePageViewModel.IsValidEmail));
        readonly SubmitImage ImgSendCode;
        readonly Entry txtCode = ProfileLayout.Entry("Verification code", nameof(ProfilePageViewModel.Obj_VCode));
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public BindMailboxPopup()
        {
            BindingContext = vm;
            // When the view model invokes SaveEmailID, this exact page is removed on the main
            // thread, even if another popup is above it.
            vm.SaveEmailID = () => Device.BeginInvokeOnMainThread(() => PopupNavigation.RemovePageAsync(this, true));
            // Validation runs when the e-mail field loses focus; lblEmailError shows the view
            // model's IsValidEmail text.
            txtEmail.Unfocused += (sender, args) => vm.CheckMailIsValid();
            ImgSendCode = PopupLayout.Button("Get a verification code", (sender, args) => vm.SendVerificationCodeToUser());
            ImgConfirm = PopupLayout.Button("Confirm", (sender, args) => vm.UpdateEmail.Execute(null));
            // The address, error, Get-code button and code entry stack as rows, and Confirm and
            // Close share the bottom row.
            Content = ProfileLayout.Box("Bind Your Mailbox", new View[] { txtEmail, lblEmailError, ImgSendCode, txtCode }, ImgConfirm, ImgClose);
        }
    }

    /// <summary>Settings, "Bind Your Mailbox" with a mailbox bound: unbinds it once the password is given.</summary>
    public class UnBindMailboxPopup : PopupPage
    {
        readonly ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly Label lblHeader = ProfileLayout.Label(nameof(ProfilePageViewModel.PopupHeader));
        readonly Label lblBoundMail = new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
        readonly Entry txtPassword = ProfileLayout.Entry("Password", nameof(ProfilePageViewModel.UnbindUserPassword), true);
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public UnBindMailboxPopup()
        {
            BindingContext = vm;
            vm.PopupHeader = "Unbind Your Mailbox";
            // The popup starts in the confirm state, so the address, password and Unbind button
            // show; when the view model turns the flag off they hide, leaving the header.
            vm.IsConfirmUnBindMailBox = true;
            // The label shows UserEmail after the prefix "Bound mailbox: ".
            lblBoundMail.SetBinding(Label.TextProperty, nameof(ProfilePageViewModel.UserEmail), stringFormat: "Bound mailbox: {0}");
            ImgConfirm = PopupLayout.Button("Unbind", (sender, args) => vm.UnBindMail.Execute(null));
            var confirm = new StackLayout { Children = { lblBoundMail, txtPassword } };
            // The StackLayout and the Unbind button bind the same flag, so they always show or
            // hide together.
            confirm.SetBinding(IsVisibleProperty, nameof(ProfilePageViewModel.IsConfirmUnBindMailBox));
            ImgConfirm.SetBinding(IsVisibleProperty, nameof(ProfilePageViewModel.IsConfirmUnBindMailBox));
            Content = ProfileLayout.Box("Mailbox", new View[] { lblHeader, confirm }, ImgConfirm, ImgClose);
        }
    }
}
