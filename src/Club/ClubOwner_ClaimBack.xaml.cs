/*
 * A popup where a club owner picks members and claims back an amount from them. Tapping a row
 * toggles its selection through two opacity values on the item, and the view model keeps count of
 * selected rows. CheckClaimBack sets the allowed maximum to the lowest credit among selected
 * members and turns the limit label red when the typed amount is larger. PageValid then gates the
 * claim, and OnClaimBackClick sends the selected ids and names to ClaimBackbyOwner. While shown,
 * the page also closes itself on an "UnloadPopupClaim" message.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubOwner_ClaimBack : PopupPage
    {
        ClubHomeViewModel vm = new ClubHomeViewModel();
        IEnumerable<ClubMemberListDetails> MemberData;
        bool IsClicked = false;
        public ClubOwner_ClaimBack(dynamic ObjClubModel, dynamic ListData)
        {
            vm.CurrentClubID = ObjClubModel.CurrentClubID;
            vm.ClubCredit = ObjClubModel.ClubCredit;
            // The selected count starts at the number of rows passed in, and OnItemTap then moves
            // it by one per toggle.
            vm.OwnerClaimBackCount = ListData.Count;
            vm.OwnerClaimBackAmount = "";
            vm.MaxClaimBack = ObjClubModel.MaxClaimBack;
            vm.ClubAccess = ObjClubModel.ClubAccess;
            // Binding is set before InitializeComponent so the XAML bindings resolve against this
            // view model as the controls are created.
            BindingContext = vm;
            InitializeComponent();
            ClaimBackMembersList.ItemsSource = ListData;
            // Cast is lazy over the same item objects, so each later query reads their current
            // opacity values rather than a snapshot.
            MemberData = ClaimBackMembersList.ItemsSource.Cast<ClubMemberListDetails>();
            txtClaimBackAmount.Focused += TxtClaimBackAmount_Focused;
            txtClaimBackAmount.Unfocused += TxtClaimBackAmount_Unfocused;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is paired with the unsubscribe in OnDisappearing, so the handler is
            // active only while the popup is on screen.
            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current as App, "UnloadPopupClaim", (sender) =>
            {
                ClosePopup();
            });
        }
        #region Member List

        public void Handle_ClaimBackMembersList(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                {
                    return;
                }
                OnItemTap(e.Item);
                // The maximum depends on which members are selected, so it is recomputed after
                // every toggle.
                CheckClaimBack(); ;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOCB-Handle_ClaimBackMembersList " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// ImageOpacity2 == 1 marks a selected row, the same test the other methods filter on; if
        /// neither opacity is 1, nothing changes.
        /// </summary>
        public void OnItemTap(dynamic ObjMemberData)
        {
            try
            {
                if (ObjMemberData.ImageOpacity2 == 1)
                {
                    ObjMemberData.ImageOpacity2 = 0;
                    ObjMemberData.ImageOpacity1 = 1;
                    vm.OwnerClaimBackCount = vm.OwnerClaimBackCount - 1;
                }
                else if (ObjMemberData.ImageOpacity1 == 1)
                {
                    ObjMemberData.ImageOpacity1 = 0;
                    ObjMemberData.ImageOpacity2 = 1;
                    vm.OwnerClaimBackCount = vm.OwnerClaimBackCount + 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOCB-OnItemTap " + ex.Message.ToString());
            }
        }
        #endregion
        #region Check
        /// <summary>
        /// Clearing on focus means the user types a fresh amount, and leaving the field checks it
        /// against the limit.
        /// </summary>
        private void TxtClaimBackAmount_Focused(object sender, EventArgs e)
        {
            vm.OwnerClaimBackAmount = "";
        }

        private void TxtClaimBackAmount_Unfocused(object sender, EventArgs e)
        {
            CheckClaimBack();
        }
        public void CheckClaimBack()
        {
            try
            {
                if (vm.OwnerClaimBackCount > 0)
                {
                    // Sorting ascending puts the smallest credit first, so the amount must be
                    // coverable by every selected member. Example: credits 50, 20 and 80 give a
                    // maximum of 20, and entering 30 turns the label red.
                    List<double> filteredValues = MemberData.Where(x => x.ImageOpacity2 == 1).OrderBy(x => x.PlayerClubCredit).Select(x => x.PlayerClubCredit).ToList();
                    vm.MaxClaimBack = filteredValues[0];
                    if (vm.OwnerClaimBackAmount != "")
                    {
                        double ObjInsertClaimBack = Convert.ToDouble(vm.OwnerClaimBackAmount);
                        lblMaxClaimBack.TextColor = ObjInsertClaimBack > vm.MaxClaimBack ? Color.Red : Color.White;
                    }
                    else
                    {
                        lblMaxClaimBack.TextColor = Color.White;
                    }
                }
                else
                {
                    // With nothing selected there is no member to claim from, so the limit drops
                    // to zero.
                    vm.MaxClaimBack = 0;
                    lblMaxClaimBack.TextColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOCB-CheckClaimBack " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Checks run in order and only the first failure shows a toast; a non-numeric amount
        /// throws inside the comparison and returns false with no toast.
        /// </summary>
        public bool PageValid()
        {
            bool result = true;
            try
            {
                if (vm.OwnerClaimBackCount == 0)
                {
                    CustomToast.ShortMessage("Please select a member");
                    result = false;
                }
                else if (vm.OwnerClaimBackAmount == "")
                {
                    CustomToast.ShortMessage("Please enter the amount");
                    result = false;
                }
                else if (Convert.ToDouble(vm.OwnerClaimBackAmount) > vm.MaxClaimBack)
                {
                    CustomToast.ShortMessage("Insufficient member balance");
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubOCB-PageValid " + ex.Message.ToString());
                result = false;
            }
            return result;
        }
        #endregion
        #region OnClick
        async void OnClaimBackClick(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                // Stops a double tap from sending the claim twice; the flag is cleared when the claim
                // has finished, so a failed claim can be tried again.
                if (IsClicked)
                {
                    return;
                }
                IsClicked = true;
                // Refreshes MaxClaimBack first so PageValid compares against the current selection
                // and amount.
                CheckClaimBack();
                if (PageValid())
                {
                    // Ids and names come from the same filter over the same sequence, so entry i
                    // of each list refers to the same member.
                    List<Int64> MembersIdList = MemberData.Where(x => x.ImageOpacity2 == 1).Select(x => x.UserId).ToList();
                    List<string> MembersNameList = MemberData.Where(x => x.ImageOpacity2 == 1).Select(x => x.NickName).ToList();
                    await vm.ClaimBackbyOwner(MembersIdList, MembersNameList);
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
                ModCommon.TraceLog("Error ClubOCB-OnClaimBackClick " + ex.Message.ToString());
            }
        }
        #endregion
        public void ClosePopup()
        {
            // Removes the popup on top of the popup stack; the task is not awaited.
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }
        /// <summary>
        /// Back opens the close-application popup instead of leaving this one, and returning true
        /// stops the default back handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup());
            });
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<App>(Xamarin.Forms.Application.Current as App, "UnloadPopupClaim");
            // Clearing Content detaches the page's view tree once it has left the screen.
            Content = null;
        }
    }
}
