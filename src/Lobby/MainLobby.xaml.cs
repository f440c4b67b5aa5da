/*
 * Builds the lobby as a tabbed page with five tabs, opens it on the home tab, and reacts to
 * app-wide MessagingCenter messages whose sender type is App. Each subscription calls a method
 * that switches tabs or, on the main thread, pushes or removes a popup: no internet, loading,
 * logout, app update, daily rewards or close-app. Flags and the popups' own IsPageOpen property
 * track which popups are showing, so repeated messages don't stack copies. Daily rewards wait five
 * seconds on a timer, then check the login day and claimed chips, then fetch the rewards list
 * through the view model before the popup opens.
 */
using System;
using System.Linq;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Garmerel.Views.CommanPages;
using Garmerel.Views.DailyRewards;
using Garmerel.Views.Home;
using Xamarin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Garmerel.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainLobby : TabbedPage
    {
        /// <summary>
        /// True while a daily-rewards timer is pending; set in DailyRewardsPopup and cleared by the
        /// timer callback just before ShowRewardsPage runs.
        /// </summary>
        bool IsFunctCall = false;
        bool IsNoInternetOpen = false;
        bool IsLoadingPageOpen = false;
        bool IsLogoutPopupOpen = false;
        /// <summary>
        /// One instance is kept and reused, so RemoveNoInternetConnection can find the same page
        /// object on the popup stack that ShowNoInternetConnection pushed.
        /// </summary>
        Views.CommanPages.NoInternetPopup ObjNoInternetPopup;
        /// <summary>
        /// Created on the first ShowLoadingPage call; until then RemoveLoadingPage returns without
        /// doing anything.
        /// </summary>
        Views.CommanPages.LoadingPagePopup ObjLoadingPagePopup;
        /// <summary>
        /// The same view model fetches the rewards list in ShowRewardsPage and is handed to the
        /// DailyRewards popup, so both work on one instance.
        /// </summary>
        ViewModels.DailyRewards.DailyRewardsViewModel vm = new ViewModels.DailyRewards.DailyRewardsViewModel();


        #region Ctor
        public MainLobby()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            this.BackgroundColor = Color.Black;
            // Tab order matters: SetShopPage selects Children[0] as the shop, and the constructor
            // selects Children[2] as home.
            this.Children.Add(new Views.Shop.ShopPage() { Icon = "shop", Title = "SHOP" });
            this.Children.Add(new Views.Notice.NoticePage() { Icon = "notice", Title = "NOTICE" });
            this.Children.Add(new Views.Home.HomePage() { Icon = "home", Title = "HOME" });
            this.Children.Add(new Views.Career.Career() { Icon = "career", Title = "CAREER" });
            this.Children.Add(new Views.Profile.ProfilePage() { Icon = "profile", Title = "PROFILE" });
            this.CurrentPage = this.Children[2];
            // Subscriptions are registered here, once per constructed lobby, before any message
            // can reach this page.
            AddMessages();
            ModCommon.SetDefaultValues();
            // Created up front so RemoveNoInternetConnection has an instance to look for even if
            // no show message has come yet.
            ObjNoInternetPopup = new Views.CommanPages.NoInternetPopup();


        }
        #endregion


        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        #region MessageCentralMethods
        public void AddMessages()
        {
            // Publishers must use the exact message string, App as sender type and the same
            // argument type, or the callback is never called.
            MessagingCenter.Subscribe<App>
                (Xamarin.Forms.Application.Current, "SetShopTabActive",
                (sender) =>
                {
                    SetShopPage();
                });
            MessagingCenter.Subscribe<App>
                (Xamarin.Forms.Application.Current, "LoadValuesAfterLogin",
                (sender) =>
                {
                    DailyRewardsPopup();
                });
            // The payload is a string array; OpenTournamentTable reads elements 1 and 2.
            MessagingCenter.Subscribe<App, string[]>
                (Xamarin.Forms.Application.Current, "OPENTOURNAMENTTABLE",
                (sender, args) =>
                {
                    OpenTournamentTable(args);
                });
            MessagingCenter.Subscribe<App>
            (Xamarin.Forms.Application.Current, "AddNoInternetConnection",
                (sender) =>
                {
                    ShowNoInternetConnection();
                });
            MessagingCenter.Subscribe<App>
            (Xamarin.Forms.Application.Current, "RemoveNoInternetConnection",
                (sender) =>
                {
                    RemoveNoInternetConnection();
                });
            MessagingCenter.Subscribe<App>
            (Xamarin.Forms.Application.Current, "AddLoadingPage",
                (sender) =>
                {
                    ShowLoadingPage();
                });
            MessagingCenter.Subscribe<App>
            (Xamarin.Forms.Application.Current, "RemoveLoadingPage",
                (sender) =>
                {
                    RemoveLoadingPage();
                });
            // The string argument is passed unchanged to the LogoutPopup constructor.
            MessagingCenter.Subscribe<App, string>
            (Xamarin.Forms.Application.Current, "ShowLogoutPage",
                (sender, CallFrom) =>
                {
                    ShowLogoutPopup(CallFrom);
                });
            MessagingCenter.Subscribe<App>
            (Xamarin.Forms.Application.Current, "UpdateAppVesion",
                (sender) =>
                {
                    UpdateAppVesion();
                });
            // The payload is cast to string and split on '-': for "Gold-Club7", part 0 "Gold" is
            // the title and part 1 "Club7" goes into the toast.
            MessagingCenter.Subscribe<App, object>
                (Xamarin.Forms.Application.Current, "RefreshHOMEVIP",
                (sender, VIPDataDetails) =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        string[] VIPDATA = ((string)VIPDataDetails).Split('-');
                        // An existing title is kept, and only an empty one is filled; the toast is
                        // shown in both cases.
                        if (App.objMainUserViewModel.VIPTitle == "")
                        {
                            App.objMainUserViewModel.VIPTitle = VIPDATA[0];
                        }
                        CustomToast.ShortMessage("VIP card from club - " + VIPDATA[1]);
                    });
                });
        }
        #endregion



        #region Tournament
        /// <summary>
        /// Shows a toast built from elements 2 and 1: for {"a","B","C"} the text is "Tournament
        /// Started C [B]". An array shorter than three throws inside the try and the exception is
        /// swallowed, so no toast shows.
        /// </summary>
        private void OpenTournamentTable(string[] touranamentDetails)
        {
            try
            {
                string TempStr = string.Format("Tournament Started {0} [{1}]", touranamentDetails[2], touranamentDetails[1]);
                Device.BeginInvokeOnMainThread(() =>
                {
                    CustomToast.LongMessage(TempStr);
                });

            }
            catch (Exception) { }
        }
        #endregion

        #region DailyRewards

        /// <summary>
        /// Does nothing while a new app version is available or while a timer is already pending;
        /// otherwise it schedules ShowRewardsPage five seconds later.
        /// </summary>
        public void DailyRewardsPopup()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                    if (!App.objMainUserViewModel.IsNewVersionAvailable && !IsFunctCall)
                    {
                        // The flag is set when the timer starts, so a second LoadValuesAfterLogin
                        // within the 5 seconds starts no second timer.
                        IsFunctCall = true;
                        // Declared first and assigned after, so the callback can capture the
                        // variable and dispose its own timer; a period of Infinite makes it fire
                        // only once.
                        System.Threading.Timer timerObj = null;
                        timerObj = new System.Threading.Timer((s) =>
                        {
                            // Clearing the flag first lets a later LoadValuesAfterLogin schedule a
                            // new timer; the callback runs off the UI thread, and ShowRewardsPage
                            // marshals itself.
                            IsFunctCall = false;
                            ShowRewardsPage();
                            timerObj.Dispose();
                        }, null, 5000, System.Threading.Timeout.Infinite);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-DailyRewards Update " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the rewards page.
        /// </summary>
        public void ShowRewardsPage()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {

                    // The version flag is checked again because it can change during the
                    // five-second wait.
                    if (!App.objMainUserViewModel.IsNewVersionAvailable)
                    {
                        if (IsCheckValidDailyRewards())
                        {
                            Models.DailyLoginRewards RewardsDetails = await vm.ShowDailyRewardsList();
                            // The popup is pushed only when a rewards list came back and the player
                            // is still logged in; null details or a null list show nothing.
                            if (RewardsDetails != null && RewardsDetails.ObjRewardsList != null && App.objMainUserViewModel.IsLoggedin)
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.DailyRewards.DailyRewards(RewardsDetails, vm), true);
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-ShowRewardsPage Update " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns true only when LoginDay is not 0 and the free chips are not yet taken. LoginDay
        /// 0 gives false; LoginDay 3 with chips taken gives false; LoginDay 3 without gives true.
        /// </summary>
        public bool IsCheckValidDailyRewards()
        {
            bool IsValid = true;
            if (App.objMainUserViewModel.LoginDay == 0)
            {
                IsValid = false;
            }
            //If logginDay is greater than 0  then it indicates that the user has logged into the portal in past days
            //If FreeChips taken is true then it indicates that the user has already claimed the rewards for today
            //So no need to show the popup repeatedly.
            else if (App.objMainUserViewModel.IsFreeChipsTaken)
            {
                IsValid = false;
            }
            return IsValid;
        }
        #endregion

        /// <summary>
        /// Returning true cancels the default back navigation; a close-application popup is pushed
        /// instead and decides what happens.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });
            return true;
        }

        /// <summary>
        /// When the topmost modal page is a GameLobby it is popped first, so the shop tab is not
        /// hidden behind it. The pop is not awaited, and the tab switch runs right away.
        /// </summary>
        public void SetShopPage()
        {
            try
            {
                // Count is checked first because Last() on an empty modal stack would throw.
                if (Navigation.ModalStack.Count > 0 && Navigation.ModalStack.Last().GetType() == typeof(GameLobby))
                {
                    Navigation.PopModalAsync();
                }

                // The page is assigned only when the current page differs, which avoids a needless
                // tab-change event.
                if (CurrentPage != this.Children[0])
                {
                    CurrentPage = this.Children[0];
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-SetShopPage " + ex.Message.ToString());
            }
        }

        public void ShowNoInternetConnection()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (ObjNoInternetPopup == null)
                    {
                        ObjNoInternetPopup = new NoInternetPopup();
                    }
                    if (!ObjNoInternetPopup.IsPageOpen)
                    {
                        // The flag is set before the awaited push, so a second message arriving
                        // during the push sees the page as open and does not push it again.
                        ObjNoInternetPopup.IsPageOpen = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(ObjNoInternetPopup, true);
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error MainLobby-ShowNoInternetConnection " + ex.Message.ToString());
                }
            });
        }

        /// <summary>
        /// Removes the popup only if it is on the popup stack, so a page already closed some other
        /// way is not removed a second time; with no instance it returns at once.
        /// </summary>
        public void RemoveNoInternetConnection()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    if (ObjNoInternetPopup == null)
                    {
                        return;
                    }
                    if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Contains(ObjNoInternetPopup))
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(ObjNoInternetPopup, true);
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error MainLobby-RemoveNoInternetConnection " + ex.Message.ToString());
                }
            });
        }

        /// <summary>
        /// Uses the same lazy-create and IsPageOpen guard as the no-internet popup, so repeated
        /// AddLoadingPage messages push at most one loading page while it is marked open.
        /// </summary>
        public void ShowLoadingPage()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (ObjLoadingPagePopup == null)
                    {
                        ObjLoadingPagePopup = new LoadingPagePopup();
                    }
                    if (!ObjLoadingPagePopup.IsPageOpen)
                    {
                        ObjLoadingPagePopup.IsPageOpen = true;
                        await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(ObjLoadingPagePopup, true);
                    }


                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-ShowLoadingPage " + ex.Message.ToString());
            }
        }

        public void RemoveLoadingPage()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (ObjLoadingPagePopup == null)
                    {
                        return;
                    }
                    // Both the IsPageOpen flag and being on the popup stack must hold before
                    // removal is asked for.
                    if (ObjLoadingPagePopup.IsPageOpen && (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Contains(ObjLoadingPagePopup)))
                    {
                        Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(ObjLoadingPagePopup, true);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-RemoveNoInternetConnection " + ex.Message.ToString());
            }
        }

        public void ShowLogoutPopup(string CallFrom)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // One logout popup at a time; the flag is cleared when the popup goes, so a
                    // later session in this lobby gets its own.
                    if (!IsLogoutPopupOpen)
                    {
                        IsLogoutPopupOpen = true;
                        LogoutPopup objLogoutPopup = new LogoutPopup(CallFrom);
                        // This handler is the only place the flag is cleared, so the next logout
                        // message can open a popup once this one disappears.
                        objLogoutPopup.Disappearing += (s, e) => IsLogoutPopupOpen = false;
                        await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(objLogoutPopup, true);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-ShowLoadingPage " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pushes a new UpdateAppVersion popup on every call, without an open-flag; any failure
        /// inside the main-thread callback is swallowed there.
        /// </summary>
        public async void UpdateAppVesion()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.Profile.UpdateAppVersion(), true);
                    }
                    catch (Exception) { }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainLobby-ShowLoadingPage " + ex.Message.ToString());
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
