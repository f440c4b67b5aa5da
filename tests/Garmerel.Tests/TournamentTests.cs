/*
 * Runs the app's tournament, sit-and-go and new-table pages on the Phone against one in-process
 * game server shared by every test in the class. TournamentServer starts that server and its user
 * ann. Each test points the app's settings at it, makes its own tournaments in the server's store
 * under the store lock, logs a user in on the lobby socket, opens a page and drives it with screen
 * commands. The server's replies arrive off the Phone's thread, so the tests poll with Until,
 * Shows or WaitFor. They then check the store's state.
 */
using System;
using System.Globalization;
using System.Linq;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.GlobalTournaments;
using Garmerel.Views.NewTable;
using GameServer;
using Newtonsoft.Json.Linq;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>One game server stand-in for the tournament tests; each test makes its own tournaments.</summary>
    public class TournamentServer : IDisposable
    {
        public readonly Server Server = new Server();
        public readonly User Ann;
        /// <summary>
        /// The three ports are picked once here; Server.Start binds them and Use writes the same
        /// values into the app's settings.
        /// </summary>
        readonly int http = TestServer.FreePort(), lobby = TestServer.FreePort(), table = TestServer.FreePort();

        public TournamentServer()
        {
            Server.Start(http, lobby, table);
            // Every test that passes no user acts as ann; her password "pw" matches the LOGIN line
            // that Open sends.
            Ann = Server.Store.AddUser("ann", "pw", "ann@mail.test");
        }

        /// <summary>Points the app's settings at this server.</summary>
        public void Use()
        {
            ModCommon.ServerPath = $"http://127.0.0.1:{http}/";
            ModCommon.PORT = lobby;
            ModCommon.TABLE_PORT = table;
        }

        /// <summary>
        /// xUnit disposes the class fixture after the last test in the class, so the server
        /// outlives every test that shares it.
        /// </summary>
        public void Dispose() => Server.Stop();
    }

    /// <summary>The tournament and new-table jobs, each from its page on the Phone, against the stand-in server.</summary>
    [Collection("Phone")]
    public class TournamentTests : IClassFixture<TournamentServer>, IDisposable
    {
        readonly Server server;
        readonly User ann;
        /// <summary>
        /// Stays null until a test calls Open; Dispose uses that to skip the disconnect in tests
        /// that never showed a page.
        /// </summary>
        Screen screen;

        public TournamentTests(TournamentServer fixture)
        {
            // Each test instance points the app's static settings at the server again, because
            // another test may have repointed them.
            fixture.Use();
            server = fixture.Server;
            ann = fixture.Ann;
        }

        public void Dispose()
        {
            // The disconnect runs on the Phone's thread; the null-conditionals skip it when no
            // view model or socket client was made.
            if (screen != null) PhoneDevice.Invoke(() => App.objMainUserViewModel?.objAsyncSocketClient?.Disconnect());
        }

        /// <summary>Logs ann (or the user) in on the lobby socket, then shows the page.</summary>
        string Open(Func<Page> page, User user = null)
        {
            user = user ?? ann;
            // A blank page is shown first, so the login below has a running screen before the page
            // under test is built.
            screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() =>
            {
                // OpenGameLobby is replaced by an empty delegate, so the login reply does not
                // navigate away from the page the test shows.
                App.objMainUserViewModel = new MainUserViewModel(null, null) { OpenGameLobby = delegate { } };
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGIN\t{user.UserName}\tpw\t1\n");
            });
            // Both the user id and a positive chip count are required, so the page below opens
            // only after the login reply has been processed.
            Until(() => App.objMainUserViewModel.UserId == user.Id && App.objMainUserViewModel.PlayerChip > 0);
            screen.Show(page);
            return screen.Run("show");
        }

        /// <summary>Waits until the condition holds (replies arrive off the main thread), then shows the screen.</summary>
        string Until(Func<bool> done)
        {
            // Polls at most 100 times, 100 ms apart, so it waits about 10 s. The condition runs
            // through PhoneDevice.Invoke on the Phone's thread. It does not fail on timeout;
            // callers assert afterwards.
            for (int i = 0; i < 100 && !PhoneDevice.Invoke(done); i++)
                System.Threading.Thread.Sleep(100);
            return screen.Run("show");
        }

        /// <summary>The screen's line that holds the text.</summary>
        static string Line(string shown, string text) => shown.Split('\n').FirstOrDefault(l => l.Contains(text)) ?? "";

        /// <summary>Waits until the screen shows the text; returns the screen.</summary>
        string Shows(string text, int seconds = 10)
        {
            string shown = screen.Run("show");
            // With the default of 10 seconds this reads the screen up to 100 times. It returns the
            // last screen even if the text never came, so callers' assertions report what was
            // shown.
            for (int i = 0; i < seconds * 10 && !shown.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                shown = screen.Run("show");
            }
            return shown;
        }

        Tournament AddTournament(int clubId = 0, double buyIn = 0, string status = "R")
        {
            lock (server.Store.Lock)
            {
                // NextId also names the tournament, e.g. "Cup 42", so tests can find its row by a
                // unique name.
                int id = server.Store.NextId();
                // ann owns every tournament made here, so her details page offers the club owner's
                // administration tab when ClubId is nonzero.
                var t = new Tournament { Id = id, ClubId = clubId, Name = "Cup " + id, BuyIn = buyIn, Status = status, OwnerId = ann.Id };
                server.Store.Tournaments.Add(t);
                return t;
            }
        }

        User NewUser()
        {
            lock (server.Store.Lock)
            {
                int n = server.Store.NextId();
                return server.Store.AddUser("p" + n, "pw", $"p{n}@mail.test");
            }
        }

        /// <summary>A tournament of these players with the rules its create request sent, whose start has come; waits until it runs.</summary>
        Tournament Started(int gameId, object settings, double chips, params User[] players)
        {
            var t = AddTournament();
            lock (server.Store.Lock)
            {
                (t.GameId, t.MaxPlayers, t.StartingChips, t.Settings) = (gameId, players.Length, chips, JObject.FromObject(settings));
                // MaxPlayers equals the number of given players, so the tournament is full.
                t.Players.AddRange(players.Select(u => u.Id));
                // A start of now makes the tournament due at once; the test then waits up to 10 s
                // for status "A" and fails on timeout.
                t.Start = DateTime.UtcNow;
            }
            WaitFor(() => t.Status == "A", 10);
            return t;
        }

        static void WaitFor(Func<bool> done, int seconds)
        {
            // Polls every 100 ms, seconds × 10 times, then asserts the condition once more so a
            // timeout fails the test.
            for (int i = 0; i < seconds * 10 && !done(); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(done(), "timed out");
        }

        /// <summary>Opens a page as the lobby and the club page do: a modal page.</summary>
        string OpenModal(Func<Page> page, User user = null)
        {
            Open(() => new ContentPage(), user);
            // The page factory runs inside Invoke, so the page is built on the Phone's thread and
            // pushed modally over the blank logged-in page.
            PhoneDevice.Invoke(() => Application.Current.MainPage.Navigation.PushModalAsync(page()));
            return screen.Run("show");
        }

        string OpenDetails(Tournament t, User user = null)
        {
            // The two flags both come from whether the tournament belongs to a club.
            OpenModal(() => new TournamentGameDetails(new Models.MTTTable { TourID = t.Id, Status = "Registering" }, t.ClubId != 0, t.ClubId != 0), user);
            return Shows("Start : 2");
        }

        /// <summary>The player picks a value in a picker's dialog: it gets the focus, changes, and loses it.</summary>
        [Fact]
        public void RegisteringFromTheDetailsSendsTheRegistrationAndCloses()
        {
            var t = AddTournament();
            // ann is not among the players yet, so the details button reads Register.
            Assert.EndsWith(" Register", Line(OpenDetails(t), "BtnObserveTable"));

            screen.Run("tap BtnObserveTable");
            Shows("Are you sure to register?");
            var shown = screen.Run("tap BtnConfirm");

            Until(() => t.Players.Contains(ann.Id));
            Assert.Contains(ann.Id, t.Players);
            // The screen after the confirm tap no longer contains the details page, so registering
            // closed it.
            Assert.DoesNotContain("TournamentGameDetails", shown);
        }

        [Fact]
        public void TheDetailsTabsShowEntriesAndRewards()
        {
            var t = AddTournament(buyIn: 50);
            // With one entry at a buy-in of 50, the rewards tab checked below pays place 1 half
            // the pool: 50 % of 50 = 25.
            t.Players.Add(ann.Id);
            OpenDetails(t);

            screen.Run("tap LblEntries");
            var entries = Shows("Enrolled :1");
            Assert.Contains("EntrollMent [Label]: Enrolled :1", entries);
            Assert.Contains("| ann | Payout", entries);
            screen.Run("tap LblRewards");
            Assert.Contains("1 | 50 % | 25", Shows("50 %"));
            var blinds = screen.Run("tap ImgBlindStructure");
            Assert.Contains("BlindStructurePopup", blinds);
            // The blind structure's first row shows the 10/20 blinds.
            Assert.Contains("1 | 10/20 | 0", blinds);
            screen.Run("tap ImgClosePopup");
            Assert.Contains("TournamentPStructure", screen.Run("tap ImgInfo"));
        }

        [Fact]
        public void UnregisteringGivesTheBuyInBack()
        {
            var t = AddTournament(buyIn: 100);
            // The balance is read before registering, so the final check shows that registering
            // and then unregistering leave it unchanged.
            double chips = ann.Chips;
            server.Api.Register(t, ann, true);
            // Registered through the server API first, so the button reads Unregister.
            Assert.EndsWith(" Unregister", Line(OpenDetails(t), "BtnObserveTable"));

            screen.Run("tap BtnObserveTable");
            screen.Run("tap BtnConfirm");

            Until(() => !t.Players.Contains(ann.Id));
            Assert.Empty(t.Players);
            Assert.Equal(chips, ann.Chips);
        }

        [Fact]
        public void TheClubOwnerCancelsATournament()
        {
            // Club 7 makes the details page show the Administation tab to ann as owner.
            var t = AddTournament(clubId: 7);
            OpenDetails(t);

            screen.Run("tap Administation");
            screen.Run("tap BtnCancelTourney");
            screen.Run("tap BtnConfirm");

            Until(() => t.Status == "C");
            Assert.Equal("C", t.Status);
        }

        [Fact]
        public void TheClubOwnerResetsTheStartTime()
        {
            var t = AddTournament(clubId: 7);
            var day = DateTime.Now.Date.AddDays(1);
            // The start is stored in UTC; tomorrow at 15:30 local time is converted before
            // storing.
            t.Start = day.AddHours(15.5).ToUniversalTime();
            OpenDetails(t);
            screen.Run("tap Administation");
            screen.Run("tap BtnResetTime");

            // The time dialog opens on the afternoon start, not twelve hours before it.
            Assert.Equal(new TimeSpan(15, 30, 0), PhoneDevice.Invoke(() => Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Last().FindByName<TimePicker>("MTTStartTime").Time));

            // The date and time dialogs: the player picks tomorrow at 20:30.
            screen.Run("type MTTStartDate " + day.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            // The date is typed in invariant MM/dd/yyyy form, so the test behaves the same under
            // any current culture.
            screen.Run("type MTTStartTime 20:30");
            screen.Run("tap BtnConfirm");

            // 20:30 local on that day is day + 20.5 h, compared after the same UTC conversion the
            // server stored.
            Until(() => t.Start == day.AddHours(20.5).ToUniversalTime());
            Assert.Equal(day.AddHours(20.5).ToUniversalTime(), t.Start);
        }

        [Fact]
        public void TheClubOwnerCreatesACashTable()
        {
            // The new table is made in club 7. Only its name is typed, so the checked values 9
            // seats, 20 to act and blinds 1/2 come from the form's own defaults.
            ClubCommon.CurrentClubID = 7;
            OpenModal(() => new CreateTable());

            screen.Run("type TableName Friday");
            screen.Run("tap BtnStart");

            Until(() => server.Store.Tables.Any(x => x.Name == "Friday"));
            var table = server.Store.Tables.Single(x => x.Name == "Friday");
            Assert.Equal((7, 9, 20, 1.0, 2.0), (table.ClubId, table.MaxPlayers, table.TimeToAct, table.SmallBlind, table.BigBlind));
        }

        [Fact]
        public void TheClubOwnerCreatesAnMttStartingAtThePickedTime()
        {
            ClubCommon.CurrentClubID = 7;
            OpenModal(() => new CreateTable());
            screen.Run("tap BtnMTT1");
            screen.Run("type MTTTournamentName Sunday");
            screen.Run("type MTTBuyIn 100");
            var day = DateTime.Now.Date.AddDays(2);
            screen.Run("type MTTStartDate " + day.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            screen.Run("type MTTStartTime 14:00");

            Assert.Contains("Start : " + day.AddHours(14).ToString("MM/dd/yyyy HH:mm"), screen.Run("show"));
            screen.Run("tap ImgMTTStart");

            Until(() => server.Store.Tournaments.Any(x => x.Name == "Sunday"));
            var t = server.Store.Tournaments.Single(x => x.Name == "Sunday");
            // A typed buy-in of 100 is stored as 90 plus a fee of 10, a 10 % fee taken from the
            // total.
            Assert.Equal((7, 9, 90.0, 10.0), (t.ClubId, t.GameId, t.BuyIn, t.Fee));
            // The picked local 14:00 appears on the screen in local form and is stored in UTC.
            Assert.Equal(day.AddHours(14).ToUniversalTime(), t.Start);
        }

        [Fact]
        public void TheClubOwnerCreatesASitAndGo()
        {
            ClubCommon.CurrentClubID = 7;
            OpenModal(() => new CreateTable());
            screen.Run("tap BtnSitngo1");
            screen.Run("tap STableType1");
            screen.Run("type STableName Quick");
            screen.Run("type SBuyIn 0");

            screen.Run("tap ImgSNGStart");

            Until(() => server.Store.Tournaments.Any(x => x.Name == "Quick"));
            var t = server.Store.Tournaments.Single(x => x.Name == "Quick");
            // A typed buy-in of 0 is checked as buy-in plus fee, so no fee is added to a free
            // sit-and-go.
            Assert.Equal((7, 8, 6, 0.0), (t.ClubId, t.GameId, t.MaxPlayers, t.BuyIn + t.Fee));
        }

        [Fact]
        public void TheTournamentTableShowsTheRunningTournamentsInfo()
        {
            var bob = NewUser();
            // ann plays, so tapping the button enters the running table.
            var t = Started(9, new { }, 1500, ann, bob);
            OpenDetails(t);
            screen.Run("tap BtnObserveTable");
            Assert.Contains("== CCGameTable", Shows("== CCGameTable"));

            // The results icon at the table's top right.
            screen.Run("touch 645 1195");
            var shown = Shows("Blinds : 10");

            Assert.Contains("== RunningTourneyInfo", shown);
            // The first level at 10/20 and the next at 15/30 match the structure shown on the
            // details page.
            Assert.Contains("Blinds : 10/20 (0 )", shown);
            Assert.Contains("Next blinds : 15/30 (0 )", shown);
            var ranking = screen.Run("tap lblRanking");
            Assert.Contains("ann", ranking);
            Assert.Contains(bob.NickName, ranking);
        }

        [Fact]
        public void AnMttStartsAtItsTimeItsPlayersEnterOthersWatchAndTheBlindsRise()
        {
            // BlindUp is given in minutes: 0.15 × 60 = 9 s per level, and TimeToAct 1 keeps hands
            // short enough for a level to pass within the 60 s wait.
            var mine = Started(9, new { TimeToAct = 1, BlindUp = 0.15 }, 1500, ann, NewUser());
            Assert.EndsWith(" Enter", Line(OpenDetails(mine), "BtnObserveTable"));
            screen.Run("tap BtnObserveTable");
            var shown = Shows("Blinds: 10 / 20");
            Assert.Contains("ann", shown);
            // A level lasts 9 s; a hand after it plays at higher blinds.
            WaitFor(() => !screen.Run("show").Contains("Blinds: 10 / 20"), 60);
            Assert.Contains("Blinds: 15 / 30", screen.Run("show"));

            var bob = NewUser();
            var other = Started(9, new { }, 1500, bob, NewUser());
            // ann is not in this second tournament, so the button offers Observe and the table
            // shows bob's name.
            Assert.EndsWith(" Observe", Line(OpenDetails(other), "BtnObserveTable"));
            screen.Run("tap BtnObserveTable");
            Assert.Contains(bob.NickName, Shows(bob.NickName));
        }

        [Fact]
        public void ABustedPlayerTakesTheRebuyHeIsOffered()
        {
            // The rebuy offer stays open 60 s, long enough for the page to open and the tap to
            // land.
            server.Tables.OfferSeconds = 60;
            // All in with the blinds: the first hand's loser is out of chips.
            var t = Started(8, new { TimeToAct = 1, Rebuys = 1, RebuyCost = 50 }, 10, NewUser(), NewUser());
            long loser = 0;
            // The assignment inside the lambda keeps the loser's id once a player with no chips
            // appears; 0 means none yet.
            WaitFor(() => (loser = t.Players.FirstOrDefault(id => t.Chips[id] == 0)) != 0, 40);
            var user = server.Store.User(loser);
            double chips = user.Chips;

            OpenDetails(t, user);
            screen.Run("tap BtnObserveTable");
            // 0/1 shows that none of the one allowed rebuy has been used.
            Assert.Contains("lblTotalRebuyValue [Label]: 0/1", Shows("TourneyAddOnRebuy"));
            screen.Run("tap ImgRebuy1");

            WaitFor(() => t.Rebuys.ContainsKey(loser), 10);
            // The rebuy costs the RebuyCost of 50 from the user's balance and keeps him out of the
            // Out list.
            Assert.Equal(chips - 50, user.Chips);
            Assert.DoesNotContain(loser, t.Out);
        }

        [Fact]
        public void APlayerAtTheRebuyThresholdIsOfferedTheRebuyWithItsFee()
        {
            server.Tables.OfferSeconds = 60;
            // Both start at the threshold: the first hand's loser is offered the rebuy of 100, which holds the buy-in's 10 % fee.
            var t = Started(9, new { TimeToAct = 1, Rebuys = 1, RebuyCost = 100, RebuyThreshold = 1500 }, 1500, NewUser(), NewUser());
            // The buy-in split is set after the start, so the rebuy offer shows its 100 as 90 +
            // 10.
            lock (server.Store.Lock) (t.BuyIn, t.Fee) = (90, 10);
            long loser = 0;
            // TryGetValue is used because a player may have no chip entry yet; any count below
            // 1500 marks the hand's loser.
            WaitFor(() => { lock (server.Store.Lock) return (loser = t.Players.FirstOrDefault(id => t.Chips.TryGetValue(id, out var c) && c < 1500)) != 0; }, 40);

            OpenDetails(t, server.Store.User(loser));
            screen.Run("tap BtnObserveTable");
            Assert.Contains("lblRebuyCostValue [Label]: 90 + 10", Shows("TourneyAddOnRebuy"));
            screen.Run("tap ImgRebuy1");
            WaitFor(() => t.Rebuys.ContainsKey(loser), 10);
        }

        [Fact]
        public void NoHandIsDealtDuringTheCreatorsBreak()
        {
            // 3 s of play, then a break of 30 s; ann watches.
            var t = Started(9, new { TimeToAct = 1, BreakAfterEvery = 0.05, BreakForMinute = 0.5 }, 1500, NewUser(), NewUser());
            OpenDetails(t);
            screen.Run("tap BtnObserveTable");
            // Waits up to 20 s, long enough for the 3 s of play to end and the break screen to
            // appear.
            Assert.Contains("Tournament resumes in: 00:", Shows("Tournament resumes in", 20));
            // Counts the played-hand records of this tournament under the store lock; equal counts
            // 3 s apart show that no hand was dealt in the break.
            int Hands() { lock (server.Store.Lock) return TableServer.Played(server.Store).Count(r => r.Tourney == t); }
            int before = Hands();
            System.Threading.Thread.Sleep(3000);
            Assert.Equal(before, Hands());
        }

        [Fact]
        public void APlayerTakesTheAddOnWhenTheRebuyPeriodIsOver()
        {
            server.Tables.OfferSeconds = 60;
            // BlindUp 0.02 gives levels of 1.2 s. The add-on gives 500 chips for 20.
            var t = Started(9, new { TimeToAct = 1, BlindUp = 0.02, RebuyPeriod = 1, AddOn = "1.0x", AddonChips = 500, AddonCost = 20 }, 1500, ann, NewUser());
            // The test waits until the server has offered ann the add-on, then reads her balance
            // so the charge of 20 can be checked.
            WaitFor(() => t.AddOnsOffered.Contains(ann.Id), 20);
            double chips = ann.Chips;

            OpenDetails(t);
            screen.Run("tap BtnObserveTable");
            Shows("ImgAddOn");
            screen.Run("tap ImgAddOn");

            WaitFor(() => t.AddOns.Contains(ann.Id), 10);
            Assert.Equal(chips - 20, ann.Chips);
        }

        [Fact]
        public void AFullSitAndGoStartsItsTablesBreakAndTheLastPlayerLeftTakesThePrizes()
        {
            User a = NewUser(), b = NewUser(), c = NewUser();
            var early = AddTournament();
            var sng = AddTournament(buyIn: 100);
            lock (server.Store.Lock)
            {
                // An MTT short of its least entries does not start.
                early.Settings = new JObject { ["MinPlayers"] = 3 };
                early.Players.AddRange(new[] { a.Id, b.Id });
                early.Start = DateTime.UtcNow;
                // Tables of two: the player alone at the second one moves when a player of the first is out.
                (sng.GameId, sng.MaxPlayers, sng.StartingChips, sng.Settings) = (8, 3, 10, new JObject { ["TimeToAct"] = 1, ["TableSize"] = 2 });
                foreach (var u in new[] { a, b, c }) server.Api.Register(sng, u, true);
            }

            // Up to 60 s for the sit-and-go to finish with status "F".
            WaitFor(() => sng.Status == "F", 60);
            var places = sng.Ranking;
            // The Out list holds the busted players in bust order, so third place is out first,
            // then second.
            Assert.Equal(new[] { places[2], places[1] }, sng.Out);
            // A pool of 300: 50/30/20 %.
            Assert.Equal(new[] { 150.0, 90, 60 }.Select(prize => 10000 - 100 + prize), places.Select(id => server.Store.User(id).Chips));
            Assert.Equal("R", early.Status);
        }

        [Fact]
        public void TheLobbyListsTheTournamentsWithTheirEntries()
        {
            var t = AddTournament(buyIn: 100);
            // An id with no user still counts as one entry in the lobby row.
            t.Players.Add(12345);

            var shown = Open(() => new Tournaments());
            shown = Shows(t.Name);

            Assert.Contains("Daily Freeroll", shown);
            var row = Line(shown, t.Name);
            // The row shows the buy-in and the fee as 100+0, and one entry.
            Assert.Contains("| 100+0 |", row);
            Assert.Contains("| 1 |", row);
        }

        [Fact]
        public void ATurboTournamentsDetailsShowTheTurboBlinds()
        {
            var t = AddTournament();
            // The turbo structure is set through the settings' BlindStructure value; the details'
            // blind popup must then show the Turbo tab.
            lock (server.Store.Lock) t.Settings = new JObject { ["BlindStructure"] = 5 };
            Open(() => new Tournaments());
            // The item command takes the row's leading field before the first ':', read from the
            // lobby line that holds the tournament's name.
            screen.Run("item ListTournamentTab " + Line(Shows(t.Name), t.Name).Trim().Split(':')[0]);
            Shows("Start : 2");
            Assert.Contains("lblStandardTab1 [Label]: Turbo", screen.Run("tap ImgBlindStructure"));
        }

        [Fact]
        public void TheRankingShowsItsLists()
        {
            Open(() => new Tournaments());

            // The control5 tap opens the ranking page.
            var shown = screen.Run("tap control5");

            Assert.Contains("TournamentRanking", shown);
            Assert.Contains("smallfish110", shown);
        }
    }
}
