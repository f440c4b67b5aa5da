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

        /// <summary>Ann's own cash table (as its club's owner sees it in the lobby), or another owner's, on the Phone; unless started, it waits for its owner's Start.</summary>
        void OpenTable(bool authorisedBuyIn = false, GameServer.User owner = null, int gameId = 1, int minLimit = 100, bool started = true, string limit = "NL", double rake = 0, double maxRake = 0)
        {
            server.Api.Call("CreateGamesTable", JObject.FromObject(new { SkinId = 1, UserId = (owner ?? ann).Id, ClubId = 0, tableName = "Ann's", gameid = gameId, MaxPlayers = 9, smallblind = 1, bigblind = 2, minlimit = minLimit, maxlimit = 1000, AuthorizedToBuyIn = authorisedBuyIn, TableGameType = limit, RakePercent = rake, MaxRake = maxRake }));
            lock (server.Store.Lock) server.Store.Tables.Last().IsStarted = started;
            var lobby = JsonConvert.DeserializeObject<RingTables>(server.Api.Call("GetRingGameTables", new JObject()).ToString());
            Table table = lobby.RingGameTables.Last();
            table.IsClubOwner = owner == null;
            tableId = int.Parse(table.tableid);
            screen.Show(() => new CCGameTable(table));
            WaitFor(() => SeatTexts(5).Contains("House"));
        }

        /// <summary>Taps seat 1 and confirms the buy-in (the least by default); the hand starts with Ann to act.</summary>
        void Seat(bool play = true)
        {
            screen.Run("touch 340 180");
            WaitFor(() => screen.Run("show").Contains("TableCreditForm"));
            screen.Run("tap ImgConfirm");
            WaitFor(() => play ? Buttons().Contains("CALL 1") : SeatTexts(1).Contains("ann@mail.com"));
        }

        StreamWriter bobSays;

        /// <summary>
        /// Bob joins through his own socket, to watch or to ask for seat 3 and buy 100 (folding when his turn comes, or
        /// sending what answer makes of the MOVE line); the lines he receives are kept.
        /// </summary>
        List<string> Bob(bool sit = true, bool buyIn = true, Func<string, string> answer = null)
        {
            var lines = new List<string>();
            var client = new TcpClient("127.0.0.1", ModCommon.TABLE_PORT);
            sockets.Add(client);
            var writer = bobSays = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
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
                        if (line.StartsWith("MOVE\t")) writer.WriteLine(answer?.Invoke(line) ?? $"FOLD\t{bob.Email}\t0");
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
            WaitFor(() => !Show().Contains("HostPrivilege"));
        }

        [Fact]
        public void Counter_TheHostOpensTheCounterOfTheTablesClub()
        {
            server.Api.Call("CreateClub", JObject.FromObject(new { SkinId = 1, OwnerId = ann.Id, ClubName = "Aces", DiamondDeduct = 0 }));
            var club = JsonConvert.DeserializeObject<ShowClub>(server.Api.Call("GetClubList", JObject.FromObject(new { SkinID = 1, UserId = ann.Id })).ToString()).ClubListAll.Single();
            server.Api.Call("CreateGamesTable", JObject.FromObject(new { UserId = ann.Id, ClubId = club.ClubId, tableName = "Friday", gameid = 1, smallblind = 1, bigblind = 2 }));
            screen.Show(() => new Views.Club.ClubHomePage(club));
            WaitShown("Friday");
            screen.Run("item ClubTableListView 1");
            WaitFor(() => SeatTexts(5).Contains("House"));

            Menu("COUNTER");

            Assert.Contains("ann", WaitShown("list ListTradeTab: 1 rows"));
            Assert.Equal(club.ClubId, PhoneDevice.Invoke(() => ((dynamic)screen.TopPage.BindingContext).CurrentClubID));
        }

        [Fact]
        public void AuthorisedBuyIn_TheHostAcceptsAPlayersRequestAndHeIsSeated()
        {
            OpenTable(authorisedBuyIn: true);
            // Bob asks, leaves and comes back to ask again: his one request is the new one.
            var bobSees = Bob(buyIn: false);
            WaitFor(() => Has(bobSees, "MESSAGECST\tWaiting for the host"));
            sockets.Last().Close();
            bobSees = Bob(buyIn: false);
            WaitFor(() => Has(bobSees, "MESSAGECST\tWaiting for the host"));
            WaitFor(() => PhoneDevice.Invoke(() => Node("AuthorizedBuyIn").Visible));

            Touch(Node("AuthorizedBuyIn"));
            WaitFor(() => Show().Contains("list AuthorizedBuyIn: 1 rows"));
            screen.Run("item AuthorizedBuyIn 0 Accept");

            WaitFor(() => Has(bobSees, "ASK_CREDIT"));
            Assert.DoesNotContain("AutorizedBuyInPopup", Show());
        }

        [Fact]
        public void AuthorisedBuyIn_APlayerTheHostDeclinedSitsAfterAskingAgain()
        {
            OpenTable(authorisedBuyIn: true, owner: bob);
            var bobSees = Bob(sit: false);
            int Asked() { lock (bobSees) return bobSees.Count(l => l.StartsWith("ISAUTHORISED\t1")); }

            TouchSeat(1);
            WaitFor(() => Asked() == 1);
            bobSays.WriteLine($"AUTHORISEPLAYER\t0\t{ann.Id}");
            WaitFor(() => Show().Contains("toast: The host declined your buy-in."));

            TouchSeat(1);
            WaitFor(() => Asked() == 2);
            bobSays.WriteLine($"AUTHORISEPLAYER\t1\t{ann.Id}");
            WaitShown("TableCreditForm");
            screen.Run("tap ImgConfirm");
            WaitFor(() => SeatTexts(1).Contains("ann@mail.com"));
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
            SettingsImplementation.ObjPlayerNote = new Dictionary<long, PlayerNoteDetails>();
            OpenTable();
            Seat();
            Bob();
            Press("FOLD");
            // Bob plays the next hand with Ann (he folds when asked, her time runs out); when it ends his figures count it.
            lock (server.Store.Lock) server.Store.Table(tableId).TimeToAct = 1;
            WaitFor(() => (string)server.Api.Call("ProfileData", JObject.FromObject(new { UserId = bob.Id }))["TotalHands"] == "1", 60);

            TouchSeat(3);
            WaitShown("ShowOtherProfileData");
            WaitFor(() => PopupTexts().Contains("User ID : " + bob.Id) && PopupTexts().Contains("1"));
            // The shop's tips opened from his profile close back to his profile.
            WaitShown("DimondTips", "tap P_details");
            Assert.DoesNotContain("DimondTips", WaitShown("ShowOtherProfileData", "tap ImgClosePopup"));

            screen.Run("tap No Tag");
            WaitShown("PlayerColorNotePopup");
            screen.RunAll("tap Tick2\ntype ColorNote plays tight\ntap ImgConfirm");
            WaitFor(() => server.Api.ColorNotes.ContainsKey((ann.Id, bob.Id)));
            Assert.Equal(("plays tight", "#F8AA25"), server.Api.ColorNotes[(ann.Id, bob.Id)]);

            // The note is shown again on his profile, and in the note popup.
            screen.Run("tap ImgClosePopup");
            TouchSeat(3);
            WaitShown("lblTag [Label]: plays tight");
            Assert.Contains("ColorNote [NativeEditor]: plays tight", WaitShown("PlayerColorNotePopup", "tap lblTag"));
        }

        [Fact]
        public void OwnProfile_ShowsMyCountsAndSendsMyEmojiToTheTable()
        {
            // Ann bought two emoji in the shop; the one she sends is counted off.
            server.Api.Call("PurchaseItem", JObject.FromObject(new { ToID = ann.Id, TotalDiamonds = 5, OperationType = "FEATUREDITEM", ShopType = "Emoji", Quantity = "2" }));
            OpenTable();
            Seat();
            var bobSees = Bob(sit: false);

            TouchSeat(1);
            WaitShown("ShowOwnProfileData");
            string shown = Show();
            Assert.Contains("lblEmojiLeft [Label]: Emoji Left : 2", shown);
            Assert.Contains("lblTimeBankLeft [Label]: Time Bank Left : 3", shown);
            Assert.Contains("User ID : " + ann.Id, string.Join(" ", PopupTexts()));

            screen.Run("item OwnEmojiItemList 0");
            WaitFor(() => Has(bobSees, "EMOJI\tann@mail.com\t1\t") && Has(bobSees, "FEATUREDITEMCOUNT\t1\t1\t3"));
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
        public void Chat_AMessageSentComesBackFromTheTableAsMine()
        {
            // Ann bound no e-mail; the app knows her by the nickname login gave it.
            lock (server.Store.Lock) ann.Email = "";
            PhoneDevice.Invoke(() => App.objMainUserViewModel.UserEmail = ann.NickName);
            OpenTable();
            Seat();

            Touch(Node("IconChat"));
            WaitShown("ChatBox");
            screen.Run("type TxtMessage hello table");
            screen.Run("tap iconsend.png");

            Assert.Contains("   ann | hello table", WaitShown("hello table"));
            Assert.False(PhoneDevice.Invoke(() => Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Last().FindByName<ListView>("MessagesListView")
                .ItemsSource.Cast<Message>().Single().IsIncoming));
            Assert.DoesNotContain("ChatBox", screen.Run("tap outside"));
        }

        [Fact]
        public void TimeBank_KeepsTheTurnPastItsTime()
        {
            OpenTable();
            lock (server.Store.Lock) server.Store.Table(tableId).TimeToAct = 2;
            var bobSees = Bob(sit: false);
            Seat();

            Touch(Node("ExtraTime"));
            WaitFor(() => Has(bobSees, "ACTIVATETIMEBANK\t30000\t1"));
            // The turn's own 2 s (and the second the server allows) pass; the call still counts.
            Thread.Sleep(3500);
            Press("CALL 1");
            WaitFor(() => PhoneDevice.Invoke(() => Node("TableCard1").Visible));
        }

        [Fact]
        public void ShowOrMuck_OfferedWhenTheHouseFoldsToABetOverThePot()
        {
            // At a bet-limit table the raise takes the amount of the slider, here its top: all Ann's 99.
            OpenTable(limit: "BL", rake: 15);
            var bobSees = Bob(sit: false);
            Seat();

            RaiseWithTheSliderTop();
            WaitFor(() => Has(bobSees, "PLAYERSTATUS\t5\tFold"));
            Press("SHOW");
            WaitFor(() => Has(bobSees, "ALLPLAYERCARDS\t1\t"));

            // The pot of 4 paid her 3.40: in the next hand the top of the slider is all she has left, cents included.
            lock (bobSees) bobSees.Clear();
            RaiseWithTheSliderTop();
            WaitFor(() => Has(bobSees, "PLAYERSTATUS\t1\tAll-In"));
        }

        /// <summary>RAISE shows the slider of a bet-limit table; its top is touched, and RAISE sends that amount.</summary>
        void RaiseWithTheSliderTop()
        {
            string raise = null;
            WaitFor(() => (raise = Buttons().FirstOrDefault(b => b.StartsWith("RAISE"))) != null, 30);
            Press(raise);
            var bar = Node("bettingBar");
            WaitFor(() => PhoneDevice.Invoke(() => bar.Visible && bar.PositionY == 110));
            var top = PhoneDevice.Invoke(() => new CCPoint(bar.PositionX, bar.PositionY + bar.ContentSize.Width * bar.ScaleX / 2 - 1));
            screen.Run(FormattableString.Invariant($"touch {top.X} {top.Y}"));
            Press(raise);
        }

        [Fact]
        public void TheWinnerGetsThePotLessTheRakeCappedInBigBlindsToTheCent()
        {
            // Half the pot, at most 1.45 big blinds (2.90): Ann's all in of 4, called, pays her 8 - 2.90.
            OpenTable(minLimit: 4, rake: 50, maxRake: 1.45);
            server.Tables.Deck(tableId, new[] { 13, 14, 20, 21, 0, 1, 2, 3, 4 });
            Seat();
            Press("RAISE 3");
            WaitFor(() => Texts(Layer()).Contains("ann@mail.com wins 5.1 (2 matches)"), 20);
        }

        [Fact]
        public void RunItTwice_AcceptedDealsTwoBoardsAndEachHalfOfThePotGoesToItsBoard()
        {
            // The least buy-in, 4, makes Ann's least raise all in, and lets the house call it (2 more is no more than the pot).
            OpenTable(gameId: 13, minLimit: 4);
            // Ann holds a deuce and a trey, the house a nine and a ten; the first board matches Ann's, the second the house's.
            server.Tables.Deck(tableId, new[] { 13, 14, 20, 21, 0, 1, 2, 7, 8, 9, 3, 10, 4, 11 });
            Seat();

            Press("RAISE 3");
            Press("ACCEPT");

            WaitFor(() => PhoneDevice.Invoke(() => Node("TableRITCard5").Visible));
            // 8 in the pot: 4 for each board.
            WaitFor(() => Texts(Layer()).Contains("ann@mail.com wins 4 (2 matches)"), 20);
        }

        [Fact]
        public void SidePot_IsShownAndGoesToTheBestOfThoseWhoReachedIt()
        {
            OpenTable(minLimit: 4, started: false);
            // Ann's deuce and trey match two board cards, Bob's four one, the house's cards none.
            server.Tables.Deck(tableId, new[] { 13, 14, 15, 25, 20, 21, 0, 1, 2, 3, 4 });
            bool bet = false;
            // Bob calls, bets 10 once on the flop, then checks.
            var bobSees = Bob(answer: move =>
            {
                if (move.Contains("\tF,L")) return $"CALL\t{bob.Email}\t0";
                if (bet) return $"CHECK\t{bob.Email}\t0";
                bet = true;
                return $"BET\t{bob.Email}\t10";
            });
            Seat(play: false);
            Press("Start");

            // Ann (dealer) goes all in with her 4; Bob and the house call and play on with 10 each beside.
            Press("RAISE 4");
            WaitFor(() => Texts(Node("sidePot1")).Contains("20"));
            // The main pot, 12, is Ann's; the side pot, 20, goes to Bob, the better of the two who reached it.
            WaitFor(() => Texts(Layer()).Contains("ann@mail.com wins 12 (2 matches)"), 30);
            WaitFor(() => Has(bobSees, "CREDIT\t106\t3"));
        }

        [Fact]
        public void ClubTable_BuysInWithTheMembersClubChips()
        {
            OpenTable();
            GameServer.Member member;
            lock (server.Store.Lock)
            {
                var club = new GameServer.Club { Id = server.Store.NextId(), Name = "Aces", OwnerId = bob.Id };
                club.Members.Add(member = new GameServer.Member { UserId = ann.Id, Accepted = true, Credit = 500 });
                server.Store.Clubs.Add(club);
                server.Store.Table(tableId).ClubId = club.Id;
            }

            screen.Run("touch 340 180");
            Assert.Contains("Available Credit: 500", WaitShown("TableCreditForm"));
            screen.Run("tap ImgConfirm");

            WaitFor(() => { lock (server.Store.Lock) return member.Credit == 400; });
            lock (server.Store.Lock) Assert.Equal(10000, ann.Chips);
        }
    }
}
