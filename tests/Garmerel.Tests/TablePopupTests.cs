using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using CocosSharp;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.CocossharpGameTable;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>
    /// The table's popups, opened as a player opens them (icon, menu item, seat tap, socket event) from a
    /// CCGameTable on the Phone against the stand-in server. Ann (the Phone) sits at seat 1 of a 9-seat
    /// table where the house player sits at seat 5; Bob, a second player, plays through his own socket.
    /// </summary>
    [Collection("Phone")]
    public class TablePopupTests : IDisposable
    {
        readonly GameServer.Server server = TestServer.Start();
        readonly GameServer.User ann, bob;
        readonly Screen screen;
        readonly List<TcpClient> sockets = new List<TcpClient>();
        int tableId;

        public TablePopupTests()
        {
            lock (server.Store.Lock)
            {
                ann = server.Store.AddUser("ann", "secret", "ann@mail.com");
                bob = server.Store.AddUser("bob", "secret", "bob@mail.com");
            }
            screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel = new MainUserViewModel(null, null) { UserId = ann.Id, UserEmail = ann.Email, SkinID = 1 });
        }

        public void Dispose()
        {
            screen.Show(() => new ContentPage());
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            foreach (var socket in sockets) socket.Close();
            server.Stop();
        }

        /// <summary>Ann's own cash table (as its club's owner sees it in the lobby) on the Phone.</summary>
        void OpenTable(bool authorisedBuyIn = false)
        {
            server.Api.Call("CreateGamesTable", JObject.FromObject(new { SkinId = 1, UserId = ann.Id, ClubId = 0, tableName = "Ann's", gameid = 1, MaxPlayers = 9, smallblind = 1, bigblind = 2, minlimit = 100, maxlimit = 1000, AuthorizedToBuyIn = authorisedBuyIn }));
            var lobby = JsonConvert.DeserializeObject<RingTables>(server.Api.Call("GetRingGameTables", new JObject()).ToString());
            Table table = lobby.RingGameTables.Last();
            table.IsClubOwner = true;
            tableId = int.Parse(table.tableid);
            screen.Show(() => new CCGameTable(table));
            WaitFor(() => SeatTexts(5).Contains("House"));
        }

        /// <summary>Taps seat 1 and confirms the buy-in; the hand starts with Ann to act.</summary>
        void Seat()
        {
            screen.Run("touch 340 180");
            WaitFor(() => screen.Run("show").Contains("TableCreditForm"));
            screen.Run("tap ImgConfirm");
            WaitFor(() => Buttons().Contains("CALL 1"));
        }

        /// <summary>Bob joins through his own socket, to watch or to ask for seat 3 (folding when his turn comes); the lines he receives are kept.</summary>
        List<string> Bob(bool sit = true, bool buyIn = true)
        {
            var lines = new List<string>();
            var client = new TcpClient("127.0.0.1", ModCommon.TABLE_PORT);
            sockets.Add(client);
            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
            new Thread(() =>
            {
                try
                {
                    var reader = new StreamReader(client.GetStream());
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lock (lines) lines.Add(line);
                        // Bob folds whenever it is his turn.
                        if (line.StartsWith("MOVE\t")) writer.WriteLine($"FOLD\t{bob.Email}\t0");
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            writer.WriteLine($"JOINTBL\t{bob.Email}\t1\t{tableId}");
            WaitFor(() => Has(lines, "MAINCREDIT"));
            if (sit)
                writer.WriteLine($"LOGIN\t{bob.Email}\t3");
            if (sit && buyIn)
            {
                WaitFor(() => Has(lines, "ASK_CREDIT"));
                writer.WriteLine($"CREDIT\t{bob.Email}\t100");
            }
            return lines;
        }

        static bool Has(List<string> lines, string start)
        {
            lock (lines) return lines.Any(l => l.StartsWith(start));
        }

        string Show() => screen.Run("show");

        string WaitShown(string text, string command = "show")
        {
            string shown = screen.RunAll(command);
            WaitFor(() => (shown = Show()).Contains(text));
            return shown;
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

        /// <summary>A node the layer holds under that name.</summary>
        CCNode Node(string name) => PhoneDevice.Invoke(() =>
        {
            var layer = Layer();
            return (CCNode)layer.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(layer);
        });

        /// <summary>Touches the middle of a node of the table.</summary>
        string Touch(CCNode node)
        {
            var at = PhoneDevice.Invoke(() =>
            {
                var box = node.BoundingBox;
                float x = box.Origin.X + box.Size.Width / 2, y = box.Origin.Y + box.Size.Height / 2;
                for (var p = node.Parent; p != null && !(p is CCScene); p = p.Parent)
                {
                    x = (x - p.AnchorPoint.X * p.ContentSize.Width) * p.ScaleX + p.Position.X;
                    y = (y - p.AnchorPoint.Y * p.ContentSize.Height) * p.ScaleY + p.Position.Y;
                }
                return new CCPoint(x, y);
            });
            return screen.Run(FormattableString.Invariant($"touch {at.X} {at.Y}"));
        }

        /// <summary>Opens the table's menu and touches its item.</summary>
        void Menu(string id)
        {
            Touch(Node("MenuBG"));
            var item = PhoneDevice.Invoke(() => Node("MenuControl").Children.First(c => (string)c.GetType().GetProperty("ID")?.GetValue(c) == id));
            Touch(item);
        }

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

        List<string> SeatTexts(int seat) => PhoneDevice.Invoke(() =>
        {
            CCPoint place = AnimationCLS.GetPlayerSeatCordinate(9)[seat];
            return Texts(Layer()?.Children.FirstOrDefault(n => n.GetType().Name == "PokerPlayer" && n.PositionX == place.X && n.PositionY == place.Y));
        });

        List<string> Buttons() => PhoneDevice.Invoke(() => Layer()?.Children.Where(n => n.GetType().Name == "CCActionButton" && n.Visible && n.PositionY >= 0)
            .SelectMany(n => Texts(n)).ToList() ?? new List<string>());

        void Press(string caption)
        {
            CCNode button = null;
            WaitFor(() => (button = PhoneDevice.Invoke(() => Layer()?.Children.FirstOrDefault(n =>
                n.GetType().Name == "CCActionButton" && n.Visible && n.PositionY >= 0 && Texts(n).Contains(caption)))) != null);
            Thread.Sleep(300);
            Touch(button);
        }

        /// <summary>The texts of the labels on the popup on top.</summary>
        List<string> PopupTexts() => PhoneDevice.Invoke(() =>
        {
            var texts = new List<string>();
            void Walk(Element e)
            {
                if (e is Label label && !string.IsNullOrEmpty(label.Text)) texts.Add(label.Text);
                foreach (var child in ((IElementController)e).LogicalChildren) Walk(child);
            }
            Walk(Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Last());
            return texts;
        });

        /// <summary>Touches a seat of the 9-seat table (inside its empty-seat marker).</summary>
        void TouchSeat(int seat)
        {
            CCPoint place = AnimationCLS.GetPlayerSeatCordinate(9)[seat];
            screen.Run(FormattableString.Invariant($"touch {place.X + 55} {place.Y + 80}"));
        }

        [Fact]
        public void HandHistory_ShowsTheRoundsOfMyLastHand()
        {
            OpenTable();
            Seat();
            Press("FOLD");
            WaitFor(() => Buttons().Count == 0 && Texts(Layer()).Any(t => t.StartsWith("House wins")));

            Touch(Node("IconHandHistory"));

            string shown = WaitShown("ann@mail.com | IconFOLD");
            Assert.Contains("PlayerHandHistory", shown);
            Assert.Contains("Hand Id : 1001", shown);
            Assert.Contains("House | IconBB | 2", shown);
            shown = screen.Run("tap OnClickHandHistoryImage");
            Assert.Contains("list HandHistoryListview: 1 rows", shown);
        }

        [Fact]
        public void Results_ShowEachPlayersBuyInAndWinningsAndTheWatchers()
        {
            OpenTable();
            Seat();
            Bob(sit: false);
            Press("FOLD");

            // The next hand brings the results: Ann bought 100 and lost her small blind.
            WaitFor(() => Buttons().Count > 0, 20);
            Touch(Node("IconRank"));

            string shown = WaitShown("TableResultPopup");
            Assert.Contains("ann@mail.com | 100 | -1", shown);
            Assert.Contains("list WatcherList: 1 rows", shown);
            Assert.Contains("bob", shown);
        }

        [Fact]
        public void TableSettings_AutoMuckIsSavedWhenTheSettingsClose()
        {
            SettingsImplementation.AUTOMUCK = false;
            OpenTable();

            Menu("TABLESETTINGS");
            WaitShown("TableSettingsPopup");
            screen.Run("tap AutoMuckOFF");
            screen.Run("tap ImgClosePopup");

            Assert.True(SettingsImplementation.AUTOMUCK);
            Assert.DoesNotContain("TableSettingsPopup", Show());
        }

        [Fact]
        public void HostPrivilege_TurnsOnBuyInApprovalExtendsAndDisbandsTheTable()
        {
            OpenTable();

            Menu("HOSTPRIVILEGE");
            WaitShown("HostPrivilege");
            screen.Run("tap BtnOn");
            screen.Run("tap ImgClosePopup");
            WaitFor(() => PhoneDevice.Invoke(() => Node("AuthorizedBuyIn").Visible));
            lock (server.Store.Lock) Assert.True(server.Store.Table(tableId).AuthorisedToBuyIn);

            Menu("HOSTPRIVILEGE");
            WaitShown("HostPrivilege");
            screen.Run("tap IconArrow");
            WaitShown("ExtendTableDuration");
            screen.RunAll("type TxtHours 2\ntap BtnConfirm");
            WaitFor(() => { lock (server.Store.Lock) return server.Store.Table(tableId).ShowTime == 3; });

            screen.Run("tap IconDisband");
            WaitShown("DisableTablePopup");
            screen.Run("tap BtnConfirm");
            WaitFor(() => { lock (server.Store.Lock) return server.Store.Table(tableId) == null; });
        }

        [Fact]
        public void AuthorisedBuyIn_TheHostAcceptsAPlayersRequestAndHeIsSeated()
        {
            OpenTable(authorisedBuyIn: true);
            var bobSees = Bob(buyIn: false);
            WaitFor(() => Has(bobSees, "MESSAGECST\tWaiting for the host"));
            WaitFor(() => PhoneDevice.Invoke(() => Node("AuthorizedBuyIn").Visible));

            Touch(Node("AuthorizedBuyIn"));
            WaitShown("ID: " + bob.Id);
            screen.Run("item AuthorizedBuyIn 0 Accept");

            WaitFor(() => Has(bobSees, "ASK_CREDIT"));
            Assert.DoesNotContain("AutorizedBuyInPopup", Show());
        }

        [Fact]
        public void RebuyAndAddOn_AcceptedOffersAddTheChipsToMyStack()
        {
            OpenTable();
            Seat();
            PhoneDevice.Invoke(() => App.objMainUserViewModel.PlayerChip = 9900);

            server.Tables.Offer(tableId, 1, false, 100, 200, 30);
            WaitShown("TourneyAddOnRebuy");
            screen.Run("tap ImgRebuy1");
            WaitFor(() => SeatTexts(1).Contains("299"));

            // A cost of 1500 (shown as 1.5K elsewhere) is still compared with my chips as a number.
            server.Tables.Offer(tableId, 1, true, 1500, 500, 30);
            WaitShown("TourneyAddOnRebuy");
            screen.Run("tap ImgAddOn");
            WaitFor(() => SeatTexts(1).Contains("799"));
            lock (server.Store.Lock) Assert.Equal(10000 - 100 - 100 - 1500, ann.Chips);
        }

        [Fact]
        public void OtherPlayer_ShowsHisStatsAndSavesMyColourNoteOnHim()
        {
            OpenTable();
            Seat();
            Bob();
            Press("FOLD");
            // Bob plays the next hand with Ann (he folds when asked); then his figures count it.
            WaitFor(() => (string)server.Api.Call("ProfileData", JObject.FromObject(new { UserId = bob.Id }))["TotalHands"] == "1", 30);

            TouchSeat(3);
            WaitShown("ShowOtherProfileData");
            WaitFor(() => PopupTexts().Contains("User ID : " + bob.Id) && PopupTexts().Contains("1"));

            screen.Run("tap No Tag");
            WaitShown("PlayerColorNotePopup");
            screen.RunAll("tap Tick2\ntype ColorNote plays tight\ntap ImgConfirm");
            WaitFor(() => server.Api.ColorNotes.ContainsKey((ann.Id, bob.Id)));
            Assert.Equal(("plays tight", "#F8AA25"), server.Api.ColorNotes[(ann.Id, bob.Id)]);
        }

        [Fact]
        public void OwnProfile_ShowsMyCountsAndSendsMyEmojiToTheTable()
        {
            OpenTable();
            Seat();
            var bobSees = Bob(sit: false);

            TouchSeat(1);
            WaitShown("ShowOwnProfileData");
            string shown = Show();
            Assert.Contains("lblEmojiLeft [Label]: Emoji Left : 0", shown);
            Assert.Contains("lblTimeBankLeft [Label]: Time Bank Left : 3", shown);
            Assert.Contains("User ID : " + ann.Id, string.Join(" ", PopupTexts()));

            screen.Run("item OwnEmojiItemList 0");
            WaitFor(() => Has(bobSees, "EMOJI\tann@mail.com\t1\t"));
        }

        [Fact]
        public void FoldWhenCheckIsFree_AsksFirstAndChecksOnRequest()
        {
            OpenTable();
            Seat();
            Press("CALL 1");
            WaitFor(() => Buttons().Contains("CHECK"));

            Press("FOLD");
            string shown = WaitShown("FoldCheckPopup");
            Assert.Contains("You can check, sure to fold?", shown);
            screen.Run("tap ImgCancel");

            // Checked, not folded: the hand goes on to the next street with Ann in it.
            WaitFor(() => PhoneDevice.Invoke(() => Node("TableCard4").Visible));
        }

        [Fact]
        public void ExitDuringAHand_AsksFirstAndLeavesWithMyChipsOnExit()
        {
            OpenTable();
            Seat();

            Menu("EXIT");
            var exit = Node("TableExit");
            Assert.True(PhoneDevice.Invoke(() => exit.Visible));
            lock (server.Store.Lock) Assert.Equal(10000 - 100, ann.Chips);
            Touch(PhoneDevice.Invoke(() => (CCNode)exit.GetType().GetField("BtnExit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(exit)));

            // Leaving folds the hand: the small blind stays in the pot, the rest comes back.
            WaitFor(() => { lock (server.Store.Lock) return ann.Chips == 10000 - 1; });
        }

        [Fact]
        public void Chat_AMessageSentComesBackFromTheTable()
        {
            OpenTable();
            Seat();

            Touch(Node("IconChat"));
            WaitShown("ChatBox");
            screen.Run("type TxtMessage hello table");
            screen.Run("tap iconsend.png");

            WaitShown("hello table");
            Assert.DoesNotContain("ChatBox", screen.Run("tap outside"));
        }
    }
}
