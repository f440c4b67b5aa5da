/*
 * Each test starts its own server with two users. It can create a club or a private table through
 * the server's API calls before opening the HOME tab. Home() shows HomePage over a blank screen,
 * then signs in "me" by sending LOGIN over the model's socket, and returns once the model's UserId
 * matches. The tests then tap through the lobby, Play Now and home games, and poll the screen dump
 * or the visible label texts until the expected text appears. The screen is kept in a field so
 * Dispose can clear it, close the socket and stop the server in that order.
 */
using System;
using System.Linq;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Home;
using Newtonsoft.Json.Linq;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The HOME tab's jobs from HomePage on the Phone, signed in against the stand-in server.</summary>
    [Collection("Phone")]
    public class HomeTests : IDisposable
    {
        readonly GameServer.Server server = TestServer.Start();
        readonly GameServer.User me, friend;
        Screen screen;

        public HomeTests()
        {
            me = server.Store.AddUser("me", "pw", "me@home.test");
            friend = server.Store.AddUser("friend", "pw", "friend@home.test");
        }

        public void Dispose()
        {
            // The pages leave the screen, which stops their timers and closes the table's socket.
            screen?.Show(() => new ContentPage());
            // A connection left open would try again when the server stops, into the next tests.
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            server.Stop();
        }

        /// <summary>
        /// The anonymous request object is turned into a JObject, and the server API is called by
        /// name.
        /// </summary>
        JToken Call(string name, object request) => server.Api.Call(name, JObject.FromObject(request));

        /// <summary>Shows the HOME tab, then signs in; the login's reply reloads the club list.</summary>
        Screen Home()
        {
            screen = Screen.Start(() => new ContentPage());
            // OpenGameLobby is a no-op so the login reply leaves HomePage on screen.
            PhoneDevice.Invoke(() => App.objMainUserViewModel = new MainUserViewModel(null, null) { OpenGameLobby = () => { } });
            screen.Show(() => new HomePage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGIN\t{me.UserName}\tpw\t1\n"));
            // The test waits until the login reply has filled in the model's UserId.
            Until(screen, () => App.objMainUserViewModel.UserId == me.Id);
            return screen;
        }

        /// <summary>
        /// The condition gets up to 25 waits of 0.2 s, about five seconds. On failure the message
        /// is the screen dump.
        /// </summary>
        static void Until(Screen screen, Func<bool> done)
        {
            for (int i = 0; i < 25 && !done(); i++) screen.Run("wait 0.2");
            Assert.True(done(), screen.Run("show"));
        }

        /// <summary>The texts of the labels the top page shows (the home games page names none of its labels).</summary>
        static string Labels(Screen screen) => PhoneDevice.Invoke(() =>
        {
            var texts = new System.Collections.Generic.List<string>();
            void Walk(Element e)
            {
                if (e is VisualElement v && !v.IsVisible) return;
                if (e is Label label) texts.Add(label.Text);
                foreach (var child in ((IElementController)e).LogicalChildren) Walk(child);
            }
            Walk(screen.TopPage);
            return string.Join("\n", texts);
        });

        static void WaitLabel(Screen screen, string expected) => Until(screen, () => Labels(screen).Contains(expected));

        /// <summary>Runs the commands, then shows the screen until it holds the text.</summary>
        static string Wait(Screen screen, string commands, string expected)
        {
            string shown = screen.RunAll(commands + "\nshow");
            // The same budget as Until applies: up to 25 rounds of waiting 0.2 s and showing
            // again.
            for (int i = 0; i < 25 && !shown.Contains(expected); i++)
                shown = screen.RunAll("wait 0.2\nshow");
            Assert.True(shown.Contains(expected), shown);
            return shown;
        }

        GameServer.GameTable PrivateTable(GameServer.User owner, string name)
        {
            Call("CreateGamesTable", new { SkinId = 1, UserId = owner.Id, tableName = name, gameid = 1, bigblind = 2, TableShowTime = 1, IsPrivateTable = true });
            // This relies on the newly created table being the last one in the store's list.
            return server.Store.Tables.Last();
        }

        [Fact]
        public void ClubList_ShowsTheClubsAndKeepsTheOwnCount()
        {
            Call("CreateClub", new { SkinId = 1, OwnerId = me.Id, ClubName = "Aces", DiamondDeduct = 0 });
            var screen = Home();
            Wait(screen, "show", "Aces");
            Assert.Equal(1, ModCommon.MyClubCount);
            Wait(screen, "item ClubListView 0", "== ClubHomePage");
        }

        [Fact]
        public void CashLobby_ListsTheTablesOfEachGameAndOpensOne()
        {
            var screen = Home();
            // The Hold'em 1/2 table is listed although this test makes none, so it comes from the
            // server's own set of tables.
            var shown = Wait(screen, "tap ImgLobby", "Hold'em 1/2");
            Assert.DoesNotContain("Omaha 1/2", shown);
            shown = Wait(screen, "tap BtnOmaha1", "Omaha 1/2");
            Assert.DoesNotContain("Hold'em 1/2", shown);
            // Under the sit and go button the cash list is not shown at all.
            Assert.DoesNotContain("list LobbyListView", screen.RunAll("tap BtnSitngo1\nwait 0.3\nshow"));
            Wait(screen, "tap BtnHoldem1\nwait 0.3\nitem LobbyListView 0", "== CCGameTable");
        }

        [Fact]
        public void PlayNow_OpensATableWithAFreeSeat()
        {
            var screen = Home();
            Wait(screen, "tap ImgPlayNow", "== CCGameTable");
        }

        [Fact]
        public void HomeGames_StartAPrivateTable()
        {
            var screen = Home();
            Wait(screen, "tap ImgHomeGames", "== HomeGames");
            Wait(screen, "tap btnStartNewGame", "== CreatePrivateTable");
            Wait(screen, "type txtTableName Friday\ntap ImgStartPrivate", "== HomeGames");
            // The server's record shows the table as private and owned by the signed-in user.
            var table = server.Store.Tables.Single(t => t.Name == "Friday");
            Assert.True(table.IsPrivate);
            Assert.Equal(me.Id, table.OwnerId);
            WaitLabel(screen, "Play Now : " + table.Id);

            // The host's table waits for his Start.
            Assert.False(table.IsStarted);
            Wait(screen, "tap btnPlayGame", "| Start");
            screen.Run("touch 335 600");
            // The touch at a fixed screen point is what the test relies on to start the table, and
            // IsStarted on the server confirms it.
            Until(screen, () => table.IsStarted);
        }

        [Fact]
        public void HomeGames_JoinAPrivateTableByItsNumber()
        {
            var table = PrivateTable(friend, "Friends");
            var screen = Home();
            Wait(screen, "tap ImgHomeGames", "== HomeGames");
            Wait(screen, "type txtTableId 999\ntap btnJoinGame", "toast: Table not found");
            Wait(screen, "type txtTableId " + table.Id + "\ntap btnJoinGame", "== CCGameTable");
        }

        [Fact]
        public void HomeGames_ResumeTheOwnTableWhileItsTimeCountsDownToZero()
        {
            var table = PrivateTable(me, "Mine");
            var screen = Home();
            // Created is moved back to an hour ago less four seconds. With the hour-long life this
            // test expects, about four seconds are left, so the label counts down to (0:00:00).
            table.Created = DateTime.Now.AddHours(-1).AddSeconds(4);
            Wait(screen, "tap ImgHomeGames", "== HomeGames");
            WaitLabel(screen, "Play Now : " + table.Id);
            Until(screen, () => System.Text.RegularExpressions.Regex.IsMatch(Labels(screen), @"\(0:00:0[1-3]\)"));
            // Once 1 to 3 seconds are shown, waiting 4.5 s is enough to reach zero. The table can
            // still be played after that.
            screen.Run("wait 4.5");
            Assert.Contains("(0:00:00)", Labels(screen));
            Wait(screen, "tap btnPlayGame", "== CCGameTable");
        }
    }
}
