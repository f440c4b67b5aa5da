/*
 * Shows a popup for sending one amount to each of several club members and charging the club for
 * it. The constructor loads the club's ID, credit and member list into a ClubHomeViewModel, which
 * is also the XAML binding context. Tapping a member switches two opacity flags that mark them as
 * chosen and changes the chosen count. Leaving the amount box recomputes the total: the amount
 * times the count, plus a commission percentage. The send button recomputes that total, checks it
 * and passes the chosen IDs and nicknames to vm.SendOutbyOwner. While the page is shown it closes
 * itself when the app sends "UnloadPopupSend".
 */
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubOwner_SendOut
    {
        ClubHomeViewModel vm = new ClubHomeViewModel();
        /// <summary>
        /// True from the start of a send until it ends, so taps that arrive in between do nothing.
        /// </summary>
        bool IsClicked;
        public ClubOwner_SendOut(dynamic ObjClubModel, dynamic ListData)
        {
            vm.CurrentClubID = ObjClubModel.CurrentClubID;
            vm.ClubCredit = ObjClubModel.ClubCredit;
            // The chosen count starts at the number of list items, not at the number of items
            // flagged as chosen; taps then add or subtract one from this value.
            vm.OwnerSendOutCount = ListData.Count;
            vm.OwnerTotalSendOutAmount = 0;
            vm.OwnerSendOutAmount = "";
            vm.TotalCommissionAmt = 0;
            vm.DefaultComm = 0;
            vm.ClubAccess = ObjClubModel.ClubAccess;
            // The default commission is read from the shared ClubCommon.ClubAccess, not the
            // vm.ClubAccess value set just above; for any other role it stays 0.
            if (ClubCommon.ClubAccess == "OWNER" || ClubCommon.ClubAccess == "MANAGER")
            {
                vm.DefaultComm = ModCommon.ClubSendOutCommPer;
            }
            // The binding context is set before InitializeComponent, so the XAML bindings attach
            // to the vm that was just filled in.
            BindingContext = vm;
            InitializeComponent();
            SendOutMembersList.ItemsSource = ListData;
            // Agents see neither commission label.
            if (ClubCommon.ClubAccess == "AGENT")
            {
                lbl_DefaultComm.IsVisible = false;
                lbl_CommAmt.IsVisible = false;
            }
            txtSendOutAmount.Focused += txtSendOutAmount_Focused;
            txtSendOutAmount.Unfocused += txtSendOutAmount_Unfocused;
        }


        #region Override Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<App>((App)Xamarin.Forms.Application.Current, "UnloadPopupSend", (sender) =>
            {
                ClosePopup();
            });
        }
        #endregion

        #region Member Selection
        public void Handle_SendOutMembersList(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null) return;
                OnItemTap(e.Item);
                CalculateTotalSendOut();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOSO-Handle_SendOutMembersList " + ex.Message.ToString());

            }
        }
        public void OnItemTap(dynamic ObjMemberData)
        {
            try
            {
                // ImageOpacity2 == 1 marks a chosen member, and the send handler selects on this
                // flag. ImageOpacity2 is tested first; an item with neither flag at 1 is left as
                // it is, and the count does not change.
                if (ObjMemberData.ImageOpacity2 == 1)
                {
                    ObjMemberData.ImageOpacity2 = 0;
                    ObjMemberData.ImageOpacity1 = 1;
                    vm.OwnerSendOutCount = vm.OwnerSendOutCount - 1;
                }
                else if (ObjMemberData.ImageOpacity1 == 1)
                {
                    ObjMemberData.ImageOpacity1 = 0;
                    ObjMemberData.ImageOpacity2 = 1;
                    vm.OwnerSendOutCount = vm.OwnerSendOutCount + 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOSO-OnItemTap " + ex.Message.ToString());
            }
        }
        #endregion

        #region Events
        void txtSendOutAmount_Focused(object sender, EventArgs e)
        {
            // Focusing the box clears the amount. The total is only worked out again when the box
            // loses focus or Send is tapped.
            vm.OwnerSendOutAmount = "";
        }
        void txtSendOutAmount_Unfocused(object sender, EventArgs e)
        {
            CalculateTotalSendOut();
        }
        public void CalculateTotalSendOut()
        {
            try
            {
                // With no members chosen or no amount, the else branch shows the default
                // percentage label and sets the total to 0.
                if (vm.OwnerSendOutCount > 0 && vm.OwnerSendOutAmount != "")
                {
                    // Swaps the default-percentage label for the computed commission label.
                    lbl_DefaultComm.Opacity = 0;
                    lbl_CommAmt.Opacity = 1;
                    // Throws on text that does not parse as a number, for example a lone "."; the
                    // catch then resets the total to 0 and leaves the colour in place. Example: 10 per
                    // member, 3 members, 2% commission gives 30 + 0.6 = 30.6.
                    double SendOutAmt = Convert.ToDouble(vm.OwnerSendOutAmount);
                    double TotSendOut = SendOutAmt * vm.OwnerSendOutCount;
                    double Comm = TotSendOut * vm.DefaultComm / 100;
                    double TotAmt = TotSendOut + Comm;
                    vm.TotalCommissionAmt = Comm;
                    vm.OwnerTotalSendOutAmount = TotAmt;
                    // The comparison is strict, so a total equal to the club credit stays white.
                    if (TotAmt > vm.ClubCredit)
                    {
                        lbl_TotalSendOut.TextColor = Xamarin.Forms.Color.Red;
                    }
                    else
                    {
                        lbl_TotalSendOut.TextColor = Xamarin.Forms.Color.White;
                    }
                }
                else
                {
                    lbl_TotalSendOut.TextColor = Xamarin.Forms.Color.White;
                    lbl_DefaultComm.Opacity = 1;
                    lbl_CommAmt.Opacity = 0;
                    vm.OwnerTotalSendOutAmount = 0;
                }
            }
            catch (Exception ex)
            {
                vm.OwnerTotalSendOutAmount = 0;
                ModCommon.TraceLog("Error ClubOSO-CalculateTotalSendOut " + ex.Message.ToString());
            }
        }
        #endregion

        #region All Validation
        /// <summary>
        /// The checks run in this order, and the first one that fails shows its toast and returns
        /// false. A non-numeric amount already set the total to 0 in CalculateTotalSendOut, so it
        /// ends up at the zero-total check.
        /// </summary>
        public bool PageValid()
        {
            bool Success = true;
            try
            {
                if (vm.OwnerSendOutCount == 0)
                {
                    CustomToast.ShortMessage("Please select a member");
                    Success = false;
                    return Success;

                }
                else if (vm.OwnerSendOutAmount == "")
                {
                    CustomToast.ShortMessage("Please enter the amount");
                    Success = false;
                    return Success;
                }
                else if (vm.OwnerTotalSendOutAmount > vm.ClubCredit)
                {
                    CustomToast.ShortMessage("Insufficient club balance");
                    Success = false;
                    return Success;
                }
                else if (vm.OwnerTotalSendOutAmount == 0)
                {
                    CustomToast.ShortMessage("Total send out amount is zero");
                    Success = false;
                    return Success;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOSO-PageValid " + ex.Message.ToString());
            }
            return Success;
        }
        #endregion

        #region OnSendOutClick
        async void OnSendOutClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // IsClicked blocks a second submit while one is running; it is reset when the send
                // has finished, so a failed send can be tried again.
                if (IsClicked) return;
                IsClicked = true;
                // Recomputes before validating, so an amount typed without leaving the box is
                // still counted.
                CalculateTotalSendOut();
                if (PageValid())
                {
                    // The cast expects every list item to be a ClubMemberListDetails; if one is
                    // not, the catch clears IsClicked and logs the error.
                    IEnumerable<ClubMemberListDetails> ObjMemberList = SendOutMembersList.ItemsSource.Cast<ClubMemberListDetails>();
                    // Both lists filter the same sequence in the same order, so PlayerIdList[i]
                    // and NickNameList[i] refer to the same member.
                    List<long> PlayerIdList = ObjMemberList.Where((x => x.ImageOpacity2 == 1)).Select(x => x.UserId).ToList();
                    List<string> NickNameList = ObjMemberList.Where((x => x.ImageOpacity2 == 1)).Select(x => x.NickName).ToList();
                    await vm.SendOutbyOwner(PlayerIdList, NickNameList);
                    IsClicked = false;
                }
                else
                {
                    IsClicked = false;
                }

            }
            catch (Exception ex)
            {

                IsClicked = false;
                ModCommon.TraceLog("Error ClubOSO-OnSendOutClick " + ex.Message.ToString());
            }
        }
        #endregion

        #region All Events
        public void ClosePopup()
        {
            PopupNavigation.PopAsync();
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }
        /// <summary>
        /// The back button opens the close-application popup and does not close this one; returning
        /// true tells the platform the press was handled.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.PushAsync(new CloseApplicationPopup()));
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the subscription in OnAppearing, so every appearance adds exactly one
            // handler.
            MessagingCenter.Unsubscribe<App>((App)Xamarin.Forms.Application.Current, "UnloadPopupSend");
            this.Content = null;
        }
        #endregion
    }
}
