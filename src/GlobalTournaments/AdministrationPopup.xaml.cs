/*
 * Lets an administrator change a tournament's start time or cancel it. The constructor copies
 * fields from a dynamic object into a TournamentViewModel; for type "M" it also sets picker bounds
 * from the start time shifted by ModCommon.TotalOffsetMinutes. Picking a date stores it, moves
 * focus to the time picker and rebuilds the combined start strings. A later time change rebuilds
 * them again, records the UTC reset time and pushes ConfirmResetTimepopup. The IsTimeSelected flag
 * gates that last step.
 */
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using Rg.Plugins.Popup.Pages;
using System.Globalization;
using Garmerel.ViewModels.Tournament;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdministrationPopup : PopupPage
    {
        TournamentViewModel vm;
        /// <summary>
        /// Starts false, so time changes before any date is picked push no confirmation.
        /// </summary>
        bool IsTimeSelected;
        bool isDatePickerClicked;
        DateTime startTime;
        /// <summary>
        /// Last combined "date time" string, shown as a fallback when parsing fails.
        /// </summary>
        string TempdateTime ="";
        public AdministrationPopup(dynamic TempObj)
        {
            try
            {
                vm = new TournamentViewModel(0);
                vm.TourID = Convert.ToInt32(TempObj.Tournamentid);
                vm.BuyIn = TempObj.BuyIn;
                vm.StartingChips = TempObj.StartingChips;
                vm.LateRegistration = TempObj.LateRegistration;
                vm.BlindIncreases = TempObj.BlindIncreases;
                vm.TourneyType = TempObj.TourType;
                // Only type "M" gets picker bounds and a default time; other types skip this
                // setup.
                if (vm.TourneyType == "M")
                {
                    startTime = Convert.ToDateTime(TempObj.TourStart);
                    var tempStartTime = startTime.AddMinutes(ModCommon.TotalOffsetMinutes); ;
                    // Formatting to a date-only string and parsing it back drops the time, so a
                    // shifted start at 14:30 gives MTTMinDate at 00:00 that day and MTTTodayTime
                    // 14:30.
                    var temptimestr = tempStartTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    var startingTime = tempStartTime.ToString("HH:mm");
                    vm.MTTStartMinDate = DateTime.Now;
                    vm.MTTMinDate = DateTime.ParseExact(temptimestr, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    vm.MTTTodayTime = TimeSpan.Parse(startingTime);
                    // The date picker allows 300 days from the start day.
                    vm.MTTMaxDate = vm.MTTMinDate.AddDays(300);
                }
                // The context is set before InitializeComponent so bindings resolve when the XAML
                // loads; handlers are attached after it because the controls exist only then.
                BindingContext = vm;
                this.InitializeComponent();
                this.MTTStartDate.DateSelected += StartDate_Selected;
                this.MTTStartDate.Unfocused += MTTStartDate_Unfocused;
                this.MTTStartTime.PropertyChanged += MTTStartTime_PropertyChanged;
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the popup can still open with part of its setup
                // done.
                ModCommon.TraceLog("Error AdministrationPopup-AdministrationPopup()" + ex.Message.ToString());
            }
        }

        private void MTTStartDate_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                // The flag is off while the time picker takes focus, so property changes raised
                // during Focus push no confirmation.
                IsTimeSelected = false;
                vm.MTTStartDateTemp = MTTStartDate.Date.ToString("dd/MM/yyyy");
                MTTStartTime.Focus();
                IsTimeSelected = true;
                TempdateTime = vm.MTTStartDateTemp + " " + vm.MTTStartTimeTemp;
                // The de-DE culture reads the day before the month, matching the dd/MM/yyyy date
                // part.
                var newStTime = DateTime.Parse(TempdateTime, new CultureInfo("de-DE"));
                // The display string uses 12-hour hh with no AM/PM, while the saved string uses
                // 24-hour HH, so 14:30 shows as 02:30 but saves as 14:30.
                vm.MTTStartDate = newStTime.ToString("MM/dd/yyyy hh:mm");
                vm.MTTSaveStartDate = newStTime.ToString("MM/dd/yyyy HH:mm");
            }
            catch (Exception ex)
            {
                // On a parse failure the raw combined string is shown instead.
                vm.MTTStartDate = TempdateTime;
                ModCommon.TraceLog("Error AdministrationPopup-StartDate_Selected " + ex.Message.ToString());
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync();
        }
        void MTTStartDate_PropertyChanging(System.Object sender, Xamarin.Forms.PropertyChangingEventArgs e)
        {

        }

        public async void MTTStartTime_PropertyChanged(System.Object sender, EventArgs eventArgs)
        {
            try
            {
                // The picker raises this for every property, so only changes to its Time count.
                if (IsTimeSelected && ((System.ComponentModel.PropertyChangedEventArgs)eventArgs).PropertyName == TimePicker.TimeProperty.PropertyName)
                {
                    vm.MTTStartTimeTemp = MTTStartTime.Time.ToString();
                    TempdateTime = vm.MTTStartDateTemp + " " + vm.MTTStartTimeTemp;
                    var newStTime = DateTime.Parse(TempdateTime, new CultureInfo("de-DE"));
                    vm.MTTStartDate = newStTime.ToString("MM/dd/yyyy hh:mm");
                    // The parsed value is treated as local time when converted to UTC for the
                    // reset request.
                    vm.MTTResetTime = newStTime.ToUniversalTime();
                    vm.MTTSaveStartDate = newStTime.ToString("MM/dd/yyyy HH:mm");
                    // Only a change of the picked time pushes the confirmation popup.
                    await PopupNavigation.PushAsync(new ConfirmResetTimepopup(vm.MTTResetTime, vm.TourID));
                }
            }
            catch (Exception ex)
            {
                // Both the display and saved values fall back to the unparsed string.
                vm.MTTStartDate = TempdateTime;
                vm.MTTSaveStartDate = TempdateTime;
                ModCommon.TraceLog("Error AdministrationPopup-MTTStartTime_PropertyChanged " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs the same steps as MTTStartDate_Unfocused, so the date is taken up whether the
        /// picker reports a selection or just loses focus.
        /// </summary>
        void StartDate_Selected(object sender, EventArgs eventArgs)
        {
            try
            {
                IsTimeSelected = false;
                vm.MTTStartDateTemp = MTTStartDate.Date.ToString("dd/MM/yyyy");
                MTTStartTime.Focus();
                IsTimeSelected = true;
                TempdateTime = vm.MTTStartDateTemp + " " + vm.MTTStartTimeTemp;
                var newStTime = DateTime.Parse(TempdateTime, new CultureInfo("de-DE"));
                vm.MTTStartDate = newStTime.ToString("MM/dd/yyyy hh:mm");
                vm.MTTSaveStartDate = newStTime.ToString("MM/dd/yyyy HH:mm");
            }
            catch (Exception ex)
            {
                vm.MTTStartDate = TempdateTime;
                ModCommon.TraceLog("Error AdministrationPopup-StartDate_Selected " + ex.Message.ToString());
            }
        }
        void OnResetTime(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                if(vm.TourneyType =="M")
                {
                    // Focusing the date picker opens it and starts the date-then-time chain.
                    MTTStartDate.Focus();
                }
                else
                {
                    CustomToast.ShortMessage("Tournament will start after minimum registration.");
                }
                
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnKOBounty " + ex.Message.ToString());
            }
        }
        async void OnCancleTourney(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {                
                // The cancel popup gets only the tournament id.
                await PopupNavigation.PushAsync(new CancelTournament(vm.TourID));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnCancleTourney " + ex.Message.ToString());
            }
        }



    }
}
