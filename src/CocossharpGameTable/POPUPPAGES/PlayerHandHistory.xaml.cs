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
        private GameTablePopupViewModel vm = new GameTablePopupViewModel();

        /// <summary>
        /// Constructor for Hand History
        /// </summary>
        public PlayerHandHistory()
        {
            // Set before the binding context and InitializeComponent so bindings read "0" when
            // they are created.
            vm.HHCurentHandNo = "0";
            BindingContext = vm;

            InitializeComponent();
            // Hand number and blinds stay hidden until a hand is chosen.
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
                // Not awaited, so the visibility changes below run while the data is still
                // loading. Exceptions raised after its first await do not reach this catch.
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
        /// Method to loadhand history
        /// </summary>
        private async Task LoadHandHistory()
        {
            //Get last game hand details
            IEnumerable<HandHDetails> ObjLastHandDetails = (await GetLastHandData()).DefaultIfEmpty();

            //if last game is not zero bind in list view
            if (ObjLastHandDetails.Count() > 0)
            {
                LastHandDetailsListView.ItemsSource = ObjLastHandDetails.ToList();

                // The hand's start time is taken from rows with no action value. Only the first
                // such row is used.
                List<string> dDate = ObjLastHandDetails.Where(x => string.IsNullOrEmpty(x.ActionValues)).Select(x => x.TransDate).ToList();
                // A null date shows as "-". Otherwise two spaces are appended for spacing in the
                // label.
                vm.HandStartDate = dDate[0] == null ? "-" : dDate[0] + "  ";
            }
            else
            {
                LastHandDetailsListView.ItemsSource = null;
                vm.HandStartDate = "";
            }


            // The view model keeps the same rows that the list view shows.
            vm.ObjHandhistory = ObjLastHandDetails.DefaultIfEmpty().ToList();

            //Get hand history
            var ObjHandHistoryData = await GetHandHistoryData();
            // Holds both hand rows and date header rows, which is why the element type is object.
            var objHandHistoryList = new List<object>();

            if (ObjHandHistoryData.ObjHistheads != null)
            {
                // The grouping runs off the UI thread and fills only a local list. ItemsSource is
                // assigned after the await, never from inside the task.
                await Task.Run(() =>
                {

                    for (int i = 0; i < ObjHandHistoryData.ObjHistheads.Count; i++)
                    {
                        // Dates are compared by their day string, so the time of day is ignored.
                        // Within a day, hands are listed from the highest number down.
                        var tempHandHistoryList = ObjHandHistoryData.ObjHistheads.Where(x => x.HDTransDate.ToString("dd/MM/yyyy") == ObjHandHistoryData.ObjHistheads[i].HDTransDate.ToString("dd/MM/yyyy")).OrderByDescending(x => x.HandNumber);
                        foreach (var item in tempHandHistoryList)
                        {
                            objHandHistoryList.Add(item);
                        }
                        // Skips i to the last entry of this date's group, so each date is handled
                        // once. Example: dates A, A, B give a group of 2 at i=0, so i becomes 1;
                        // after i++ the next pass starts at i=2 with B. This only holds when
                        // entries sharing a date are adjacent in ObjHistheads.
                        i = i + tempHandHistoryList.ToList().Count - 1;

                        // The date header is added after the hands it groups, taking its date from
                        // the group's last entry.
                        objHandHistoryList.Add(new hhlysHandHead(ObjHandHistoryData.ObjHistheads[i].HistDate));
                    }
                });

                HandHistoryListview.ItemsSource = objHandHistoryList;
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
                // The two panes and their two toggle images are always switched together; keep the
                // four settings in step.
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
                // Mirrors OnClickHandHistory: the last-hand pane and history icon show, and the
                // list and return icon hide.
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
                // PopupClose is also raised in OnDisappearing, so handlers may run twice for one
                // close and must tolerate that.
                if (PopupClose != null)
                    PopupClose();
                // Not awaited; the popup is removed after this handler returns.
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
                // dynamic lets both row types reach this handler. A tapped item without HandNumber
                // throws at runtime and is only logged.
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
                var ObjOldHandHistoryData = await GetHandData(CurrentHandNo);

                // When the server returns no status list, the view still switches back, but the
                // previous rows stay in the list.
                if (ObjOldHandHistoryData.ObjGamestatus != null)
                {
                    LastHandDetailsListView.ItemsSource = ObjOldHandHistoryData.ObjGamestatus.ToList();
                    if (ObjOldHandHistoryData.ObjGamestatus.Count > 0)
                    {
                        // Only rows whose ActionValues is exactly empty count here.
                        // LoadHandHistory also accepts null.
                        List<string> dDate = ObjOldHandHistoryData.ObjGamestatus.Where(x => x.ActionValues == "").Select(x => x.TransDate).ToList();

                        vm.HHCurentHandNo = CurrentHandNo.ToString();
                        vm.HHCurentHandStartDate = dDate[0].ToString();
                    }
                }

                // After a hand is loaded, the detail pane replaces the history list.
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
            // Starts from an empty object so callers always get a non-null result. On failure they
            // must check the inner lists for null instead.
            HandHistoryDetails ObjHandData = new HandHistoryDetails();
            try
            {
                var cashTableList = new HandHistoryFilter()
                {
                    HandId = HandNumber
                };

                // The filter carries only the hand id; the server call name selects the details
                // endpoint.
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

                // Raised whenever the page disappears, including closes that did not come through
                // the close button.
                if (PopupClose != null)
                    PopupClose();
                // Clearing the sources drops the row lists when the popup leaves the screen.
                LastHandDetailsListView.ItemsSource = null;
                HandHistoryListview.ItemsSource = null;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(String.Format("Hand History OnDisappearing() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        #region Sample code
        /// <summary>
        /// Return hand data
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Community> GetItems()
        {
            return new List<Community>
            {
                new Community
                {
                    CommunityName="Flop",
                    ImagecardSource=CardDetails(0),
                    ImagecardSource1=CardDetails(0),
                    ImagecardSource2=CardDetails(0),
                    ImagecardSource3=CardDetails(3),
                    ImagecardSource4=CardDetails(3),
                    Value="1",
                    Persons=new List<Person>(){
                        new Person { Name = "SB", PlayerName="Alex Doe",operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" },
                        new Person { Name = "BB", PlayerName="Ben",operstion="SB",batAmount="0.40",TotalAmount="18.40",TextColor="Yellow"},
                        new Person { Name = "BTN", PlayerName="Carl",operstion="SB",batAmount="0.40",TotalAmount="18.40",TextColor="White"},
                        new Person { Name = "SB", PlayerName="Dave",operstion="F",batAmount="",TotalAmount="60.40",TextColor="White"},
                    }, },
                    new Community
                {
                    CommunityName="Turn",
                    ImagecardSource=CardDetails(0),
                    ImagecardSource1=CardDetails(0),
                    ImagecardSource2=CardDetails(0),
                    ImagecardSource3=CardDetails(0),
                    ImagecardSource4=CardDetails(3),
                    Value="4",
                    Persons=new List<Person>(){
                        new Person { Name = "SB", PlayerName="Alex Doe45",operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White"},
                        new Person { Name = "BB", PlayerName="Ben45",operstion="SB",batAmount="0.40",TotalAmount="18.40",TextColor="Yellow"},
                        new Person { Name = "BTN", PlayerName="Carl45",operstion="SB",batAmount="0.40",TotalAmount="18.40",TextColor="White"},
                        new Person { Name = "BB", PlayerName="Evan",operstion="SB",batAmount="0.40",TotalAmount="18.40",TextColor="Yellow"},
                        new Person { Name = "BTN", PlayerName="Fred",operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White"},
                    }, },
                    new Community
                {
                    CommunityName="Showdown",
                    ImagecardSource=CardDetails(3),
                    ImagecardSource1=CardDetails(3),
                    ImagecardSource2=CardDetails(3),
                    ImagecardSource3=CardDetails(3),
                    ImagecardSource4=CardDetails(3),
                    Value="122.2",
                    Users=new List<User>(){
                        new User { Name = "SB", PlayerName="Alex Doe45",ImagecardSource=CardDetails(1),operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" },
                        new User { Name = "SB", PlayerName="Alex Doe05",ImagecardSource=CardDetails(1),operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="Yellow"},
                        new User { Name = "SB", PlayerName="Alex Doe",ImagecardSource=CardDetails(1),operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" },
                        new User { Name = "SB", PlayerName="Alex Doe4",ImagecardSource=CardDetails(1),operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="Yellow"},
                        new User { Name = "SB", PlayerName="Alex Doe5",ImagecardSource=CardDetails(1),operstion="SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" }
                    },
                }
            };
        }

        /// <summary>
        /// Return card
        /// </summary>
        /// <param name="p_CardNumber"></param>
        /// <returns></returns>
        private string CardDetails(int p_CardNumber)
        {
            // Any number without a case, such as 2, returns an empty string.
            string CardImage = string.Empty;
            switch (p_CardNumber)
            {
                case 0:
                    CardImage = "test";
                    break;
                case 1:
                    CardImage = "Showdown";
                    break;
                case 3:
                    CardImage = "backCard.PNG";
                    break;
            }
            return CardImage;
        }

        #endregion

    }
}
