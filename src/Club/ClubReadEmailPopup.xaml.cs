/*
 * Shows a club email in a popup, copying its fields from two dynamic objects into a
 * ClubHomeViewModel that serves as the binding context. An unread email is marked read at
 * construction, and the delete button sends a delete request through the same view model method.
 * When the view model raises EmailReadUpdateSuccessfully, the popup shows a toast and closes
 * itself. On disappearing it messages "OnClubEmailPageShow" and drops its content.
 */
using System;
using TouchEffect.EventArgs;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.CommanPages;
using Garmerel.ViewModels.Club;
using Garmerel.Views.ActionButton;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubReadEmailPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        ClubHomeViewModel vm = new ClubHomeViewModel();

        /// <summary>
        /// Both arguments are dynamic, so their members are resolved at runtime; a missing member
        /// throws during construction.
        /// </summary>
        public ClubReadEmailPopup(dynamic ObjEmailRead, dynamic ObjClubModel)
        {
            vm.CurrentClubID = ObjClubModel.CurrentClubID;
            vm.EmailId = ObjEmailRead.EmailId;
            vm.MsgFrom = ObjEmailRead.MsgFrom;
            vm.Subject = ObjEmailRead.Subject;
            vm.Message = ObjEmailRead.Message;
            vm.MessageDate = ObjEmailRead.MessageDate;
            vm.IsReadEmail = ObjEmailRead.IsReadEmail;
            vm.ClubAccess = ObjClubModel.ClubAccess;
            BindingContext = vm;

            // Subscribed before the unread update starts, so the handler is in place when that
            // request raises the event.
            vm.EmailReadUpdateSuccessfully += () =>
            {
                OnEmailReadUpdateSuccessfully();
            };


            InitializeComponent();

            if(!vm.IsReadEmail)
            {
                // Fire-and-forget: the constructor returns before the request finishes, and
                // failures are only traced.
                UpdateEmailStatusAsRead();
            }
        }

        public async void UpdateEmailStatusAsRead()
        {
            try
            {
                await vm.OnEmailUpdateOrDelete("UPDATE");
            }
            catch (Exception ObjErr)
            {
                ModCommon.TraceLog("Error ClubReadEmail-UpdateEmailStatusAsRead " + ObjErr.Message.ToString());
            }
        }


        private async void OnEmailReadUpdateSuccessfully()
        {
            CustomToast.ShortMessage("Email Deleted Successfully");
            await PopupNavigation.PopAsync(true);
        }


        private async void OnBtnDelete(TouchEffect.TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                await vm.OnEmailUpdateOrDelete("DELETE");
            }
            catch (Exception ObjErr)
            {
                ModCommon.TraceLog("Error ClubReadEmail-OnBtnDelete " + ObjErr.Message.ToString());
            }
        }


        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });
            // Returning true cancels the default back navigation; a close-application popup is
            // pushed on top instead.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Send(App.Current as App, "OnClubEmailPageShow");
            this.Content = null;
        }

    }
}
