/*
 * Shows a popup with two panels, one with the details of a single hand and one with a list of past
 * hands, and only one of them is visible at a time. Tapping a row in the list fetches that hand
 * from the web API by its number, fills the detail list, and switches back to the detail panel.
 * Two touch images swap which panel is shown. The view model bound to the page holds the shown
 * hand number and start date. Each handler catches its own exceptions and writes them to the trace
 * log, and both closing and leaving the page raise PopupClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TouchEffect;
using TouchEffect.EventArgs;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Garmerel.Models;
using Garmerel.ViewModels.GameTables;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : PopupPage
    {
        //Declared Event 
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        public ObservableCollection<object> objHandHistoryList;
        private LastHandDetailsList tempLastHandDetailsList;

        public string Blinds = "";
        /// <summary>
        /// Bound as the page's BindingContext, and OnHandTap writes the shown hand number and start
        /// date into it.
        /// </summary>
        private GameTablePopupViewModel vm = new GameTablePopupViewModel();

        /// <summary>
        /// Constructor for Hand History
        /// </summary>
        public PlayerHandHistory()
        {
            // Starts at "0" so the hand number binding has a value before any hand is fetched.
            vm.HHCurentHandNo = "0";
            // Set before InitializeComponent so that bindings declared in XAML resolve against vm
            // as soon as the controls are built.
            BindingContext = vm;

            InitializeComponent();
            // Must run after InitializeComponent, because the named controls only exist once it
            // has created them.
            lblHandNumber.IsVisible = false;
            ImgBlinds.IsVisible = false;
        }

        /// <summary>
        /// Page on apperaring
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The history is loaded before the panel state is reset, so each appearance opens
                // on the last-hand detail panel with the history button showing.
                LoadHandHistory();
                OnClickReturnImage.IsVisible = false;
                HandHistoryList.IsVisible = false;
                LastHandDetails.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = true;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnAppearing() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Show hand history btn event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnClickHandHistory(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                // The panels and images are always toggled in pairs: the history list goes with
                // the return image, and the detail panel goes with the history image.
                LastHandDetails.IsVisible = false;
                HandHistoryList.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = false;
                OnClickReturnImage.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnClickHandHistory() {0} {1}", ex.Message, ex.StackTrace));
            }

        }

        /// <summary>
        /// Show last hand details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnClickReturn(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                LastHandDetails.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = true;

                HandHistoryList.IsVisible = false;
                OnClickReturnImage.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnClickReturn() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Close popu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                // Subscribers are told before the page is popped. PopAsync is not awaited, so the
                // handler returns while the pop runs and this try does not catch failures of the
                // pop itself.
                if (PopupClose != null)
                    PopupClose();
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnBtnClosePopup() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Tap event on hand history
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandHistoryListview_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            try
            {
                // The row type is not fixed here, so HandNumber is read through dynamic. A row
                // without that member, or a value that Convert.ToInt32 cannot convert, throws and
                // is only logged.
                dynamic item = e.Item;
                int s = Convert.ToInt32(item.HandNumber);
                OnHandTap(s);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History HandHistoryListview_ItemTapped() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Return old hand data
        /// </summary>
        /// <returns></returns>
        public async void OnHandTap(int CurrentHandNo)
        {
            try
            {
                // OnHandTap is async void, so callers cannot await it or see its errors, and every
                // failure must be caught inside this try.
                var ObjOldHandHistoryData = await GetHandData(CurrentHandNo);

                // If the status list is null, the previous rows stay in the list view, but the
                // panel still switches to the detail view below.
                if (ObjOldHandHistoryData.ObjGamestatus != null)
                {
                    LastHandDetailsListView.ItemsSource = ObjOldHandHistoryData.ObjGamestatus.ToList();
                    if (ObjOldHandHistoryData.ObjGamestatus.Count > 0)
                    {
                        // The start row is the one whose ActionValues is empty or null.
                        List<string> dDate = ObjOldHandHistoryData.ObjGamestatus.Where(x => string.IsNullOrEmpty(x.ActionValues)).Select(x => x.TransDate).ToList();

                        vm.HHCurentHandNo = CurrentHandNo.ToString();
                        // Example: rows with ActionValues null, "10" and "20" give a dDate holding
                        // only the first row's TransDate. If no row has an empty ActionValues,
                        // dDate[0] throws after the hand number is already set, the catch logs it,
                        // and the panel switch below is skipped.
                        vm.HHCurentHandStartDate = dDate[0].ToString();
                    }
                }

                // This is reached only when nothing above has thrown.
                LastHandDetails.IsVisible = true;
                HandHistoryList.IsVisible = false;
                OnClickHandHistoryImage.IsVisible = true;
                OnClickReturnImage.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnHandTap() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Method to get hand data
        /// </summary>
        /// <returns></returns>
        private async Task<HandHistoryDetails> GetHandData(int HandNumber)
        {
            // Created up front so that an exception in the call or the parse still hands OnHandTap
            // an object instead of propagating.
            HandHistoryDetails ObjHandData = new HandHistoryDetails();
            try
            {
                // Only HandId is set on the filter, so the tapped hand number is the only thing
                // sent to the API.
                var cashTableList = new HandHistoryFilter()
                {
                    HandId = HandNumber
                };

                // The JSON text returned by the GetHandDetailsData endpoint is deserialized
                // directly into HandHistoryDetails.
                ObjHandData = JsonConvert.DeserializeObject<HandHistoryDetails>
                                              (await Garmerel.WebCall.WebServiceCall.GetDataFromAPI("GetHandDetailsData", cashTableList));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HandHistory-GetHandData " + ex.Message.ToString());

            }
            return ObjHandData;
        }

        /// <summary>
        /// Int page all references
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();

                // Raised here as well, so subscribers hear of any dismissal of the page, not only
                // one through the close button.
                if (PopupClose != null)
                    PopupClose();
                // Clearing both ItemsSource values lets the list views drop the row data they hold
                // once the popup is gone.
                LastHandDetailsListView.ItemsSource = null;
                HandHistoryListview.ItemsSource = null;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnDisappearing() {0} {1}", ex.Message, ex.StackTrace));
            }
        }


    }
}
