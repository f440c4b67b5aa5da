using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CocosSharp;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.CocossharpGameTable;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>
    /// One hand at a cash table against the stand-in server, from a CCGameTable on the Phone: the
    /// player takes seat 1 of a 9-seat table, where the house player sits at seat 5. Heads-up the
    /// player deals first and posts the small blind (1 of blinds 1/2).
    /// </summary>
    [Collection("Phone")]
    public class TableTests : IDisposable
    {
        readonly GameServer.Server server = TestServer.Start();
        readonly Screen screen;

        public TableTests()
        {
            lock (server.Store.Lock)
                server.Store.AddUser("ann", "secret", "ann@mail.com");
            screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel = new MainUserViewModel(null, null) { UserEmail = "ann@mail.com", Password = "secret" });
            OpenTable();
        }

        void OpenTable()
        {
            // The cash lobby's row of the Hold'em table, as GameLobby receives it.
            var lobby = JsonConvert.DeserializeObject<RingTables>(server.Api.Call("GetRingGameTables", new JObject()).ToString());
            Table table = lobby.RingGameTables.First(t => t.GameID == "1");
            screen.Show(() => new CCGameTable(table));
        }

        public void Dispose()
        {
            screen.Show(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            server.Stop();
        }

        [Fact]
        public void APlayerAtTheLobbysTableGetsNoHostMenu()
        {
            // The lobby's tables have no owner: the menu is a player's.
            CCNode menu = null;
            WaitFor(() => (menu = PhoneDevice.Invoke(() => Layer()?.Children.FirstOrDefault(n => n is CCGameMenus))) != null);
            var items = PhoneDevice.Invoke(() => menu.Children.OfType<CCMenuButton>().Select(b => b.ID).ToList());
            Assert.Contains("EXIT", items);
            Assert.DoesNotContain("HOSTPRIVILEGE", items);
        }

        [Fact]
        public void TakingASeatAndConfirmingTheBuyInSeatsThePlayerWithTheStack()
        {
            Seat("250");

            Assert.Contains("ann@mail.com", SeatTexts(1));
            // 250 bought: 249 behind and the small blind in front.
            Assert.Contains("249", SeatTexts(1));
            lock (server.Store.Lock)
                Assert.Equal(10000 - 250, server.Store.FindUser("ann").Chips);
        }

        [Fact]
        public void ACallMovesTheChipsToThePot()
        {
            Seat();

            Press("CALL 1");

            // The house player checks his big blind: 2 + 2 go to the pot and the flop comes.
            WaitFor(() => PotText() == "4");
        }

        [Fact]
        public void HalfAndTwoTimesPotRaiseBeforeTheFlop()
        {
            // At a table with the betting bar the first tap on RAISE shows its quick bets, priced
            // from the big blind before the flop.
            lock (server.Store.Lock)
                server.Store.Tables.ForEach(t => t.GameType = "BL");
            OpenTable();
            Seat();
            CCNode raise = null;
            WaitFor(() => (raise = ActionButton("RAISE 3")) != null);
            Touch(raise);
            WaitFor(() => Buttons().Contains("1/2 POT 4") && Buttons().Contains("2 X POT 8"));

            Press("1/2 POT 4");

            // 100 bought, the small blind and the raise of 4 in.
            WaitFor(() => SeatTexts(1).Contains("95"));
        }

        [Fact]
        public void AFoldEndsTheHandToTheHousePlayer()
        {
            Seat();

            Press("FOLD");

            // The house player's big blind comes back to him with the small blind.
            WaitFor(() => Texts().Any(t => t.StartsWith("House wins 2")));
        }

        [Fact]
        public void TheWinnerOfTheShowdownGetsThePot()
        {
            Seat();
            Press("CALL 1");
            for (int street = 1; street <= 3; street++)
                Press("CHECK");

            string winner = null;
            WaitFor(() => (winner = Texts().FirstOrDefault(t => t.Contains(" wins "))) != null);
            // Both put 2 in; the winner's stack shows 98 + 4 once the pot has reached him (equal
            // scores split it, and each gets his 2 back).
            int seat = winner.StartsWith("House") ? 5 : 1;
            string stack = winner.Contains(" wins 4") ? (seat == 5 ? "1K" : "102") : (seat == 5 ? "1K" : "100");
            WaitFor(() => SeatTexts(seat).Contains(stack), 20);
        }

        /// <summary>Taps seat 1, confirms the buy-in popup (at the amount slid to, else its minimum) and waits for the first turn.</summary>
        void Seat(string amount = null)
        {
            WaitFor(() => SeatTexts(5).Contains("House"));
            screen.Run("touch 340 180");
            WaitFor(() => screen.Run("show").Contains("TableCreditForm"));
            if (amount != null)
                Assert.Contains(amount + " Chips", screen.Run("type BlindsRangeSlider " + amount));
            screen.Run("tap ImgConfirm");
            WaitFor(() => Buttons().Contains("CALL 1"));
        }

        /// <summary>Waits for the action bar to show the button, then taps its middle.</summary>
        void Press(string caption)
        {
            CCNode button = null;
            WaitFor(() => (button = ActionButton(caption)) != null);
            Touch(button);
            WaitFor(() => ActionButton(caption) == null);
        }

        void Touch(CCNode button)
        {
            Thread.Sleep(300);
            CCPoint at = PhoneDevice.Invoke(() => new CCPoint(button.PositionX + button.ContentSize.Width / 2, button.PositionY + button.ContentSize.Height / 2));
            screen.Run($"touch {at.X} {at.Y}");
        }

        static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(seconds), "timed out");
                Thread.Sleep(100);
            }
        }

        CCNode Layer() => PhoneDevice.Invoke(() =>
            ((screen.TopPage as CCGameTable ?? Application.Current.MainPage as CCGameTable)?.Content as CocosSharpView)?.GameView?.RunningScene?.Children.FirstOrDefault());

        /// <summary>The texts of the visible labels of a node and its children.</summary>
        static List<string> Texts(CCNode node)
        {
            var texts = new List<string>();
            if (node == null || !node.Visible)
                return texts;
            if (node is CCLabel label && !string.IsNullOrEmpty(label.Text))
                texts.Add(label.Text);
            foreach (var child in node.Children.ToList())
                texts.AddRange(Texts(child));
            return texts;
        }

        /// <summary>What the table shows; controls put away below the screen are not shown.</summary>
        List<string> Texts() => PhoneDevice.Invoke(() => Layer()?.Children.Where(n => n.PositionY >= 0).SelectMany(Texts).ToList() ?? new List<string>());

        /// <summary>The labels of the seat node placed at that seat of a 9-seat table.</summary>
        List<string> SeatTexts(int seat) => PhoneDevice.Invoke(() =>
        {
            CCPoint place = AnimationCLS.GetPlayerSeatCordinate(9)[seat];
            var node = Layer()?.Children.FirstOrDefault(n => n.GetType().Name == "PokerPlayer" && At(n, place.X, place.Y));
            return Texts(node);
        });

        string PotText() => PhoneDevice.Invoke(() => Texts(Layer()?.Children.FirstOrDefault(n => n.GetType().Name == "CCPokerChip" && At(n, 260, 880))).FirstOrDefault());

        static bool At(CCNode node, float x, float y) => node.PositionX == x && node.PositionY == y;

        CCNode ActionButton(string caption) => PhoneDevice.Invoke(() => Layer()?.Children.FirstOrDefault(n =>
            n.GetType().Name == "CCActionButton" && n.Visible && n.PositionY >= 0 && Texts(n).Contains(caption)));

        List<string> Buttons() => PhoneDevice.Invoke(() => Layer()?.Children.Where(n => n.GetType().Name == "CCActionButton" && n.Visible && n.PositionY >= 0)
            .SelectMany(n => Texts(n)).ToList() ?? new List<string>());
    }
}
