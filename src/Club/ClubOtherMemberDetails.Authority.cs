/*
 * Runs the authority section of a club member details popup. A grant-authority toggle and manager
 * and agent images use Opacity values of 0 or 1 as their on/off state, and the code reads those
 * values back to decide what to do. Choosing Agent sets the role at once through
 * vm.OnSetManagerOrAdminOrDelete("AGENT"). Choosing Manager first opens a confirmation popup and
 * only marks the role when an "OnConfirmManagerRole" message arrives. The page subscribes to that
 * message when it appears and unsubscribes when it disappears. SetGrantAuthorityOnLoad copies the
 * view model's IsManager and IsAgent flags into the controls.
 */
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubOtherMemberDetails : Rg.Plugins.Popup.Pages.PopupPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is added each time the page appears and removed in OnDisappearing,
            // so showing the page again does not stack handlers.
            MessagingCenter.Subscribe<App>(Application.Current, "OnConfirmManagerRole", (sender) =>
            {
                OnConfirmManager();
            });
        }

        //On ON/Off authority click
        private void OnBtnGrantAuthority()
        {
            try
            {
                // The button opacities hold the toggle state. Turning the toggle on selects Agent
                // by default, and turning it off clears both roles. If neither button is at
                // opacity 1, nothing happens.
                if (BtnGrantAuthorityOff.Opacity == 1)
                {
                    BtnGrantAuthorityOff.Opacity = 0;
                    BtnGrantAuthorityOn.Opacity = 1;
                    this.SelectPlayerType("Agent");
                }
                else if (BtnGrantAuthorityOn.Opacity == 1)
                {
                    BtnGrantAuthorityOn.Opacity = 0;
                    BtnGrantAuthorityOff.Opacity = 1;
                    this.RemoveGrantAuthority();
                }
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-OnBtnGrantAuthority " + excep.Message.ToString());
            }
        }

        private void OnConfirmManager()
        {
            // Reached only through the confirmation message. The Manager branch of
            // SelectPlayerType changes only the images and makes no view model call.
            SelectPlayerType("Manager");
        }

        //On Removed Agent or Manager
        public async void RemoveGrantAuthority()
        {
            try
            {
                ImgManagerNo.Opacity = 1;
                ImgManagerYes.Opacity = 0;
                ImgAgentNo.Opacity = 1;
                ImgAgentYes.Opacity = 0;
                ImgAgentChart.IsVisible = false;
                // This await is inside the try, so a failure from the view model call is logged
                // rather than escaping this async void method.
                await vm.OnSetManagerOrAdminOrDelete("NONE");
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-RemoveGrantAuthority " + excep.Message.ToString());
            }
        }

        //On Image Manager clicked
        private void OnImageManager(object sender, EventArgs args)
        {
            try
            {
                // Both values must be positive to go on. For example, a rating of 2 with a manager
                // count of 0 still shows the upgrade message.
                if (ClubCommon.ClubRatings > 0)
                {
                    if (ClubCommon.ClubRatingManagerCount > 0)
                    {
                        // PushAsync is not awaited here; the confirmation's answer comes back
                        // later through the "OnConfirmManagerRole" message.
                        PopupNavigation.PushAsync(new ConfirmPagePopup(vm, "ConfirmManager"), true);
                    }
                    else
                    {
                        CustomToast.LongMessage("Please upgrade your club for more managers");
                    }
                }
                else
                {
                    CustomToast.LongMessage("Please upgrade your club for more managers");
                }
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-OnImageManager " + excep.Message.ToString());
            }
        }

        //On Image Agent clicked
        private void OnImageAgent(object sender, EventArgs args)
        {
            try
            {
                // The agent role is set before the agent details popup opens.
                SelectPlayerType("Agent");
                PopupNavigation.PushAsync(new ClubAgentDetails(vm), true);
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-OnImageAgent " + excep.Message.ToString());
            }
        }

        //Selected Player
        public async void SelectPlayerType(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "Manager")
                {
                    this.ManagerActive();
                }
                else if (StrBtnName == "Agent")
                {
                    // Because of this guard, tapping Agent when it is already active does not send
                    // "AGENT" again, for example after the toggle has just turned on with Agent as
                    // the default.
                    if (ImgAgentYes.Opacity != 1)
                    {
                        this.AgentActive();
                        await vm.OnSetManagerOrAdminOrDelete("AGENT");
                    }
                }
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-SelectPlayerType " + excep.Message.ToString());
            }
        }

        //Set Image Manager
        public void ManagerActive()
        {
            // ManagerActive and AgentActive each set the opposite role's images to "no", so only
            // one role shows as active. The agent chart is visible only under Agent.
            ImgManagerNo.Opacity = 0;
            ImgManagerYes.Opacity = 1;
            ImgAgentYes.Opacity = 0;
            ImgAgentNo.Opacity = 1;
            ImgAgentChart.IsVisible = false;
        }

        //Set Image Agent
        public void AgentActive()
        {
            ImgAgentNo.Opacity = 0;
            ImgAgentYes.Opacity = 1;
            ImgManagerYes.Opacity = 0;
            ImgManagerNo.Opacity = 1;
            ImgAgentChart.IsVisible = true;
        }

        //Set Player Type
        public void SetGrantAuthorityOnLoad()
        {
            try
            {
                // Manager is checked first, so when both flags are true the page shows Manager.
                if (vm.IsManager)
                {
                    BtnGrantAuthorityOff.Opacity = 0;
                    BtnGrantAuthorityOn.Opacity = 1;
                    this.ManagerActive();
                    vm.IsAuthorityEnable = true;
                }
                else if (vm.IsAgent)
                {
                    BtnGrantAuthorityOff.Opacity = 0;
                    BtnGrantAuthorityOn.Opacity = 1;
                    this.AgentActive();
                    vm.IsAuthorityEnable = true;
                }
                else
                {
                    // When neither flag is set, the controls keep their current opacities and only
                    // the view model flag changes.
                    vm.IsAuthorityEnable = false;
                }
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-SetGrantAuthorityOnLoad " + excep.Message.ToString());
            }
        }

        //On DeleteMember clicked
        private void OnDeleteMember(object sender, EventArgs args)
        {
            try
            {
                PopupNavigation.PushAsync(new ConfirmPagePopup(vm, "DeleteMember"), true);
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-OnDeleteMember " + excep.Message.ToString());
            }
        }

        //On Bt AgentChart Details Clicked
        public async void OnAgentChartDetails(object sender, EventArgs args)
        {
            try
            {
                // The chart data is fetched before the chart popup opens, so that popup is built
                // after the data has loaded.
                await vm.GetAgentChartDetails();
                await PopupNavigation.PushAsync(new ClubAgentChartDetails(vm), true);
            }
            catch (Exception excep)
            {
                ModCommon.TraceLog("Error ClubOMemDet-OnAgentChartDetails " + excep.Message.ToString());
            }
        }

        //Close Popup
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        //OnBackbutton
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press; a close-application popup is shown on the
            // main thread instead of leaving the page.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new Garmerel.Views.CommanPages.CloseApplicationPopup(), true);
            });
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<App>(Application.Current, "OnConfirmManagerRole");
            // Clearing Content after the unsubscribe detaches this page's controls once it has
            // disappeared.
            base.Content = null;
        }
    }
}
