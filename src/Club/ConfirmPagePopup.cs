/*
 * A popup page asks the user to confirm one club action, chosen by the CallFrom string: sending a
 * notification, disbanding the club, changing manager authority, deleting a member or quitting.
 * The constructor copies values from the passed object into its own ClubHomeViewModel, sets the
 * prompt text and one button flag, binds the view model and subscribes to its success events.
 * Touch handlers run the matching view model command. The success handlers show a toast and pop a
 * fixed number of popups, and some also pop a modal page. On disappearing, a member deletion
 * triggers a member list refresh message.
 */
namespace Garmerel.Views.Club
{
    using Garmerel.UtilityClasses;
    using Garmerel.ViewModels.Club;
    using Rg.Plugins.Popup.Pages;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Threading.Tasks;
    using TouchEffect;
    using TouchEffect.EventArgs;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmPagePopup : PopupPage
    {
        /// <summary>
        /// Each popup gets a fresh view model, so the flags and event subscriptions made in the
        /// constructor belong to this page alone.
        /// </summary>
        private ClubHomeViewModel vm = new ClubHomeViewModel();
        public string CallFrom = "";

        /// <summary>
        /// ObjClub is read through dynamic, so it must have the members used by the chosen branch
        /// plus CurrentClubID and ClubAccess. A missing member throws at runtime, and the catch
        /// only logs it, leaving the binding and the event subscriptions after that point undone.
        /// </summary>
        public ConfirmPagePopup(object ObjClub, string TempCallFrom)
        {
            this.InitializeComponent();
            try
            {
                this.CallFrom = TempCallFrom;
                // Comparisons are exact and case-sensitive. An unknown CallFrom sets no flag and
                // leaves the title label unchanged, but the club ID and access are still copied.
                if (this.CallFrom == "Notifications")
                {
                    this.vm.Title = ((dynamic)ObjClub).Title;
                    this.vm.Content = ((dynamic)ObjClub).Content;
                    this.lblTitleField.Text = "Sure to send to all members?";
                    this.vm.IsBtnNotification = true;
                }
                else if (this.CallFrom == "Disband")
                {
                    this.vm.IsBtnDisband = true;
                    this.lblTitleField.Text = "Sure to disband the club?";
                }
                else if (this.CallFrom == "ConfirmManager")
                {
                    this.vm.IsBtnConfirmManager = true;
                    this.lblTitleField.Text = "Confirm to change authority?";
                    this.vm.PlayerId = ((dynamic)ObjClub).PlayerId;
                    this.vm.PlayerName = ((dynamic)ObjClub).PlayerName;
                }
                else if (this.CallFrom == "DeleteMember")
                {
                    this.vm.IsBtnDeleteMember = true;
                    this.lblTitleField.Text = "Sure to delete member?";
                    this.vm.PlayerId = ((dynamic)ObjClub).PlayerId;
                    this.vm.PlayerName = ((dynamic)ObjClub).PlayerName;
                }
                else if (this.CallFrom == "QUITCLUB")
                {
                    this.vm.IsBtnQuitClub = true;
                    this.lblTitleField.Text = "Sure to quit the club?";
                }
                else if (this.CallFrom == "QUITCLUBPLAYER")
                {
                    this.vm.IsBtnQuitClub = true;
                    this.lblTitleField.Text = "Sure to quit the club?";
                }
                else if (this.CallFrom == "QUITCLUBMANAGER")
                {
                    this.vm.IsBtnQuitClub = true;
                    this.lblTitleField.Text = "Sure to quit the club?";
                }
                this.vm.CurrentClubID = ((dynamic)ObjClub).CurrentClubID;
                this.vm.ClubAccess = ((dynamic)ObjClub).ClubAccess;
                base.BindingContext = this.vm;
                // The success events are wired after BindingContext is set, so a throw earlier in
                // the constructor leaves these handlers unattached.
                this.vm.SendSuccessfully += () => this.OnSendSuccessfull();
                this.vm.DisbandSuccessfully += () => this.OnDisbandSuccessfull();
                this.vm.CloseManagerRoleConfirmPopup += () => this.OnClosePopupManager();
                this.vm.DeleteMemberSuccessfully += () => this.OnDeleteMemberSuccessfully();
                this.vm.QuitClubSuccessfully += () => this.OnQuitClubSuccessfull();
            }
            catch (Exception exception)
            {
                ModCommon.TraceLog("Error ClubConfirmPage-ConfirmPagePopup " + exception.Message);
            }
        }

        /// <summary>
        /// The pop counts are fixed per action. With this popup on top of the stack, a count of 2
        /// closes it and the one popup beneath it.
        /// </summary>
        private async void OnSendSuccessfull()
        {
            CustomToast.ShortMessage("Notification send successfully");
            await this.ClosePopups(2);
        }

        /// <summary>
        /// Three popups are closed first, then the top modal page of the main page's navigation is
        /// popped.
        /// </summary>
        private async void OnDisbandSuccessfull()
        {
            CustomToast.ShortMessage("Club Disband Successfully");
            await this.ClosePopups(3);
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
        }

        private async void OnClosePopupManager()
        {
            await this.ClosePopups(1);
        }

        private async void OnDeleteMemberSuccessfully()
        {
            await this.ClosePopups(2);
        }

        private async void OnQuitClubSuccessfull()
        {
            CustomToast.ShortMessage("Quit Club Successfully");
            await this.ClosePopups(2);
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Popups are popped one at a time, and each animated pop is awaited before the next. A
        /// Count of zero or less pops nothing.
        /// </summary>
        public async Task ClosePopups(int Count)
        {
            for (int i = 0; i < Count; i++)
            {
                await PopupNavigation.PopAsync(true);
            }
        }

        private void OnSendNotifications(TouchView sender, TouchCompletedEventArgs args)
        {
            this.vm.SendNotifications.Execute(null);
        }

        private void OnDisbandClub(TouchView sender, TouchCompletedEventArgs args)
        {
            this.vm.DisbandClub.Execute(null);
        }

        private void OnManagerRole(TouchView sender, TouchCompletedEventArgs args)
        {
            this.vm.ManagerRole.Execute(null);
        }

        /// <summary>
        /// The pop is not awaited, so this handler returns before the close animation ends.
        /// </summary>
        private void BtnClosePopup(TouchView sender, TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        private void OnDeleteClubMember(TouchView sender, TouchCompletedEventArgs args)
        {
            this.vm.DeleteClubMember.Execute(null);
        }

        private void OnQuitClub(TouchView sender, TouchCompletedEventArgs args)
        {
            this.vm.QuitClub.Execute(null);
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// The back button never closes this popup. It opens CloseApplicationPopup on the main
        /// thread instead, and returning true blocks the default back handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.PushAsync(new Garmerel.Views.CommanPages.CloseApplicationPopup(), true));
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                // The refresh message is sent for any DeleteMember popup that disappears, whether
                // the deletion succeeded or the user closed the popup.
                if (this.CallFrom == "DeleteMember")
                {
                    MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "RefreshMemberList");
                }
                // Clearing Content drops the page's visual tree once it leaves the screen.
                base.Content = null;
            }
            catch (Exception exception)
            {
                ModCommon.TraceLog("Error ClubConfirmPage-OnDisappearing " + exception.Message);
            }
        }
    }
}
