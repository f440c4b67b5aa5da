/*
 * Shows a popup with two panes: a list of betting rounds and a detail panel listing the players of
 * one round. Only one pane is visible at a time. When the page appears, LoadHandHistory fills both
 * list views with collections built in code. Tapping a round points the detail list and the page's
 * BindingContext at that round. A label holds a number that the left and right buttons and a
 * slider change, and the up and down buttons swap the slider panel with the hand-history and
 * return controls. On disappearing, both lists are cleared and PopupClose is raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;
using CocosSharp;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HandHistoryBoxNew : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ObservableCollection<Object> objHandHistoryList;
        private LastHandDetailsList tempLastHandDetailsList;
        /// <summary>
        /// Raised at the end of OnDisappearing, after both list sources have been cleared, so
        /// subscribers run once the lists are empty. The null-conditional call means a page with no
        /// subscriber still closes normally.
        /// </summary>
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        public HandHistoryBoxNew()
        {
            // Creates the named XAML elements (list views, panes, images, labels, slider) that
            // every handler below reads or toggles, so it must run before any of them.
            InitializeComponent();
        }

        /// <summary>
        /// Calls the base handler first and then loads the lists. LoadHandHistory contains no
        /// await, so its whole body runs synchronously inside this call and its own catch logs its
        /// failures.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                LoadHandHistory();
            }
            catch (Exception e)
            {
                ModCommon.TraceLog($@"Hand History OnAppearing() {e.Message} {e. StackTrace}");
            }
        }

        /// <summary>
        /// Maps a small number to a string through the switch. Cases 0 and 1 give fixed text, while
        /// case 3 and any unlisted number, such as 2 or -1, leave cardname at string.Empty.
        /// </summary>
        private string CardDetails(int p_CardNumber)
        {
            string cardname = string.Empty;
            switch (p_CardNumber)
            {
                case 0:
                    cardname = "test";
                    break;

                case 1:
                    cardname = "Showdown";
                    break;
                case 3:
                    cardname = "";
                    break;
            } return cardname;
        }

        /// <summary>
        /// Builds three Community rounds whose card fields come from CardDetails. The first two
        /// rounds fill Persons, while the last fills Users, and each of its users gets
        /// CardDetails(1) as its own card source.
        /// </summary>
        IEnumerable<Community> GetItems()
        {
            return new List<Community>
            {
                new Community
                {
                    // The two rounds differ in how many card slots are filled: here three sources
                    // use CardDetails(0) and the last two use CardDetails(3), which is empty. The
                    // Turn round fills four and leaves one empty.
                    CommunityName = "Flop",
                    ImagecardSource = CardDetails(0),
                    ImagecardSource1 = CardDetails(0),
                    ImagecardSource2 = CardDetails(0),
                    ImagecardSource3 = CardDetails(3),
                    ImagecardSource4 = CardDetails(3), 
                    Value = "1",                 
                    Persons = new List<Person>{
                        new Person {
                            Name = "SB",
                            PlayerName = "Lee Carter",
                            operstion = "SB",
                            batAmount = "0.20",
                            TotalAmount = "18.40",
                            TextColor = "White"
                        } ,
                        new Person{
                         Name = "BB",
                            PlayerName = "Max",
                            operstion = "SB",
                            batAmount = "0.40",
                            TotalAmount = "18.40",
                            TextColor = "Yellow"
                        },
                        new Person{
                         Name = "BTN",
                            PlayerName = "Tom",
                            operstion = "SB",
                            batAmount = "0.40",
                            TotalAmount = "18.40",
                            TextColor = "White"
                        } ,
                        new Person
                        {
                            Name = "SB",
                            PlayerName = "Ben",
                            operstion = "F",
                            batAmount = "",
                            TotalAmount = "60.40",
                            TextColor = "White"
                        }
                    }
                },
                new Community
                {
                    CommunityName = "Turn",
                    ImagecardSource = CardDetails(0),
                    ImagecardSource1 = CardDetails(0),
                    ImagecardSource2 = CardDetails(0),
                    ImagecardSource3 = CardDetails(0),
                    ImagecardSource4 = CardDetails(3),
                    Value = "4",
                    Persons = new List<Person>{
                new Person { Name = "SB", PlayerName = "Lee Carter45",operstion = "SB",batAmount = "0.20",TotalAmount = "18.40",TextColor = "White" } ,
                new Person{ Name= "BB",PlayerName = "Max45",operstion = "SB",batAmount="0.40",TotalAmount="18.40",TextColor="Yellow" },
                new Person{ Name= "BTN",PlayerName = "Tom45",operstion = "SB",batAmount="0.40",TotalAmount="18.40",TextColor="White" } ,
                new Person
                {
                    Name = "BB",
                    PlayerName = "Kim",
                    operstion = "SB",
                    batAmount = "0.40",
                    TotalAmount = "18.40",
                    TextColor = "Yellow"
                },
                new Person
                {
                    Name = "BTN",
                    PlayerName = "Joe",
                    operstion = "SB",
                    batAmount = "0.20",
                    TotalAmount = "18.40",
                    TextColor = "White"
                }
            }
                },
                new Community
                {
                    CommunityName = "Showdown",
                    ImagecardSource = CardDetails(3),
                    ImagecardSource1 = CardDetails(3),
                    ImagecardSource2 = CardDetails(3),
                    ImagecardSource3 = CardDetails(3),
                    ImagecardSource4 = CardDetails(3),
                    Value = "122.2",
                    Users = new List<User>{
                new User { Name = "SB", PlayerName = "Lee Carter45",ImagecardSource = CardDetails(1),operstion = "SB",batAmount = "0.20",TotalAmount = "18.40",TextColor = "White" } ,
                new User{ Name= "SB",PlayerName = "Lee Carter05",ImagecardSource = CardDetails(1), operstion = "SB",batAmount="0.20",TotalAmount="18.40",TextColor="Yellow" },
                new User{ Name= "SB",PlayerName = "Lee Carter",ImagecardSource = CardDetails(1), operstion = "SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" } ,
                 new User{ Name= "SB",PlayerName = "Lee Carter4",ImagecardSource = CardDetails(1), operstion = "SB",batAmount="0.20",TotalAmount="18.40",TextColor="Yellow" },
                new User{ Name= "SB",PlayerName = "Lee Carter5",ImagecardSource = CardDetails(1) , operstion = "SB",batAmount="0.20",TotalAmount="18.40",TextColor="White" }
            }
                }
            };
        }

        /// <summary>
        /// Builds the data for both panes in memory and assigns it only at the end, so a failure
        /// while building leaves both list sources as they were.
        /// </summary>
        private async Task LoadHandHistory()
        {
            try
            {
                // Only the otherPlayerDetails array of this object, with two entries, is bound, as
                // the first content of the detail list.
                var objLastHandDetails = new LastHandDetailsList
                {
                    CommunityName = "Flop",
                    ImageSource = "SpadeSymbol.png",
                    ImageSource1 = "SpadeSymbol.png",
                    ImageSource2 = "SpadeSymbol.png",
                    ImageSource3 = "SpadeSymbol.png",
                    ImageSource4 = "SpadeSymbol.png",
                    ImageSource5 = "SpadeSymbol.png",
                    ImageSource6 = "SpadeSymbol.png",
                    ImageSource7 = "SpadeSymbol.png",
                    ImageSource8 = "SpadeSymbol.png",
                    Value = "4",
                    PlayerName = "ABC_ABC",
                    TypeBat = "Fold",
                    otherPlayerDetails = new LastHandDetailsList[]
                    {
                        new LastHandDetailsList {Offset = "", PlayerName = "SD_SD", ListCards = new ObservableCollection<CardLibraryCards>(),              ImageSource = "HeartSymbol.png",     ImageSource1 = "SpadeSymbol.png",     ImageSource2 = "DiamondSymbol.png", ImageSource3 = "ClubSymbol.png",     ImageSource4 = "DiamondSymbol.png",        ImageSource5 = "SpadeSymbol.png",     ImageSource6 = "HeartSymbol.png",       ImageSource7 = "ClubSymbol.png",     ImageSource8 = "DiamondSymbol.png",     Value = "1", TypeBat = "Check", batAmount = "100", TotalAmount = "100", Name = "SB", operstion="SB" },
                        new LastHandDetailsList {Offset = "", PlayerName = "EFG_EFG", ListCards = new ObservableCollection<CardLibraryCards>(), ImageSource = "HeartSymbol.png",     ImageSource1 = "SpadeSymbol.png",     ImageSource2 = "DiamondSymbol.png", ImageSource3 = "SpadeSymbol.png",     ImageSource4 = "DiamondSymbol.png",        ImageSource5 = "SpadeSymbol.png",     ImageSource6 = "DiamondSymbol.png",     ImageSource7 = "ClubSymbol.png",     ImageSource8 = "DiamondSymbol.png",     Value = "2", TypeBat = "Check", batAmount = "200", TotalAmount = "300", Name = "BB", operstion="BB" }
                    }

                };

                // Declared with element type Object, so the tap handler cannot read Persons
                // through static typing and uses dynamic instead.
                var lsHandHistory = new ObservableCollection<Object>
                {

                    new OtherUserDetailsCollection
                    {
                        // Each round carries its name, card image sources, a Value string and a
                        // Persons collection. The River round also sets ImageSource4, so it has
                        // one more card image than Flop and Turn.
                        CommunityName = "Flop",
                        ImageSource = "SpadeSymbol.png",
                        ImageSource1 = "SpadeSymbol.png",
                        ImageSource2 = "SpadeSymbol.png",
                        ImageSource3 = "SpadeSymbol.png",
                        Value = "1",
                        Persons = new ObservableCollection<OtherPlayerListCollection>
                        {
                            new OtherPlayerListCollection {
                                // The ListCards arrays differ in length: this entry holds six
                                // image names and the BB entry holds ten. An item template bound
                                // to them has to handle lists of different sizes.
                                Name = "SB",
                                PlayerName = "ABC_ABC",
                                ListCards = new[] { "SpadeSymbol.png",     "HeartSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "SB",
                                batAmount = "50.20",
                                TotalAmount = "100.40",
                            },
                            new OtherPlayerListCollection
                            {
                                Name = "BB",
                                PlayerName = "EFG_EFG",
                                ListCards = new[] { "HeartSymbol.png",     "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png", "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "BB",
                                batAmount = "100.40",
                                TotalAmount = "100.40",
                            }
                        }
                    },
                    new OtherUserDetailsCollection
                    {
                        CommunityName = "Turn",
                        ImageSource = "SpadeSymbol.png",
                        ImageSource1 = "SpadeSymbol.png",
                        ImageSource2 = "SpadeSymbol.png",
                        ImageSource3 = "SpadeSymbol.png",
                        Value = "4",
                        Persons = new ObservableCollection<OtherPlayerListCollection> {
                            new OtherPlayerListCollection
                            {
                                // The same two players repeat in every round with the same card
                                // lists and amounts; only the round name, card images and Value
                                // differ between rounds.
                                Name = "SB",
                                PlayerName = "ABC_ABC",
                                ListCards = new[] { "SpadeSymbol.png",     "HeartSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "SB",
                                batAmount = "50.20",
                                TotalAmount = "100.40",
                            } ,
                            new OtherPlayerListCollection
                            {
                                Name= "BB",
                                PlayerName = "EFG_EFG",
                                ListCards = new []{ "HeartSymbol.png",     "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png", "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "BB",
                                batAmount="100.40",
                                TotalAmount="100.40",
                            }

                        }
                    },
                    new OtherUserDetailsCollection
                    {
                        CommunityName = "River",
                        ImageSource = "SpadeSymbol.png",
                        ImageSource1 = "SpadeSymbol.png",
                        ImageSource2 = "SpadeSymbol.png",
                        ImageSource3 = "SpadeSymbol.png",
                        ImageSource4 = "SpadeSymbol.png",
                        Value = "6",
                        Persons = new ObservableCollection<OtherPlayerListCollection> {
                            new OtherPlayerListCollection
                            {
                                // The River round reuses the SB player's entry unchanged from Flop
                                // and Turn.
                                Name = "SB",
                                PlayerName = "ABC_ABC",
                                ListCards = new[] { "SpadeSymbol.png",     "HeartSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "SB",
                                batAmount = "50.20",
                                TotalAmount = "100.40",
                            } ,
                            new OtherPlayerListCollection
                            {
                                Name= "BB",
                                PlayerName = "EFG_EFG",
                                ListCards = new []{ "HeartSymbol.png",     "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png",     "DiamondSymbol.png", "SpadeSymbol.png", "ClubSymbol.png", "SpadeSymbol.png" },
                                operstion = "BB",
                                batAmount="100.40",
                                TotalAmount="100.40",
                            }
                        }
                    }




                };





                // Before any tap, the detail list shows LastHandDetailsList items. After a tap,
                // HandHistoryListview_ItemTapped replaces them with the round's
                // OtherPlayerListCollection items, so one item template serves both types.
                LastHandDetailsListView.ItemsSource = objLastHandDetails.otherPlayerDetails;
                // If this assignment throws, the detail list keeps the source set just above while
                // the round list stays unassigned. The exception is then logged by the catch
                // below.
                HandHistoryListview.ItemsSource = lsHandHistory;
            }
            catch (Exception e)
            {
                // Errors are written to the trace log only; the page stays open with whatever
                // sources were set before the failure.
                ModCommon.TraceLog($@"Hand History OnAppearing() {e.Message} {e. StackTrace}");

            }
        }

        /// <summary>
        /// Drops both ItemsSource references before the base handler runs and before PopupClose is
        /// raised. If clearing throws, the base call and the event are both skipped and only the
        /// log entry remains.
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                LastHandDetailsListView.ItemsSource = null;
                HandHistoryListview.ItemsSource = null;
                base.OnDisappearing();
                PopupClose?.Invoke();
            }
            catch (Exception e)
            {
                ModCommon.TraceLog($@"Hand History OnDisappearing() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Switches from the detail pane to the round list. Together with OnClickReturn and the tap
        /// handler, this keeps exactly one of LastHandDetails and HandHistoryList visible.
        /// </summary>
        void OnClickHandHistory(object sender, EventArgs args)
        {
            try
            {
                LastHandDetails.IsVisible = false;
                HandHistoryList.IsVisible = true;
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickHandHistory() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Parses the label text as a 16-bit integer and lowers it by one only while it is
        /// positive. For example, "3" becomes "2", while "0" and "-5" stay as they are. Text that
        /// is not a number, or a number above 32767, throws inside the try, so the label is left
        /// unchanged and the error is logged.
        /// </summary>
        void OnClickLeft(object sender, EventArgs args)
        {
            try
            {
                var v = Convert.ToInt16((displayLabel.Text).ToString());
                if (v > 0)
                {
                    displayLabel.Text = Convert.ToString(v - 1);
                }
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickHandHistory() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Has no upper limit. "32767" parses as a short, and v + 1 is computed as an int, so the
        /// label shows "32768". The next click then fails to parse, is logged and leaves the label
        /// unchanged.
        /// </summary>
        void OnClickRight(object sender, EventArgs args)
        {
            try
            {
                var v = Convert.ToInt16((displayLabel.Text).ToString());
                displayLabel.Text = Convert.ToString(v + 1);
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickHandHistory() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Casting the slider's double to int drops the fraction, so 4.7 is shown as "4". Unlike
        /// the other handlers, this one has no try/catch.
        /// </summary>
        void OnSliderValueChanged(object sender, ValueChangedEventArgs args)
        {
            var v = (int)args.NewValue;
            displayLabel.Text = (v).ToString();
        }
        /// <summary>
        /// Opens the slider panel and swaps the up arrow for the down arrow. It hides both the
        /// hand-history and the return controls while the slider is shown. OnClickDown restores
        /// each of these seven flags to its opposite value.
        /// </summary>
        void OnClickUp(object sender, EventArgs args)
        {
            try
            {
                OnClickUpImage.IsVisible = false;
                OnClickDownImage.IsVisible = true;
                OnSliderChange.IsVisible = true;
                OnClickHandHistoryImage.IsVisible = false;
                OnClickHandHistoryLable.IsVisible = false;
                OnClickReturnImage.IsVisible = false;
                OnClickReturnLable.IsVisible = false;
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickHandHistory() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Reverses OnClickUp exactly: the slider and down arrow are hidden, and the up arrow,
        /// hand-history controls and return controls are shown again.
        /// </summary>
        void OnClickDown(object sender, EventArgs args)
        {
            try
            {
                OnSliderChange.IsVisible = false;
                OnClickUpImage.IsVisible = true;
                OnClickDownImage.IsVisible = false;
                OnClickHandHistoryImage.IsVisible = true;
                OnClickHandHistoryLable.IsVisible = true;
                OnClickReturnImage.IsVisible = true;
                OnClickReturnLable.IsVisible = true;
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickHandHistory() {e.Message} {e. StackTrace}");
            }
        }
        /// <summary>
        /// Brings back the detail pane and hides the round list, the reverse of OnClickHandHistory.
        /// The return controls themselves stay visible.
        /// </summary>
        void OnClickReturn(object sender, EventArgs args)
        {
            try
            {
                LastHandDetails.IsVisible = true;
                HandHistoryList.IsVisible = false;
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnClickReturn() {e.Message} {e. StackTrace}");
            }
        }

        /// <summary>
        /// Removes the top popup from the Rg.Plugins.Popup navigation stack; popping this page is
        /// what leads to OnDisappearing, which clears the lists and raises PopupClose. PopAsync
        /// returns a task that is not awaited, so this catch only sees exceptions thrown before
        /// that task is returned.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupNavigation.PopAsync();
            }
            catch (Exception e)
            {

                ModCommon.TraceLog($@"Hand History OnBtnClosePopup() {e.Message} {e. StackTrace}");
            }
        }

        /// <summary>
        /// Shows the players of the tapped round in the detail pane and switches panes so that hand
        /// history can be reached but the return controls are hidden.
        /// </summary>
        private void HandHistoryListview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The item is read through dynamic, so Persons is looked up at run time. An item
                // without that member throws and is logged before BindingContext is switched.
                LastHandDetailsListView.ItemsSource = ((dynamic)e.Item).Persons;
                // Making the tapped round the page's BindingContext lets page-level bindings in
                // the detail pane, such as the round name, card images and Value, read from that
                // round. Because this runs after the Persons lookup, a failed lookup leaves the
                // previous context in place.
                BindingContext = e.Item;
                LastHandDetails.IsVisible = true;
                HandHistoryList.IsVisible = false;
                // These four flags are set whatever the up/down state is, so a tap while the
                // slider panel is open makes the hand-history controls visible next to it.
                OnClickHandHistoryImage.IsVisible = true;
                OnClickHandHistoryLable.IsVisible = true;
                OnClickReturnImage.IsVisible = false;
                OnClickReturnLable.IsVisible = false;
            }
            catch (Exception ex)
            {

                ModCommon.TraceLog($@"Hand History OnBtnClosePopup() {ex.Message} {ex. StackTrace}");
            }
        }
    }
    
}
