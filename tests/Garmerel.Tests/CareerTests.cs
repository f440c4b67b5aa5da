/*
 * Each test gets a fresh server in which ann owns the club Aces, and one hand at its table where
 * ann folds. The Phone screen then shows the Career page with her model and waits until the report
 * lists that hand. The tests steer the page with text commands such as tap, type and item. They
 * read the result from the text dump that show returns, polling until an expected piece appears.
 * App.objMainUserViewModel and ClubCommon are statics shared across the "Phone" collection.
 * Dispose therefore moves the screen to a blank page, closes the socket and stops the server.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Career;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>
    /// The CAREER tab on the Phone against the stand-in server, after ann lost one hand (her small blind, 1) at the
    /// Hold'em 1/2 table of her club.
    /// </summary>
    [Collection("Phone")]
    public class CareerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts its own server and
        /// store.
        /// </summary>
        readonly GameServer.Server server = TestServer.Start();
        readonly Screen screen;
        readonly int clubId, tableId;
        readonly long userId;

        public CareerTests()
        {
            GameServer.GameTable table;
            // The running server reads the store from its own threads, so the user, club and table
            // are added under the store's lock.
            lock (server.Store.Lock)
            {
                userId = server.Store.AddUser("ann", "secret", "ann@mail.test").Id;
                var club = new GameServer.Club { Id = server.Store.NextId(), Name = "Aces", OwnerId = userId };
                club.Members.Add(new GameServer.Member { UserId = userId, Role = "OWNER", Accepted = true });
                server.Store.Clubs.Add(club);
                clubId = club.Id;
                table = new GameServer.GameTable { Id = server.Store.NextId(), ClubId = club.Id, Name = "Aces 1/2" };
                server.Store.Tables.Add(table);
            }
            tableId = table.Id;
            TestServer.PlayAndFold(server, "ann", table.Id);
            // The model has to be in place before Career is shown. VIPTitle starts empty, which is
            // what makes a row open the no-card toast until a test sets GoldCard.
            screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel = new MainUserViewModel(null, null) { UserId = userId, UserEmail = "ann", VIPTitle = "" });
            screen.Show(() => new Career());
            // Every test starts from a report that has already loaded the one hand.
            WaitForScreen("Hands 1");
        }

        public void Dispose()
        {
            // Showing a blank page takes Career off the screen before its socket is closed and the
            // server stops.
            screen.Show(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            server.Stop();
        }

        [Fact]
        public void TheReportListsTheHandOfTheGameTypeAndDays()
        {
            // The club row reads club name, blinds 1/2 and ann's result of -1.00 chips.
            string club = screen.Run("show");
            Assert.Contains("Aces | IconClock | 1 h | icontopup | 1/2 | -1.00", club);

            screen.Run("tap lblHeader");
            // With the PLO filter the list is empty; the hand only shows again under NLH.
            screen.Run("tap PLO");
            Assert.Contains("list GameHandList: 0 rows", WaitForScreen("Hands 0"));

            screen.Run("tap lblHeader");
            // The lobby list is empty as well, because the hand was played at a club table.
            screen.Run("tap Lobby Game");
            screen.Run("tap NLH");
            Assert.Contains("list LobbyGameHandList: 0 rows", WaitForScreen("lblHeader [Label]: Lobby NLH"));

            screen.Run("tap lblHeader");
            screen.Run("tap Club");
            screen.Run("tap NLH");
            WaitForScreen("Hands 1");
            // A start date of tomorrow leaves today's hand outside the period, so the count drops
            // to 0.
            screen.Run("type StartDatePicker " + DateTime.Today.AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            Assert.Contains("list GameHandList: 0 rows", WaitForScreen("Hands 0"));
        }

        [Fact]
        public void TheChartsShowTheChipsOfTheirDayWeekAndMonthForThePeriod()
        {
            // This finds the Monday of the current week. On a Sunday, DayOfWeek is 0 and (0+6)%7 =
            // 6 days back; on a Wednesday it is (3+6)%7 = 2 days back.
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            var week = WaitForScreen("WeekView [ChartView]: ", "tap lblWeek");
            Assert.Contains(monday.ToString("yyyy-MM-dd") + " -1", week);
            Assert.DoesNotContain("DayView", week);

            // The period from this week's Monday: its one week.
            screen.Run("type StartDatePicker " + monday.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            // The trailing "\n" checks that Monday's week, with -1, is the only entry in the week
            // chart.
            WaitForScreen("WeekView [ChartView]: " + monday.ToString("yyyy-MM-dd") + " -1\n");
            // The month chart keys its entries by yyyy-MM, and the same -1 appears for the current
            // month.
            Assert.Contains(DateTime.Today.ToString("yyyy-MM") + " -1\n", WaitForScreen("MonthView [ChartView]: ", "tap lblMonth"));
        }

        [Fact]
        public void AReportRowOpensTheClubDataOnlyForAVipCard()
        {
            Assert.Contains("toast: Purchase Gold Card or above for more details data", screen.Run("item GameHandList 0"));

            // Once the card title is set, the same row opens ClubData and sets ClubCommon to ann's
            // club and her OWNER role.
            App.objMainUserViewModel.VIPTitle = "GoldCard";
            screen.Run("item GameHandList 0");
            WaitFor(() => screen.Run("show").Contains("== ClubData"));
            Assert.Equal(clubId, ClubCommon.CurrentClubID);
            Assert.Equal("OWNER", ClubCommon.ClubAccess);

            // A lobby row has no club: it opens nothing.
            var lobby = new GameServer.GameTable { Id = server.Store.NextId(), Name = "Lobby 1/2" };
            lock (server.Store.Lock) server.Store.Tables.Add(lobby);
            TestServer.PlayAndFold(server, "ann", lobby.Id);
            // These commands close ClubData and switch to lobby games, passing through PLO back to
            // NLH. The lobby list then counts the new hand, with the label "Hands : 1" rather than
            // the club list's "Hands 1".
            screen.RunAll("tap ImgClosePopup\ntap lblHeader\ntap Lobby Game\ntap PLO\ntap lblHeader\ntap NLH");
            WaitForScreen("Hands : 1");
            Assert.Contains("== Career", screen.RunAll("item LobbyGameHandList 0\nwait 0.3\nshow"));
            // The lobby row left CurrentClubID at the club opened earlier.
            Assert.Equal(clubId, ClubCommon.CurrentClubID);
        }

        [Fact]
        public void TheSitAndGoFilterHoldsTheHandsOfTheClubsSitAndGos()
        {
            // The club's sit and go for ann and bob, all in with the blinds (10/20) from the first hand.
            var sng = new GameServer.Tournament { Id = server.Store.NextId(), ClubId = clubId, Name = "Quick", GameId = 8, MaxPlayers = 2, StartingChips = 10, Start = DateTime.UtcNow };
            lock (server.Store.Lock)
            {
                sng.Players.AddRange(new[] { userId, server.Store.AddUser("bob", "secret", "bob@mail.test").Id });
                server.Store.Tournaments.Add(sng);
            }
            // The test waits up to 60 seconds for the server to set the tournament's Status to
            // "F".
            WaitFor(() => sng.Status == "F", 60);
            int hands;
            // The expected count comes from the server's own record, because the sit and go may
            // take more than one hand.
            lock (server.Store.Lock) hands = GameServer.TableServer.Played(server.Store).Count(r => r.UserId == userId && r.Tourney == sng);

            screen.Run("tap lblHeader");
            screen.Run("tap SNG");
            // The sit and go row is picked out by its 10/20 blinds.
            Assert.Contains("Hands " + hands, WaitForScreen("| 10/20 |"));
        }

        [Fact]
        public void TheInfoEntryShowsTheStatDefinitions()
        {
            Assert.Contains("== CareerNotice", screen.Run("tap ImgInfo"));
            Assert.Contains("alert2 [Label]: Short for 'Preflop Raise'", screen.Run("show"));
            Assert.Contains("== Career", screen.Run("tap ImgClosePopup"));
        }

        [Fact]
        public void TheFiguresCountTheActionsOfEachHand()
        {
            // A second hand: ann raises before the flop (by no more than the house calls) and bets first on it, the house
            // calls; then she checks to the end.
            using (var client = new TcpClient("127.0.0.1", ModCommon.TABLE_PORT))
            {
                // Each line starting MOVE\t1\t gets an answer from ann. ROUND lines count the
                // streets: before the first she answers RAISE 2, after it BET 4, and after that
                // CHECK. The loop ends at the WINNER line.
                var reader = TestServer.Sit(client, "ann", tableId, out var writer);
                string line;
                int street = 0;
                while ((line = reader.ReadLine()) != null && !line.StartsWith("WINNER\t"))
                {
                    if (line.StartsWith("ROUND")) street++;
                    if (line.StartsWith("MOVE\t1\t")) writer.WriteLine(street == 0 ? "RAISE\tann\t2" : street == 1 ? "BET\tann\t4" : "CHECK\tann\t0");
                }
                // The report is only asked again once the server has recorded this second hand.
                WaitFor(() => { lock (server.Store.Lock) return GameServer.TableServer.Played(server.Store).Count > 1; });
            }
            // The report is asked again when the days change.
            string shown = WaitForScreen("Hands 2", "type StartDatePicker " + DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            // Over two hands ann put money in voluntarily and raised before the flop only in this
            // one, so VPIP and PFR are both 1 of 2, or 50%. No one raised before her, so there is
            // no 3-Bet. She bet the flop after her preflop raise, so C-Bet is 1 of 1.
            Assert.Contains("VPIP 50%", shown);
            Assert.Contains("PFR 50%", shown);
            Assert.Contains("3-Bet 0%", shown);
            Assert.Contains("C-Bet 100%", shown);
        }

        /// <summary>
        /// The command runs once, then show repeats until the text appears. The condition is
        /// checked at least once, so the returned text always comes from a show and never from the
        /// command itself.
        /// </summary>
        string WaitForScreen(string text, string command = "show")
        {
            string shown = screen.Run(command);
            WaitFor(() => (shown = screen.Run("show")).Contains(text));
            return shown;
        }

        /// <summary>
        /// The condition is polled every 100 ms, and the test fails with "timed out" after the
        /// given number of seconds (15 by default). A condition that is already true returns at
        /// once.
        /// </summary>
        static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(seconds), "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
