/*
 * Code-behind for a popup page listing club members and join requests, bound to a
 * ClubMemberListViewModel that receives this page's navigation and the page itself. Accept and
 * reject buttons check the connection, then pass the selected request to the view model's
 * commands, and show an alert popup when they can't.
 */
using Garmerel.NativeControls;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Garmerel.UtilityClasses;
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubMemberList : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ClubMemberList()
        {
            InitializeComponent();
            // The view model must be set before the next lines, which read its colHeight to fix
            // the list's height.
            this.BindingContext = new ClubMemberListViewModel(Navigation, this);
            ListView objListViewHeight = listclubmemberlist as ListView;
            objListViewHeight.HeightRequest = ((ClubMemberListViewModel)this.BindingContext).colHeight;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back button, so it never closes this popup.
            return true;
        }


        // Accept friend request
        void OnBtnAcceptRequest(System.Object sender, EventArgs e)
        {
            // Connectivity is checked before the selection here, so with no connection the alert
            // shows even when nothing is selected.
            if (SingletonClass.Instance.checkInternetConnection())
            {
                if (FrdProfileReqListSelectedItem != null)
                    ((ClubMemberListViewModel)(this.BindingContext)).OnAcceptClubMemberRequest.Execute(FrdProfileReqListSelectedItem);
            }
            else
            { CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Please check your Internet connection");
                Navigation.PushPopupAsync(objCustomAlert);
            }
            
        }

        // Reject friend request
        void OnBtnRejectRequest(System.Object sender, EventArgs e)
        {
            // With nothing selected, the tap does nothing.
            if (this.FrdProfileReqListSelectedItem != null)
            {
                var setList = this.FrdProfileReqListSelectedItem as ClubAcceptFriendRequest;
                if (SingletonClass.Instance.checkInternetConnection())
                {
                    // Only a login_required of exactly "0" sends the reject command; any other
                    // value, including null, shows an alert naming the request's user instead.
                    if (setList.login_required == "0")
                        ((ClubMemberListViewModel)(this.BindingContext)).OnRejectClubMemberRequest.Execute(FrdProfileReqListSelectedItem);
                    else
                    {
                        CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Player you are trying to remove from your club is not part of your club or has already sent a request to join your club. Please login as " + setList.UserName + " to resolve this");
                        Navigation.PushPopupAsync(objCustomAlert);
                    }

                }
                else
                {
                    CustomAlertPage objCustomAlert = new CustomAlertPage("Alert", "Please check your Internet connection");
                    Navigation.PushPopupAsync(objCustomAlert);
                }
                
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stops and hides the view model's loader, if it has one, so it isn't left running
            // after the page goes away.
            if (((ClubMemberListViewModel)(this.BindingContext)).PageLoaderIndicator != null)
            {
                ((ClubMemberListViewModel)(this.BindingContext)).PageLoaderIndicator.IsRunning = false;
                ((ClubMemberListViewModel)(this.BindingContext)).PageLoaderIndicator.IsVisible = false;
            }
        }
    }
}
