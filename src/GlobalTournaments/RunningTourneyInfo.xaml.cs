/*
 * Shows a popup with live details of a running tournament. When it appears, it passes the
 * tournament ID to a TournamentViewModel, fetches the tournament data through it, copies the first
 * summary record into formatted view-model properties and binds the ranking, prize, table and
 * blind lists to four list views. Two one-second timers then run: a SharedTimer that advances the
 * elapsed tournament duration, and a System.Timers.Timer that counts levelChangeCounter down and
 * shows it as a clock string. Tab handlers choose which list is visible through BtnTabActive, and
 * both close paths stop the timers and raise PopupClose.
 */
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RunningTourneyInfo : Rg.Plugins.Popup.Pages.PopupPage
    {
        
        /// <summary>
        /// Set by the caller before the popup appears; OnAppearing copies it into the view model
        /// before the fetch, so the request uses this ID.
        /// </summary>
        public string myTourneyID;
        /// <summary>
        /// Seconds until the next level, as text; OnAppearing parses it into levelChangeCounter,
        /// and when it is null the counter keeps its previous value.
        /// </summary>
        public string myLevelChangeTime;
        /// <summary>
        /// Created lazily in BindDataToSettingsListView and set back to null whenever it is
        /// stopped, so the null checks know whether a live timer exists.
        /// </summary>
        System.Timers.Timer levelChangeTimer;
        /// <summary>
        /// Remaining seconds, decremented once per tick by OnTimedEvent.
        /// </summary>
        int levelChangeCounter;
        TournamentViewModel vm;
        Models.RecdTourneyListFinalList ObjRecdTourneyListFinalList;
        /// <summary>
        /// Holds whatever SharedTimer.Start returned, which is what the close paths later stop.
        /// </summary>
        SharedTimer TournamentTimer;
        /// <summary>
        /// Raised by both close paths just before the popup is popped.
        /// </summary>
        public event PopupCloseDelegate PopupClose;
        public RunningTourneyInfo()
        {
            // The view model is bound before InitializeComponent, so XAML bindings resolve against
            // it from the start.
            vm = new TournamentViewModel(0);
            BindingContext = vm;
            InitializeComponent();
            TourneyRunningRankingList.ItemTemplate = CreateRankingItemTemplate();
            TourneyRunningPrizeList.ItemTemplate = CreatePayoutTemplate();
            // Each table row template receives this page through parentValues, so row code can
            // reach back to the popup.
            TourneyRunningTableList.ItemTemplate = new DataTemplate(() => new TableRowTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            TourneyBlindList.ItemTemplate = new DataTemplate(LoadLevelItemTemplate);
        }
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                vm.TourneyID = myTourneyID;
                // int.Parse throws on non-numeric text; the catch below then logs it and the data
                // fetch on the next line is skipped.
                if (myLevelChangeTime != null)
                {
                    levelChangeCounter = int.Parse(myLevelChangeTime);
                }

                // Not awaited: OnAppearing returns while the fetch is still in flight, and
                // failures inside it are logged by that method's own catch.
                BindDataToSettingsListView();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableCreditForm " + ex.Message.ToString());
            }
        }
        protected override void OnDisappearing()
        {

            try
            {
                base.OnDisappearing();
                // The pop happens only when the popup stack is non-empty, so disappearing after
                // the stack has emptied does not pop again.
                if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count > 0)
                {
                    PopupClose?.Invoke();
                    PopupNavigation.PopAsync();
                }
                // Same teardown as OnBtnClosePopup; nulling the fields makes a second teardown do
                // nothing.
                if (levelChangeTimer != null)
                {
                    levelChangeTimer.Stop();
                    levelChangeTimer.Dispose();
                    levelChangeTimer = null;
                }
                if (TournamentTimer != null)
                {
                    TournamentTimer.Stop();
                    TournamentTimer = null;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Running_TournamnetInfo_OnDisappearing " + ex.Message.ToString());
            }
        }
        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            try
            {
                // Timers are stopped before the popup is popped, so no tick writes to the view
                // model after the close is requested.
                if (levelChangeTimer != null)
                {
                    levelChangeTimer.Stop();
                    levelChangeTimer.Dispose();
                    levelChangeTimer = null;
                }
                if (TournamentTimer != null)
                {
                    TournamentTimer.Stop();
                    TournamentTimer = null;
                }
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnBtnClosePopup " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Only the first element of objTourneyListTopInfo feeds the summary fields. Each detail
        /// list is bound only when non-null, so a missing section keeps its previous ItemsSource.
        /// Any exception is logged, and every step after it is skipped, including list binding and
        /// timer setup.
        /// </summary>
        public async Task BindDataToSettingsListView()
        {
            try
            {
                ObjRecdTourneyListFinalList = await vm.RunningTourneyInfoData();
                // An empty but non-null list throws on index 0, and the catch then skips all
                // remaining binding.
                if (ObjRecdTourneyListFinalList.objTourneyListTopInfo != null)
                {
                    vm.MyPosition = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].MyPosition;
                    vm.LevelChangeTime = "";
                    vm.LevelNo = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].LevelNo;
                    vm.Entries = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].Entries;
                    // Splitting on '/', '(' and ')' turns "100/200(25)" into "100", "200", "25",
                    // "". The first three parts each pass through ToKMB and are rebuilt as "a/b (c
                    // )". A value missing any part throws here.
                    string[] Strcurrlevel = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].CurrentLevel.Split('/', '(', ')');
                    vm.MyCurrentLevel = ModCommon.ToKMB(Convert.ToDouble(Strcurrlevel[0])) + "/" + ModCommon.ToKMB(Convert.ToDouble(Strcurrlevel[1])) + " (" + ModCommon.ToKMB(Convert.ToDouble(Strcurrlevel[2])) + " )";
                    vm.LateReg = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].LateReg;
                    vm.PrizePool = ModCommon.ToKMB(Convert.ToDouble(ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].PrizePool));
                    string[] Strnextlevel = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].NextLevel.Split('/', '(', ')');
                    vm.NextLevel = ModCommon.ToKMB(Convert.ToDouble(Strnextlevel[0])) + "/" + ModCommon.ToKMB(Convert.ToDouble(Strnextlevel[1])) + " (" + ModCommon.ToKMB(Convert.ToDouble(Strnextlevel[2])) + " )";
                    // Elapsed time is the current UTC time minus the parsed running time. Absolute
                    // hours, minutes and seconds are joined; for 1h 5m 9s this gives "1:5:9". That
                    // string is parsed as a time of day, so only its time part matters.
                    // TimeSpan.Hours ranges 0 to 23, so whole days are dropped.
                    DateTime RunningTourneyTime = Convert.ToDateTime(ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].TourneyRunningTime);
                    var time = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now) - RunningTourneyTime;
                    String t = String.Format("{0}:{1}:{2}", Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds));
                    vm.TournamentDuration = Convert.ToDateTime(t);
                    // Each tick adds one second to the duration and rewrites TourneyRunningTime as
                    // HH:mm:ss. Exceptions inside the tick are swallowed, so a failed tick does
                    // not reach the caller.
                    TournamentTimer = new SharedTimer(TimeSpan.FromSeconds(1), () =>
                    {
                        try
                        {
                            vm.TournamentDuration = vm.TournamentDuration.AddSeconds(1);
                            vm.TourneyRunningTime = vm.TournamentDuration.ToString("HH:mm:ss");
                        }
                        catch (Exception)
                        {

                        }
                    }, false).Start();
                    vm.AvgStack = ModCommon.ToKMB(Convert.ToDouble(ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].AvgStack));
                    vm.LargestStack = ModCommon.ToKMB(Convert.ToDouble(ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].LargestStack));
                    vm.SmallestStack = ModCommon.ToKMB(Convert.ToDouble(ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].SmallestStack));
                    vm.TotalBuyIns = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].TotalBuyIns;
                    // A null Rebuys or AddOns value is shown as "0" rather than left blank.
                    if (ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].Rebuys == null)
                    {
                        vm.Rebuys = "0";
                    }
                    else
                    {
                        vm.Rebuys = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].Rebuys;
                    }
                    if (ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].AddOns == null)
                    {
                        vm.AddOns = "0";
                    }
                    else
                    {
                        vm.AddOns = ObjRecdTourneyListFinalList.objTourneyListTopInfo[0].AddOns;
                    }
                    // A timer left over from an earlier fetch is reused instead of recreated, so
                    // OnTimedEvent is never subscribed twice to the same timer.
                    if (levelChangeTimer == null)
                    {
                        levelChangeTimer = new System.Timers.Timer(1000); // 1000 milliseconds = one second
                        levelChangeTimer.Elapsed += OnTimedEvent;
                    }
                    // The timer starts even when the counter is already zero; the first tick then
                    // shows 00:00:00 and tears the timer down.
                    levelChangeTimer.Start();

                }
                if (ObjRecdTourneyListFinalList.objTourneyListRanking != null)
                {
                    TourneyRunningRankingList.ItemsSource = ObjRecdTourneyListFinalList.objTourneyListRanking;
                }
                if (ObjRecdTourneyListFinalList.objTourneyListPrize != null)
                {
                    TourneyRunningPrizeList.ItemsSource = ObjRecdTourneyListFinalList.objTourneyListPrize;
                }
                if (ObjRecdTourneyListFinalList.objTourneyListTables != null)
                {
                    TourneyRunningTableList.ItemsSource = ObjRecdTourneyListFinalList.objTourneyListTables;
                }
                if (ObjRecdTourneyListFinalList.objTourneyListBlinds != null)
                {
                    TourneyBlindList.ItemsSource = ObjRecdTourneyListFinalList.objTourneyListBlinds;
                }
            }

            catch (Exception ex)
            {
                ModCommon.TraceLog("Error BindDataToSettingsListView " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Runs once per second; System.Timers.Timer raises Elapsed on a thread-pool thread here
        /// because no SynchronizingObject is set. The counter is decremented before it is shown.
        /// Starting from 3, the ticks show 00:02, 00:01 and 00:00, and the next tick stops and
        /// disposes the timer.
        /// </summary>
        private void OnTimedEvent(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (levelChangeCounter <= 0)
                {
                    vm.LevelChangeTime = "00:00:00";

                    levelChangeTimer.Stop();
                    levelChangeTimer.Dispose();
                    levelChangeTimer = null;
                }
                else
                {
                    levelChangeCounter--;
                    vm.LevelChangeTime = convertToHHMMSS(Convert.ToDouble(levelChangeCounter));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnTimedEvent2 " + ex.Message.ToString() + ex.StackTrace);
            }
        }
        /// <summary>
        /// Example: 3725 gives seconds 5, minutes floor(125 / 60) = 2 and hours 1, so the result is
        /// "01:02:05". Under one hour the hour part is omitted, so 125 gives "02:05".
        /// </summary>
        private string convertToHHMMSS(double seconds)
        {
        	var secondsValue = seconds % 60;
            var minutesValue = Math.Floor((seconds % 3600) / 60);
            var hoursValue = Math.Floor(seconds / 3600);

            string hoursString = hoursValue == 0 ? "" : doubleDigitFormat(hoursValue) + ":";
            string minutesString = doubleDigitFormat(minutesValue) + ":";
            string secondsString = doubleDigitFormat(secondsValue);
            return (hoursString + minutesString + secondsString);
        }
        /// <summary>
        /// Values below 10 get a leading "0"; larger values use plain ToString, so three-digit
        /// hours show in full.
        /// </summary>
        private string doubleDigitFormat(double num)
        {
            if(num<10)
                return "0" + num;
            else
                return num.ToString();
        }
        /// <summary>
        /// Each tab handler renames the four column headers to match its list and makes exactly one
        /// of the four lists visible.
        /// </summary>
        void OnRankTab(object sender, System.EventArgs args)
        {
            try
            {
                BtnTabActive("Ranking");
                lblLabel1.Text = "Ranking";
                lblLabel2.Text = "Name";
                lblLabel3.Text = "Stack";
                lblLabel4.Text = "R+A";
                TourneyRunningRankingList.IsVisible = true;
                TourneyRunningPrizeList.IsVisible = false;
                TourneyRunningTableList.IsVisible = false;
                TourneyBlindList.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnRankTab " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Shows the payout list with Rank, Percent, Cash and Ticket headers; the data was bound
        /// during the fetch.
        /// </summary>
        void OnPrizeTab(object sender, System.EventArgs args)
        {
            try
            {
                BtnTabActive("Prize");
                lblLabel1.Text = "Rank";
                lblLabel2.Text = "Percent";
                lblLabel3.Text = "Cash";
                lblLabel4.Text = "Ticket";
                TourneyRunningRankingList.IsVisible = false;
                TourneyRunningPrizeList.IsVisible = true;
                TourneyRunningTableList.IsVisible = false;
                TourneyBlindList.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnPrizeTab " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Shows the table list, whose rows were built with a reference back to this page.
        /// </summary>
        void OnTablesTab(object sender, System.EventArgs args)
        {
            try
            {
                BtnTabActive("Tables");
                lblLabel1.Text = "TableName";
                lblLabel2.Text = "Player";
                lblLabel3.Text = "Small";
                lblLabel4.Text = "Large";
                TourneyRunningRankingList.IsVisible = false;
                TourneyRunningPrizeList.IsVisible = false;
                TourneyRunningTableList.IsVisible = true;
                TourneyBlindList.IsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnTablesTab " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the blind-level list built from LoadLevelItemTemplate.
        /// </summary>
        void OnBlindsTab(object sender, System.EventArgs args)
        {
            try
            {
                BtnTabActive("Blinds");
                lblLabel1.Text = "LevelNo";
                lblLabel2.Text = "SmallBlind";
                lblLabel3.Text = "BigBlind";
                lblLabel4.Text = "Ante";
                TourneyRunningRankingList.IsVisible = false;
                TourneyRunningPrizeList.IsVisible = false;
                TourneyRunningTableList.IsVisible = false;
                TourneyBlindList.IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnBlindsTab " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// For the named tab, its Up image is hidden and its Down image shown (opacity 0 and 1);
        /// the other tabs get the reverse. A name that matches no case leaves every button
        /// unchanged.
        /// </summary>
        public void BtnTabActive(string StrBtnName)
        {
            try
            {
                switch (StrBtnName)
                {
                    case "Ranking":
                        btnRankingUp.Opacity = 0;
                        btnRankingDown.Opacity = 1;
                        btnPrizeUp.Opacity = 1;
                        btnPrizeDown.Opacity = 0;
                        btnTablesUp.Opacity = 1;
                        btnTablesDown.Opacity = 0;
                        btnBlindsUp.Opacity = 1;
                        btnBlindsDown.Opacity = 0;
                        break;

                    case "Prize":
                        btnRankingUp.Opacity = 1;
                        btnRankingDown.Opacity = 0;
                        btnPrizeUp.Opacity = 0;
                        btnPrizeDown.Opacity = 1;
                        btnTablesUp.Opacity = 1;
                        btnTablesDown.Opacity = 0;
                        btnBlindsUp.Opacity = 1;
                        btnBlindsDown.Opacity = 0;
                        break;

                    case "Tables":
                        btnRankingUp.Opacity = 1;
                        btnRankingDown.Opacity = 0;
                        btnPrizeUp.Opacity = 1;
                        btnPrizeDown.Opacity = 0;
                        btnTablesUp.Opacity = 0;
                        btnTablesDown.Opacity = 1;
                        btnBlindsUp.Opacity = 1;
                        btnBlindsDown.Opacity = 0;
                        break;

                    case "Blinds":
                        btnRankingUp.Opacity = 1;
                        btnRankingDown.Opacity = 0;
                        btnPrizeUp.Opacity = 1;
                        btnPrizeDown.Opacity = 0;
                        btnTablesUp.Opacity = 1;
                        btnTablesDown.Opacity = 0;
                        btnBlindsUp.Opacity = 0;
                        btnBlindsDown.Opacity = 1;
                        break;
                }

            }

            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-BtnTabActive " + ex.Message.ToString());
            }
        }
    }
}
