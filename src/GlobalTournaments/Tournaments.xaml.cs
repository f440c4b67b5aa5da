/*
 * Shows a list of tournaments and a rotating banner carousel, and keeps both up to date while the
 * page is visible. The constructor binds a TournamentViewModel and loads the list once. Each time
 * the page appears, it subscribes to a refresh message, loads the banners and starts a 10-second
 * list refresh. Leaving the page stops both timers. Each list load collapses the rebuy and add-on
 * flags before the list shows them. Taps on a row or its icon open details, an observation table
 * or a registration popup, depending on the tournament's status, whether the player has joined,
 * and the player's balance.
 */
using System;
using System.Linq;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Garmerel.Views.Career;
using Garmerel.Views.CocossharpGameTable;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.NativeControls;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tournaments : ContentPage
    {
        private TournamentViewModel tvm;
        private MTTTables mTTTables;
        UtilityClasses.SharedTimer TournamentListTimer;
        UtilityClasses.SharedTimer CarouselBaneersTimer;
        TournamentAlert ObjTournamentAlert;
        private object TourneyData;

        public Tournaments()
        {
            // The view model is bound before InitializeComponent, so the XAML bindings find it as
            // soon as they are created.
            tvm = new TournamentViewModel(0);
            this.BindingContext = tvm;
            InitializeComponent();
            // First list load. Later loads come from the timer and the "RefreshMTTList" message.
            // The method is async void, so the constructor does not wait for it.
            GetAllMTTTables();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Lets other screens force an immediate list refresh through the "RefreshMTTList"
            // message, in addition to the 10-second timer. The page keeps one subscription, also
            // while a page over it sends the message.
            MessagingCenter.Unsubscribe<App>(this, "RefreshMTTList");
            MessagingCenter.Subscribe<App>(this, "RefreshMTTList", (sender) =>
            {
                this.GetAllMTTTables();
            });

            GetBannerList();
            UpdateMTTListTimer();
        }



        void UpdateCarouselTimer()
        {
            try
            {
                // Each tick moves to the next banner and wraps at the end by modulo. With 3
                // banners the positions go 0, 1, 2, 0.
                this.CarouselBaneersTimer = new UtilityClasses.SharedTimer(TimeSpan.FromSeconds(4), () =>
                  {
                      AdvertiseBanner.Position = (AdvertiseBanner.Position + 1) % tvm.BannerList.BannerListData.Count;
                  }, false).Start();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-UpdateCarouselTimer " + Ex.Message);
            }
        }
        void UpdateMTTListTimer()
        {
            try
            {
                // Every 10 seconds the list is fetched again and the ItemsSource is replaced.
                this.TournamentListTimer = new UtilityClasses.SharedTimer(TimeSpan.FromSeconds(10), () =>
                {
                    this.GetAllMTTTables();
                }, false).Start();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-UpdateMTTListTimer " + Ex.Message);
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it and any failure is only logged. The flags
        /// are collapsed before ItemsSource is assigned, so the list binds to the collapsed values.
        /// </summary>
        public async void GetAllMTTTables()
        {
            try
            {
                this.mTTTables = await tvm.GetAllMTTTables();
                // If MTTGameTables is null, the loop runs over an empty list and ItemsSource is
                // then set to null.
                foreach (MTTTable mttTable in mTTTables.MTTGameTables ?? new MTTTableList())
                {
                    // Collapse each table's ReBuys to "0" or "1". Null and "0" become "0",
                    // and any other value becomes "1".
                    if (mttTable.ReBuys == null || mttTable.ReBuys == "0")
                    {
                        mttTable.ReBuys = "0";
                    }
                    else
                    {
                        mttTable.ReBuys = "1";
                    }

                    // AddOns is collapsed to "0"/"1" by the same rule.
                    if (mttTable.AddOns == null || mttTable.AddOns == "0")
                    {
                        mttTable.AddOns = "0";
                    }
                    else
                    {
                        mttTable.AddOns = "1";
                    }
                }
                ListTournamentTab.ItemsSource = mTTTables.MTTGameTables;
            }

            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-GetAllMTTTables " + Ex.Message);
            }
        }

        public async void GetBannerList()
        {
            try
            {
                var ListBanner = await tvm.BannerData();
                tvm.BannerList = ListBanner;
                // The null check comes first, so a missing banner list skips the carousel. An
                // empty list also leaves the carousel and its timer unset.
                if (tvm.BannerList != null && tvm.BannerList.BannerListData.Count > 0)
                {
                    AdvertiseBanner.ItemsSource = tvm.BannerList.BannerListData;
                    // The rotation timer starts only after a non-empty banner list has been
                    // assigned to the carousel.
                    UpdateCarouselTimer();
                }
            }

            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-GetBannerList " + Ex.Message);
            }
        }
        public async void Oncontrol3Popup(object sender, EventArgs args)
        {
            try
            {
                await PopupNavigation.PushAsync(new DimondTips("APP"), true);
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-Oncontrol3Popup " + Ex.Message);
            }
        }

        public async void OnRankClick(object sender, EventArgs args)
        {
            try
            {
                // The ranking view opens as a popup, not as a page on the navigation stack.
                await PopupNavigation.PushAsync(new TournamentRanking(), true);
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-OnRankClick " + Ex.Message);
            }
        }

        /// <summary>
        /// The sender must be an Image whose BindingContext is an MTTTable. Any other sender throws
        /// in a cast, and the exception is logged. The status is compared in lowercase, so
        /// "Running" and "running" both match.
        /// </summary>
        public async void OnIconClick(object sender, EventArgs args)
        {
            try
            {
                var obj = (Image)sender;
                var TourneyData = (MTTTable)obj.BindingContext;
                ObjTournamentAlert = new TournamentAlert(TourneyData, "LOBBY");
                if (TourneyData.Status.ToLower() == "running" && !TourneyData.IsJoined)
                {
                    // This opens details only if details are not already the top modal, so
                    // repeated taps do not stack duplicates.
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(TournamentGameDetails))
                    {
                        TournamentGameDetails TournamentDetail = new TournamentGameDetails(TourneyData, false, false);
                        await Navigation.PushModalAsync(TournamentDetail);
                    }
                }
                else if (TourneyData.Status.ToLower() == "observe" && !TourneyData.IsJoined)
                {
                    // The observe branch pushes the game table on the main thread, with the same
                    // duplicate guard keyed on CCGameTable.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CCGameTable))
                        {
                            if (TourneyData != null)
                            {
                                CCGameTable ObjGameTable = new CCGameTable(TourneyData);
                                await Navigation.PushModalAsync(ObjGameTable);
                            }
                        }
                    });
                }
                else
                {
                    // BuyInPts is expected to look like "100+10" or "100-10", and the two parts are
                    // summed (110). A value with no separator leaves BuyInAmount at 0, which passes
                    // the balance check below.
                    string[] BuyInPoints = TourneyData.BuyInPts.Split('+', '-');
                    Double BuyInAmount = 0;
                    if (BuyInPoints.Count() > 1)
                    {
                        BuyInAmount = Convert.ToDouble(BuyInPoints[0]) + Convert.ToDouble(BuyInPoints[1]);
                    }
                    // Example: with 105 chips and BuyInPts "100+10", BuyInAmount is 110. The check
                    // fails, so a toast is shown and the tips popup opens.
                    if (App.objMainUserViewModel.PlayerChip >= BuyInAmount || BuyInAmount == 0)
                    {
                        // The alert created above is filled with the tournament's id, name, start
                        // time and raw BuyInPts text before it is shown.
                        ObjTournamentAlert.IsPageOpen = true;
                        ObjTournamentAlert.TourID = TourneyData.TourID;
                        ObjTournamentAlert.TourName = TourneyData.TournamentName;
                        ObjTournamentAlert.TourStartTime = TourneyData.StartAndTime;
                        ObjTournamentAlert.BuyInAmount = TourneyData.BuyInPts;
                        await PopupNavigation.PushAsync(ObjTournamentAlert, true);
                    }
                    else
                    {
                        CustomToast.ShortMessage("Insufficient balance to register tournament.");
                        await PopupNavigation.PushAsync(new DimondTips("APP"), true);
                    }
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-OnIconClick " + Ex.Message);
            }
        }
        void Handle_TournamentItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // A tap with no item is ignored.
                if (e.Item == null)
                {
                    return;
                }
                OnTournamentListTap(e.Item);
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-Handle_TournamentItemTapped " + Ex.Message);
            }
        }

        /// <summary>
        /// The parameter is dynamic, so the TournamentGameDetails constructor is chosen at run time
        /// from the item's actual type. The modal push is not awaited.
        /// </summary>
        void OnTournamentListTap(dynamic TobjSetting)
        {
            try
            {
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(TournamentGameDetails))
                {
                    TournamentGameDetails ObjTournamentGameDetails = new TournamentGameDetails(TobjSetting, false, false);
                    Navigation.PushModalAsync(ObjTournamentGameDetails);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error Tournament-OnTournamentListTap " + Ex.Message);
            }
        }
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Returning true consumes the back press. Instead of leaving, the page shows the
                // close-application popup on the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
                });
            }
            catch (Exception ){ } 
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The timers are null-checked because a timer is never created if its start failed,
            // or, for the carousel, if no banners loaded. The message subscription stays in place.
            // OnAppearing's unsubscribe before subscribing keeps it to one handler.
            TournamentListTimer?.Stop();
            CarouselBaneersTimer?.Stop();
        }
    }
}
