/*
 * Loads and shows career statistics for one game category over a date range, as a chart and a game
 * list. Each appearance of the page, each date change and each report-type change goes through
 * OnClubTap. OnClubTap maps the stored menu name to header and filter values on the shared view
 * model, writes the dates as text and awaits GetCareerTabData. It then hands the result to both
 * list views and to ChartData.GetGraphData, and SetReportListview picks which list is visible from
 * the main filter type. Tapping a list item opens club details in a popup, but only when the
 * user's VIPTitle is not empty.
 */
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Garmerel.ViewModels.Career;
using Garmerel.ViewModels.MicochartModel;
using Microcharts;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Career
{
    public partial class Career : ContentPage
    {
        /// <summary>
        /// Binding context of the page; OnClubTap fills its header, filter, date and ReportType
        /// values before each GetCareerTabData call.
        /// </summary>
        CareerViewModel vm = new CareerViewModel();
        /// <summary>
        /// Last result of GetCareerTabData; when it is null, the lists and charts keep what they
        /// showed before.
        /// </summary>
        Garmerel.Models.GetCareerData ObjCarrerTabData;
        // The report's days; the graph (StartDay to EndDay) covers the same days.
        DateTime StartDate, EndDate, StartDay, EndDay;
        // The menu item last picked, loaded again when the page appears or the dates or chart change.
        string MenuName = "NLH";

        public Career()
        {
            InitializeComponent();
            BindingContext = vm;
            // Both ranges start as the month ending today, and the date handlers later keep them
            // equal.
            EndDate = EndDay = DateTime.Today;
            StartDate = StartDay = EndDate.AddMonths(-1);
            StartDatePicker.Date = StartDate;
            EndDatePicker.Date = EndDate;
            // The pickers get their dates before the handler is attached, so construction triggers
            // no reload.
            StartDatePicker.DateSelected += OnDateSelected;
            EndDatePicker.DateSelected += OnDateSelected;
            GameHandList.ItemTemplate = new DataTemplate(CreateReportItemCell);
            LobbyGameHandList.ItemTemplate = new DataTemplate(CreateLobbyReportItemCell);
            // Only stores the name; the load happens on the next OnClubTap call, such as from
            // OnAppearing or a date change.
            CareerMenu.ClubItemClicked += name => MenuName = name;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            OnClubTap(MenuName);
        }

        private void OnHeaderTap(object sender, EventArgs args)
        {
            CareerMenu.IsVisible = true;
        }

        private async void OnInfoTap(object sender, EventArgs args)
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new CareerNotice(), true);
        }

        private void OnDateSelected(object sender, DateChangedEventArgs args)
        {
            // Both picker values are read on every change, so either picker reloads the whole
            // range.
            StartDate = StartDay = StartDatePicker.Date;
            EndDate = EndDay = EndDatePicker.Date;
            OnClubTap(MenuName);
        }

        /// <summary>Day, Week or Month: the chart of that kind is shown and loaded.</summary>
        private void OnReportTypeTap(object sender, EventArgs args)
        {
            // The tap parameter is "D", "L" or "M"; any other value hides all three chart views.
            vm.ReportType = (string)((TappedEventArgs)args).Parameter;
            DayView.IsVisible = vm.ReportType == "D";
            WeekView.IsVisible = vm.ReportType == "L";
            MonthView.IsVisible = vm.ReportType == "M";
            OnClubTap(MenuName);
        }

        public async void OnClubTap(String strMenuName)
        {
            try
            {
                // Names not matched below fall back to the same values as "NLH".
                if (strMenuName == "NLH")
                {
                    this.vm.HeaderText = "NLH";
                    this.vm.FilterMainType = "C";
                    this.vm.FilterSubType = "NLH";
                }
                else if (strMenuName == "PLO")
                {
                    this.vm.HeaderText = "PLO";
                    this.vm.FilterMainType = "C";
                    this.vm.FilterSubType = "PLO";
                }
                else if (strMenuName == "SNG")
                {
                    this.vm.HeaderText = "SNG";
                    this.vm.FilterMainType = "C";
                    this.vm.FilterSubType = "SNG";
                }
                else if (strMenuName == "MTT")
                {
                    this.vm.HeaderText = "MTT";
                    this.vm.FilterMainType = "C";
                    this.vm.FilterSubType = "MTT";
                }
                else if (strMenuName == "LobbyNLH")
                {
                    this.vm.HeaderText = "Lobby NLH";
                    this.vm.FilterMainType = "LG";
                    this.vm.FilterSubType = "NLH";
                }
                else if (strMenuName == "LobbyPLO")
                {
                    this.vm.HeaderText = "Lobby PLO";
                    this.vm.FilterMainType = "LG";
                    this.vm.FilterSubType = "PLO";
                }
                else if (strMenuName == "GlobalSNG")
                {
                    this.vm.HeaderText = "Global Tournament SNG";
                    this.vm.FilterMainType = "T";
                    this.vm.FilterSubType = "SNG";
                }
                else if (strMenuName == "GlobalMTT")
                {
                    this.vm.HeaderText = "Global Tournament MTT";
                    this.vm.FilterMainType = "T";
                    this.vm.FilterSubType = "MTT";
                }
                else
                {
                    this.vm.HeaderText = "NLH";
                    this.vm.FilterMainType = "C";
                    this.vm.FilterSubType = "NLH";
                }

                CareerMenu.IsVisible = false;

                // Invariant culture keeps the MM/dd/yyyy text independent of the device's locale
                // settings.
                this.vm.RptStartDate = StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                this.vm.RptEndDate = EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

                ObjCarrerTabData = await vm.GetCareerTabData();

                if (ObjCarrerTabData != null)
                {
                    // Both lists get the same items; SetReportListview decides which one is shown.
                    GameHandList.ItemsSource = ObjCarrerTabData.CareerClubGameList;


                    LobbyGameHandList.ItemsSource = ObjCarrerTabData.CareerClubGameList;
                    // Only the first chart of the returned array is used, in the view matching
                    // ReportType; an unmatched type leaves every chart unchanged.
                    Chart[] ObjChart = ChartData.GetGraphData(ObjCarrerTabData.CareerGraphDataList, this.vm.ReportType, StartDay, EndDay);

                    if (ObjChart != null)
                    {
                        if (this.vm.ReportType == "D")
                        {
                            this.DayView.Chart = ObjChart[0];
                        }
                        else if (this.vm.ReportType == "M")
                        {
                            this.MonthView.Chart = ObjChart[0];
                        }
                        else if (this.vm.ReportType == "L")
                        {
                            this.WeekView.Chart = ObjChart[0];
                        }
                    }
                }

                // Runs even when the data was null, so list visibility always follows the current
                // filter.
                SetReportListview();
            }
            catch (Exception ex)
            {

                // Any failure in the load is swallowed, leaving the page as it was.
                ex.Message.ToString();
            }
        }

        public void SetReportListview()
        {
            try
            {
                // Main type "T" falls to the last branch and hides both lists, so only the chart
                // shows.
                if (this.vm.FilterMainType == "C")
                {
                    GameHandList.IsVisible = true;
                    LobbyGameHandList.IsVisible = false;
                }
                else if (this.vm.FilterMainType == "LG")
                {
                    LobbyGameHandList.IsVisible = true;
                    GameHandList.IsVisible = false;
                }
                else
                {
                    GameHandList.IsVisible = false;
                    LobbyGameHandList.IsVisible = false;
                }
            }
            catch (Exception)
            {

            }
        }

        private void OnGridTap(object sender, EventArgs args)
        {
            CareerMenu.IsVisible = false;
        }

        public void HandleClubGameList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Taps that carry no item are ignored.
                if (e.Item == null)
                    return;

                OnReportListTap(e.Item);
            }
            catch (Exception)
            {
            }
        }

        public async void OnReportListTap(object ObjReportData)
        {
            try
            {
                // A null VIPTitle also differs from "", so it passes this check.
                if (App.objMainUserViewModel.VIPTitle != "")
                {
                    // The item is read through dynamic, so it must expose ClubId and Access;
                    // otherwise the runtime binder throws, and the catch logs the error.
                    ClubCommon.CurrentClubID = Convert.ToInt32(((dynamic)ObjReportData).ClubId);
                    ClubCommon.ClubAccess = ((dynamic)ObjReportData).Access;
                    // ClubCommon is set first because the popup is created after the club ID and
                    // access are stored.
                    await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.Club.ClubData(), true);
                }
                else
                {
                    // Users without a VIP title get a toast instead of the details popup.
                    CustomToast.LongMessage("Purchase Gold Card or above for more details data");
                }


            }
            catch (Exception ex)
            {
                // Errors here are written to the trace log and not shown to the user.
                ModCommon.TraceLog("Error Club-OnReportListTap " + ex.Message.ToString());
            }
        }
    }
}
