/*
 * Shows a club's emails and email history in a popup with two tabs, filling both lists from one
 * ClubHomeViewModel that serves as the binding context. The constructor copies the club id and
 * access from the caller's object, loads both lists and opens the Email tab. Tab state is kept in
 * the opacity of the tab background images, which ShowEmptyFrame reads to choose which list
 * decides the empty placeholder. While the page is shown, an "OnClubEmailPageShow" message from
 * App reloads the lists, and tapping an item in either list opens ClubReadEmailPopup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.ViewModels.Club;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.Club
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubEmailPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        ClubHomeViewModel vm = new ClubHomeViewModel();

        public ClubEmailPage(object ObjClubModel)
        {
            // The argument is read through dynamic, so any object with CurrentClubID and
            // ClubAccess members is accepted; a missing member throws at run time, not at compile
            // time.
            vm.CurrentClubID = ((dynamic)ObjClubModel).CurrentClubID;
            vm.ClubAccess = ((dynamic)ObjClubModel).ClubAccess;
            // BindingContext is set before InitializeComponent so XAML bindings resolve against
            // this view model on load.
            BindingContext = vm;
            InitializeComponent();

            // Needs the named controls created by InitializeComponent. Being async void, it is not
            // awaited, so SetTab runs before the data arrives.
            BindDataToListView();
            SetTab("Email");
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is removed in OnDisappearing, so the reload message only reaches
            // this page while it is shown.
            Xamarin.Forms.MessagingCenter.Subscribe<App>(App.Current, "OnClubEmailPageShow", (sender) =>
            {
                BindDataToListView();
            });
        }
        public async void BindDataToListView()
        {
            try
            {
                // Both lists must be loaded before they are assigned; the empty check runs again
                // here because the one made by SetTab in the constructor may have seen no data
                // yet.
                await vm.ShowEmailAndHistoryListDetails();
                ListEmailTab.ItemsSource = vm.EmailList;
                ListHistoryTab.ItemsSource = vm.HistoryList;
                ShowEmptyFrame();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-BindDataToListView " + ex.Message.ToString());
            }
        }
        private void OnEmailTab(object sender, EventArgs args)
        {
            SetTab("Email");
        }
        private void OnHistoryTab(object sender, EventArgs args)
        {
            SetTab("History");
        }
        /// <summary>
        /// Any header other than "Email" or "History" leaves the tabs as they are but still
        /// refreshes the empty placeholder.
        /// </summary>
        public void SetTab(string Header)
        {
            try
            {
                if (Header == "Email")
                {
                    ImgEmailTabBG.Opacity = 1;
                    ImgHistoryTabBG.Opacity = 0;
                    FrmEmailList.IsVisible = true;
                    FrmHistoryList.IsVisible = false;
                }
                else if (Header == "History")
                {
                    ImgHistoryTabBG.Opacity = 1;
                    ImgEmailTabBG.Opacity = 0;
                    FrmHistoryList.IsVisible = true;
                    FrmEmailList.IsVisible = false;
                }

                ShowEmptyFrame();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-SetTab " + ex.Message.ToString());
            }
        }
        public void ShowEmptyFrame()
        {
            try
            {
                // An opacity of 1 is how SetTab marks the Email tab as active. With a null list
                // the placeholder keeps its current visibility; a count of 0 shows it.
                if (ImgEmailTabBG.Opacity == 1)
                {
                    if (vm.EmailList != null)
                    {
                        if (vm.EmailList.Count > 0)
                        {
                            FrmEmpty.IsVisible = false;
                        }
                        else
                        {
                            FrmEmpty.IsVisible = true;
                        }
                    }
                }
                else if (FrmHistoryList.Opacity == 1)
                {
                    if (vm.HistoryList != null)
                    {
                        if (vm.HistoryList.Count > 0)
                        {
                            FrmEmpty.IsVisible = false;
                        }
                        else
                        {
                            FrmEmpty.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-ShowEmptyFrame " + ex.Message.ToString());
            }
        }
        public async void Handle_ItemTappedEmail(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null) return;
                // The popup gets the tapped item together with this page's view model, so both
                // work on the same data.
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new ClubReadEmailPopup(e.Item, vm));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-Handle_ItemTappedEmail " + ex.Message.ToString());
            }
        }
        public async void Handle_ItemTappedHistory(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null) return;
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new ClubReadEmailPopup(e.Item, vm));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-Handle_ItemTappedHistory " + ex.Message.ToString());
            }
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubEmail-Handle_ItemTappedHistory " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returning true consumes the back press; instead of closing this popup, the
        /// close-application popup is pushed on the main thread.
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
            // Unsubscribing before Content is cleared keeps a late message from rebinding lists on
            // a page whose content has been removed.
            Xamarin.Forms.MessagingCenter.Unsubscribe<App>(App.Current, "OnClubEmailPageShow");
            Content = null;
        }
    }
}
