/*
 * Shows a popup with a club's last saved notification, using a ClubHomeViewModel as its binding
 * context; touching the notification marks it seen, and the popup closes from the close button or
 * once the view model reports a successful send.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubMemberNotification : PopupPage {
        Garmerel.ViewModels.Club.ClubHomeViewModel vm = new ViewModels.Club.ClubHomeViewModel();
        public ClubMemberNotification() {
            // The club ID is set before binding so that the later load reads the current club.
            vm.CurrentClubID = UtilityClasses.ClubCommon.CurrentClubID;
            BindingContext = vm;
            InitializeComponent();
            vm.SendSuccessfully += () => { OnSendSuccessfull(); };
        }

        protected override void OnAppearing() {
            try
            {
                base.OnAppearing();
                // Reloads the notification each time the popup appears.
                BindDataToContrls();
            }
            catch (Exception ex) { UtilityClasses.ModCommon.TraceLog("Error ClubMemberNotification-OnAppearing " + ex.Message); }
        }

        void OnSeenNotification(TouchView sender, TouchCompletedEventArgs args)
        {
            vm.SeenNotification.Execute(null);
        }

        public async void BindDataToContrls()
        {
            await vm.GetLastSavedNotification();
        }


        void OnBtnClosePopup(object sender, EventArgs args) {
            PopupNavigation.PopAsync();
        }

        /// <summary>
        /// Runs from the SendSuccessfully handler wired in the constructor.
        /// </summary>
        async void OnSendSuccessfull() {
            await PopupNavigation.PopAsync();
        }
    }
}
