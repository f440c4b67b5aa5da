/*
 * Shows a popup that fetches the logged-in user's last-hand details and hand history for the
 * current game room, and switches between two views of them. OnAppearing starts LoadHandHistory,
 * which fills the details list and the history list from two GET requests. The two touch handlers
 * and the list tap handler then flip four visibility flags so that either the details panel or the
 * history list shows, each with its matching icon. Tapping a history entry loads that entry into
 * the details panel. Closing clears both lists and raises PopupClose.
 */
using Garmerel.UtilityClasses;
using ModernHttpClient;
using Newtonsoft.Json;

using Prism.Mvvm;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HandHistoryBox : PopupPage
    {
        public event PopupCloseDelegate PopupClose;

        public event PopupCommandDelegate PopupCommand;

        /// <summary>
        /// Filled from the second request's Result and bound to the history list.
        /// </summary>
        public ObservableCollection<object> objHandHistoryList;

        /// <summary>
        /// Set only from the first request; its otherPlayerDetails feed the details list.
        /// </summary>
        private LastHandDetailsList tempLastHandDetailsList;

        public HandHistoryBox()
        {

            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // LoadHandHistory is not awaited, so the visibility lines below run at once,
                // before either request returns; its own catch logs failures that happen after its
                // first await.
                LoadHandHistory();
                // Starts on the details panel, with the history icon showing and the return icon
                // hidden.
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

        private async Task LoadHandHistory()
        {
            try
            {
                var handler = new NativeMessageHandler();

                var http = new System.Net.Http.HttpClient(handler);

                // The requests never time out, so a server that does not answer leaves both lists
                // unset and nothing is logged.
                http.Timeout = Timeout.InfiniteTimeSpan;

                JSONResult thisDetailsJsonResult = new JSONResult();

                // URL is ServerPath plus the route, then the user ID and the room ID as path
                // segments.
                HttpResponseMessage response = await http.GetAsync(ModCommon.ServerPath + "HandHistory/GetLastHandHistoryDetail" + "/" + clsSetting.LoggedInUserID + "/" + GlobalSettings.GameRoomID);

                // On a failed status the details list is left as it was and the second request
                // still runs.
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    thisDetailsJsonResult = JsonConvert.DeserializeObject<JSONResult>(content);

                    if (thisDetailsJsonResult.Result != null)
                    {
                        // Result is turned back into JSON text and parsed again as the typed
                        // details object.
                        tempLastHandDetailsList = JsonConvert.DeserializeObject<LastHandDetailsList>(thisDetailsJsonResult.Result.ToString());
                        if (tempLastHandDetailsList != null)
                            LastHandDetailsListView.ItemsSource = tempLastHandDetailsList.otherPlayerDetails;
                    }
                }


                thisDetailsJsonResult = new JSONResult();

                // Same route as above; this time Result is parsed as a list for the history view.
                response = await http.GetAsync(ModCommon.ServerPath + "HandHistory/GetLastHandHistoryDetail" + "/" + clsSetting.LoggedInUserID + "/" + GlobalSettings.GameRoomID);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    thisDetailsJsonResult = JsonConvert.DeserializeObject<JSONResult>(content);

                    if (thisDetailsJsonResult.Result != null)
                    {
                        // Elements typed as object come back from Json.NET as parsed JSON objects,
                        // which the tap handler reads dynamically.
                        objHandHistoryList = JsonConvert.DeserializeObject<ObservableCollection<object>>(thisDetailsJsonResult.Result.ToString());
                        HandHistoryListview.ItemsSource = objHandHistoryList;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("LoadTournament {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        void OnClickHandHistory(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Swaps to the history list; the return icon replaces the history icon.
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

        void OnClickReturn(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Reverses OnClickHandHistory: back to the details panel with the history icon.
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

        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                // Popping is not awaited; when the popup is removed, OnDisappearing clears the
                // lists and raises PopupClose.
                Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnBtnClosePopup() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        private void HandHistoryListview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Bindings on the page now resolve against the tapped entry; if it has no
                // otherPlayerDetails, the dynamic read throws and the view does not switch, only a
                // log line is written.
                BindingContext = e.Item;
                dynamic thisSelectedHistory = e.Item;
                LastHandDetailsListView.ItemsSource = thisSelectedHistory.otherPlayerDetails;
                LastHandDetails.IsVisible = true;
                HandHistoryList.IsVisible = false;
                OnClickHandHistoryImage.IsVisible = true;
                OnClickReturnImage.IsVisible = false;
            }
            catch (Exception ex)
            {

                ModCommon.TraceLog(String.Format("Hand History OnBtnClosePopup() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // Detaching the sources drops the lists' references to the loaded data.
                LastHandDetailsListView.ItemsSource = null;
                HandHistoryListview.ItemsSource = null;
                // With no handler attached the null-conditional call does nothing.
                PopupClose?.Invoke();
            }
            catch (Exception ex)
            {

                ModCommon.TraceLog(String.Format("Hand History OnDisappearing() {0} {1}", ex.Message, ex.StackTrace));
            }
        }
    }
}
