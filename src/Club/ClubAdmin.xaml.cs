/*
 * Shows the club admin menu, filling a view model from static club state and choosing the menu
 * list by the user's club role. On appearing, owners get the admin list plus a message
 * subscription that reloads it, managers get the manager list, and every role loads the admin page
 * details. Tapping a menu item routes on its ID to a popup, and several of those popups receive
 * this page's view model. On disappearing, the subscription is removed and the page content is
 * cleared.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Device = Xamarin.Forms.Device;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubAdmin
    {
        /// <summary>
        /// One view model instance serves as the binding context and is also passed to the chips,
        /// disband and confirm popups.
        /// </summary>
        ClubHomeViewModel vm = new ClubHomeViewModel();

        #region Page Load
        public ClubAdmin()
        {
            // The values are copied before BindingContext is set and before InitializeComponent,
            // so the first bindings already see them.
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ClubCredit = ClubCommon.ClubCredit;
            vm.ClubAccess = ClubCommon.ClubAccess;
            vm.ClubMemberListCount = ClubCommon.ClubTotalMemberCount;
            BindingContext = vm;
            InitializeComponent();
        }
        #endregion

        #region OnAppearing - OnDisappearing
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any access value other than OWNER or MANAGER binds no menu list, though the page
            // details below still load.
            if (ClubCommon.ClubAccess == "OWNER")
            {
                BindDataToAdminListView();
                // This pairs with the Unsubscribe in OnDisappearing, which stops any further
                // reloads after the page goes away.
                MessagingCenter.Subscribe<App>(Application.Current, "RefreshClubAdminList", (sender) =>
                {
                    BindDataToAdminListView();
                });
            }
            else if (ClubCommon.ClubAccess == "MANAGER")
            {
                BindDataToManagerListView();
            }
            BindDataToAdmin();
        }
        #endregion OnAppearing - OnDisappearing

        #region Methods
        /// <summary>
        /// This is async void and is not awaited by OnAppearing, so the list is assigned after the
        /// view model call completes, and failures are only logged.
        /// </summary>
        public async void BindDataToAdminListView()
        {
            try
            {
                await vm.ShowAdminList();
                ClubAdminMenu.ItemsSource = vm.AdminMenuList;
            }
            catch (Exception CatchEx)
            {
                ModCommon.TraceLog("Error Club-BindDataToAdminListView " + CatchEx.Message);
            }
        }

        public async void BindDataToManagerListView()
        {
            try
            {
                await vm.ShowManagerList();
                ClubAdminMenu.ItemsSource = vm.AdminMenuList;
            }
            catch (Exception CatchEx)
            {
                ModCommon.TraceLog("Error Club-BindDataToManagerListView " + CatchEx.Message);
            }
        }

        public async void BindDataToAdmin()
        {
            try
            {
                // The "ADMIN" argument selects which details the view model loads.
                await vm.ShowClubAdminPageDetails("ADMIN");
            }
            catch (Exception CatchEx)
            {
                ModCommon.TraceLog("Error Club-BindDataToAdmin " + CatchEx.Message);
            }
        }
        #endregion Methods


        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;
                OnTableTap(e.Item);
            }
            catch (Exception CatchEx)
            {
                ModCommon.TraceLog("Error Club-Handle_ItemTapped " + CatchEx.Message);
            }
        }

        /// <summary>
        /// ObjTable is dynamic, so ID is resolved at run time. An item without an ID throws here
        /// and is logged, and an ID matching no branch does nothing.
        /// </summary>
        public async void OnTableTap(dynamic ObjTable)
        {
            try
            {
                if (ObjTable.ID == "CHIPS")
                {
                    // The chips popup opens only at or above the limit. For example, with a limit
                    // of 20, a club of 19 members gets the toast instead.
                    if (ClubCommon.ClubTotalMemberCount >= Garmerel.UtilityClasses.ModCommon.ClubAddChipsMaxPlayerLimit)
                        await PopupNavigation.PushAsync(new ClubChips(vm), true);
                    else
                        CustomToast.LongMessage("Cannot exchange with less than " + Garmerel.UtilityClasses.ModCommon.ClubAddChipsMaxPlayerLimit.ToString() + " members");
                }

                else if (ObjTable.ID == "NOTIFICATIONS")
                    await PopupNavigation.PushAsync(new ClubNotificationPagePopup(), true);

                else if (ObjTable.ID == "CLUBRATING")
                    await PopupNavigation.PushAsync(new ClubRating(), true);

                else if (ObjTable.ID == "JACKPOT")
                    await PopupNavigation.PushAsync(new ClubJackpotPopup(), true);

                else if (ObjTable.ID == "DISBANDCLUB")
                    await PopupNavigation.PushAsync(new DisbandClubPopup(vm), true);

                else if (ObjTable.ID == "QUITCLUBMANAGER")
                    await PopupNavigation.PushAsync(new ConfirmPagePopup(vm, "QUITCLUBMANAGER"), true);

                else if (ObjTable.ID == "UNIONDATA")
                    await PopupNavigation.PushAsync(new Garmerel.Views.Union.MyClubUnionData(Garmerel.UtilityClasses.UnionCommon.MainClubID, Garmerel.UtilityClasses.UnionCommon.UnionName), true);

                else if (ObjTable.ID == "EXITUNION")
                    await PopupNavigation.PushAsync(new Garmerel.Views.Union.QuitUnion(Garmerel.UtilityClasses.ClubCommon.CurrentClubID, Garmerel.UtilityClasses.UnionCommon.CurrentUnionID, Garmerel.UtilityClasses.UnionCommon.UnionName), true);
            }
            catch (Exception CatchEx)
            {
                ModCommon.TraceLog("Error Club-OnTableTap " + CatchEx.Message);
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync();
        }

        /// <summary>
        /// Returning true consumes the back press, and a close-application prompt is pushed on the
        /// main thread instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup(), true);
            });
            return true;

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<App>(Application.Current, "RefreshClubAdminList");
            // Content is cleared after the base call, so the page shows nothing if it appears
            // again.
            Content = null;
        }
    }
}
