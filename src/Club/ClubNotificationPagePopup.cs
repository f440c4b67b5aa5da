// The admin's notice to all members: the last saved notice is shown for editing, and sending goes
// through ConfirmPagePopup("Notifications") as ClubHomeViewModel.SendNotificationsConfirmPage asks.
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Club
{
    public class ClubNotificationPagePopup : ClubPlainPopup
    {
        /// <summary>
        /// The popup makes its own view model, so the club id and access level are copied in from
        /// ClubCommon before it is used.
        /// </summary>
        ClubHomeViewModel vm = new ClubHomeViewModel();

        public ClubNotificationPagePopup() : base("Notifications")
        {
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ClubAccess = ClubCommon.ClubAccess;
            // Both callbacks are set before the binding and the Send button exist, so they are in
            // place whenever the send command runs.
            vm.OpenConfirmPage = () => PopupNavigation.PushAsync(new ConfirmPagePopup(vm, "Notifications"));
            vm.CompulsaryFields = () => CustomToast.ShortMessage("Please enter all fields");
            BindingContext = vm;
            // AddEntry takes name, placeholder and path, so the placeholder and the binding path
            // both happen to be "Title" here; the binding is two-way.
            AddEntry("TxtTitle", "Title", "Title");
            AddEntry("TxtContent", "Content", "Content");
            AddButton("BtnSend", "Send", () => vm.SendNotificationsConfirmPage.Execute(null));
            AddClose();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The fetch runs on every appearance, not only the first one, and it starts after
            // base.OnAppearing.
            await vm.GetLastSavedNotification();
        }
    }
}
