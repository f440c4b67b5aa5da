/*
 * A popup page that shows a union's admin menu and opens a further popup for the tapped entry. The
 * constructor copies club and union values from ClubCommon and UnionCommon into one view model,
 * which then serves as the binding context. On each appearance, the access string decides how the
 * menu list is filled. For owners, this also subscribes to a "GetUnionDetails" message that
 * rebuilds the list. OnDisappearing removes that subscription and clears the page content.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.CommanPages;
using Garmerel.Views.Union.SubUnion;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.ViewModels.Union;
using RoundedBoxView.Forms.Plugin.Abstractions;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnionAdmin : Rg.Plugins.Popup.Pages.PopupPage
    {

        #region Local Variable
        /// <summary>
        /// One view model per page instance; it feeds the XAML bindings and supplies the IDs and
        /// names passed to the popups opened from the menu.
        /// </summary>
        UnionHomeViewModel vm = new UnionHomeViewModel();
        #endregion Local Variable
        public UnionAdmin(int mainclubid)
        {
            // These static values are read once, when the page is constructed.
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ClubCredit = UnionCommon.UnionCredit;
            vm.ClubAccess = UnionCommon.UnionAccess;

            vm.ClubMemberListCount = UnionCommon.UnionTotalMemberCount;

            vm.ClubUnionID = mainclubid;

            // The binding context is set before InitializeComponent, so the XAML bindings resolve
            // against vm as soon as they are created.
            BindingContext = vm;
            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The access check is an exact, case-sensitive string match; any value other than
            // these two leaves the menu's ItemsSource unset.
            if (UnionCommon.UnionAccess == "OWNER")
            {
                BindDataToAdminListView();
                // This subscription is added on every appearance and removed in OnDisappearing, so
                // only one is active while the page is shown.
                MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "GetUnionDetails", (sender) =>
                {
                    BindDataToAdminListView();


                });
            }else if(UnionCommon.UnionAccess == "MANAGER")
            {
                BindDataToManagerListView();
            }
            BindDataToAdmin();

        }
        /// <summary>
        /// async void: callers cannot await this method, so errors are caught and logged here.
        /// </summary>
        public async void BindDataToAdminListView()
        {
            try
            {

                // ItemsSource is assigned only after ShowAdminList has completed.
                await vm.ShowAdminList();
                UnionAdminMenu.ItemsSource = vm.AdminMenuList;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-BindDataToAdminListView " + ex.Message.ToString());
            }
        }

        public async void BindDataToManagerListView()
        {
            try
            {

                // Uses whatever AdminMenuList currently holds, without calling ShowAdminList
                // first.
                UnionAdminMenu.ItemsSource = vm.AdminMenuList;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-BindDataToManagerListView " + ex.Message.ToString());
            }
        }

        public async void BindDataToAdmin()
        {
        }
        #region Item Tap Event
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            try
            {
                // Taps that carry no item are ignored.
                if (e.Item == null)
                {
                    return;
                }
                OnTableTap(e.Item);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-Handle_ItemTapped " + ex.Message.ToString());
            }

        }
        public async void OnTableTap(dynamic ObjTable)
        {
            try
            {
                // ObjTable is dynamic, so ID is resolved at runtime; a missing ID member throws
                // and is logged by the catch below. IDs matching none of the three cases open
                // nothing.
                if (ObjTable.ID == "MEMBER")//Member
                {

                    await PopupNavigation.PushAsync(new UnionMemberList(vm.UnionID,vm.UnionName), true);
                    return;

                }
                if (ObjTable.ID == "UNIONDATA")
                {

                    await PopupNavigation.PushAsync(new UnionData(vm.UnionID, vm.UnionName), true);
                    return;

                }

                if (ObjTable.ID == "DISBANDUNION")//Disband Union
                {
                    // Disbanding passes the club's id (CurrentClubID), while the other two entries pass UnionID.
                    await PopupNavigation.PushAsync(new UnionDisbandPopup(vm.CurrentClubID, vm.UnionName), true);
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnTableTap " + ex.Message.ToString());
            }
        }
        #endregion Item Tap Event
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            // PopAsync is not awaited, so the handler returns before the close animation finishes.
            PopupNavigation.PopAsync(true);
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so this popup stays open; the
            // close-application popup is pushed on the main thread instead.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Without this call, the handler would keep this page alive and rebind it after it has
            // left the screen.
            MessagingCenter.Unsubscribe<App>(Xamarin.Forms.Application.Current, "GetUnionDetails");
            this.Content = null;


        }
    }
}
