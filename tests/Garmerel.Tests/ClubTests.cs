/*
 * Drives the club screens of the app through the Phone harness and checks the results in the test
 * server's store or in the lines relayed over the lobby socket. Each test builds its own server
 * and a club owned by "owner", with "member" as a second user; xUnit makes a new instance per
 * test, so nothing in the store carries over, while the static App and ModCommon values set here
 * do, since Dispose never resets them. SignIn must run before any page is pushed, and OpenClub
 * reads the club list before signing in. Wait and Until poll the screen for about five seconds and
 * fail the test with the last output shown.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Club;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phone;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The club jobs from their pages on the Phone, as the owner or as a member, against the stand-in server.
    /// The user on the Phone is the app; the other user is a plain lobby-socket client that sees what is relayed to him.</summary>
    [Collection("Phone")]
    public class ClubTests : IDisposable
    {
        /// <summary>
        /// Started per instance, so each test gets a fresh store; Dispose stops it.
        /// </summary>
        readonly GameServer.Server server = TestServer.Start();
        readonly GameServer.User owner, member;
        readonly int clubId;
        /// <summary>
        /// Holds the client opened last by Other; Dispose closes it.
        /// </summary>
        TcpClient other;

        public ClubTests()
        {
            owner = server.Store.AddUser("owner", "pw", "owner@club.test");
            member = server.Store.AddUser("member", "pw", "member@club.test");
            // The store starts with no clubs, so Single finds exactly the one created here; clubId
            // depends on this order.
            Call("CreateClub", new { SkinId = 1, OwnerId = owner.Id, ClubName = "Aces", DiamondDeduct = 0 });
            clubId = server.Store.Clubs.Single().Id;
        }

        public void Dispose()
        {
            other?.Dispose();
            // App.objMainUserViewModel is static and survives between tests, so its socket is
            // closed here as well as in SignIn.
            App.objMainUserViewModel?.objAsyncSocketClient?.Dispose();
            server.Stop();
        }

        /// <summary>
        /// Looked up again on every use, so it reflects the latest store state and is null once the
        /// club is removed.
        /// </summary>
        GameServer.Club Club => server.Store.Club(clubId);

        /// <summary>
        /// Property names go to the server exactly as written in each anonymous object, so the
        /// mixed casings (SkinId, SkinID) reach it unchanged.
        /// </summary>
        JToken Call(string name, object request) => server.Api.Call(name, JObject.FromObject(request));

        void Join(bool accept = true)
        {
            // Leaves a pending request with reason "let me in"; without accept the member stays
            // unaccepted, which the badge, members and email tests rely on.
            Call("JoinClub", new { ClubId = clubId, SkinId = 1, UserId = member.Id, Reason = "let me in" });
            if (accept)
                Call("ClubMemberAcceptOrReject", new { SkinID = 1, ClubId = clubId, UserId = member.Id, OperationMode = "ACCEPT" });
        }

        /// <summary>Signs the user in as the app on the Phone, over a blank home page.</summary>
        Screen SignIn(GameServer.User user)
        {
            // The blank page stands for the home page, so popups and modal pages pushed later have
            // something beneath them.
            var screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() =>
            {
                // The earlier sign-in leaves first, so the server does not kick the new one as a second login.
                App.objMainUserViewModel?.objAsyncSocketClient?.Dispose();
                // Only the user fields the club pages read are filled in; the LOGIN line uses the
                // same tab-separated format that Other writes by hand.
                App.objMainUserViewModel = new MainUserViewModel(null, null) { UserId = user.Id, UserEmail = user.Email, SkinID = 1, PlayerDiamonds = user.Diamonds };
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGIN\t{user.UserName}\tpw\t1\n");
            });
            return screen;
        }

        /// <summary>Opens a popup the home page opens (EditClub, SearchClub).</summary>
        Screen Open(GameServer.User user, Func<PopupPage> popup)
        {
            var screen = SignIn(user);
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(popup()));
            // Gives the pushed popup a moment to appear before the caller reads the screen.
            screen.Run("wait 0.1");
            return screen;
        }

        /// <summary>Opens the club page as the home page does, from the club list the server gives the user.</summary>
        Screen OpenClub(GameServer.User user)
        {
            // Fetched through the API before sign-in; Single throws unless the list holds this
            // club exactly once, so the user must already own it or have joined.
            var clubs = JsonConvert.DeserializeObject<ShowClub>(Call("GetClubList", new { SkinID = 1, UserId = user.Id }).ToString());
            var screen = SignIn(user);
            PhoneDevice.Invoke(() => Application.Current.MainPage.Navigation.PushModalAsync(new ClubHomePage(clubs.ClubListAll.Single(c => c.ClubId == clubId))));
            screen.Run("wait 0.1");
            return screen;
        }

        /// <summary>The other user signs in on a plain socket; returns the lines the server sends him.</summary>
        BlockingCollection<string> Other(GameServer.User user)
        {
            // Connects to the lobby port, not the table port used later for playing a hand.
            other = new TcpClient("127.0.0.1", ModCommon.PORT);
            var lines = new BlockingCollection<string>();
            var reader = new StreamReader(other.GetStream());
            // Reads on a background task until the stream ends; the IOException raised when
            // Dispose closes the socket ends the loop quietly. The collection is never completed,
            // so readers rely on timeouts.
            Task.Run(() => { try { string line; while ((line = reader.ReadLine()) != null) lines.Add(line); } catch (IOException) { } });
            var text = System.Text.Encoding.UTF8.GetBytes($"LOGIN\t{user.UserName}\tpw\t1\n");
            other.GetStream().Write(text, 0, text.Length);
            return lines;
        }

        static bool Received(BlockingCollection<string> lines, string start)
        {
            // Lines that do not match are dropped; the 5000 ms timeout restarts with every line,
            // so it returns false only after five seconds with no line at all.
            while (lines.TryTake(out var line, 5000))
                if (line.StartsWith(start)) return true;
            return false;
        }

        /// <summary>Runs the commands, then shows the screen until it holds the text.</summary>
        static string Wait(Screen screen, string commands, string expected)
        {
            string shown = screen.RunAll(commands + "\nshow");
            // Up to 25 extra polls of 0.2 s, about five seconds, before the assertion prints the
            // last screen.
            for (int i = 0; i < 25 && !shown.Contains(expected); i++)
                shown = screen.RunAll("wait 0.2\nshow");
            Assert.True(shown.Contains(expected), shown);
            return shown;
        }

        /// <summary>Taps what the Phone taps by name, here found otherwise: the visible button or label that shows the
        /// text (the layouts leave most buttons unnamed).</summary>
        static void TapText(Screen screen, string text) => Tap(screen, () =>
            First(screen.TopPage, e => (e as Garmerel.Views.ActionButton.SubmitImage)?.LabelText == text || (e as Label)?.Text == text)
            ?? throw new InvalidOperationException("no " + text + " on " + screen.TopPage));

        static Element First(Element e, Func<Element, bool> match)
        {
            if (e is VisualElement v && !v.IsVisible) return null;
            // Depth-first over logical children; an invisible element hides its whole subtree, so
            // only buttons the user could see are matched.
            return match(e) ? e : ((IElementController)e).LogicalChildren.Select(c => First(c, match)).FirstOrDefault(f => f != null);
        }

        static object Phone(string method, params object[] args) =>
            typeof(Screen).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, args);

        static void Tap(Screen screen, Func<Element> find)
        {
            // The element is searched for inside PhoneDevice.Invoke, the same call that sign-in
            // and navigation go through, and the 0.2 s wait lets the tap's handlers run.
            PhoneDevice.Invoke(() => Phone("Tap", find()));
            screen.Run("wait 0.2");
        }

        static void Until(Screen screen, Func<bool> done)
        {
            for (int i = 0; i < 25 && !done(); i++) screen.Run("wait 0.2");
            // Checked once more after the loop, so a condition that becomes true on the last wait
            // still passes.
            Assert.True(done(), screen.Run("show"));
        }

        [Fact]
        public void OpenClub_ShowsTheCreditAndTheRequestBadge()
        {
            // The pending request is what makes the new-request badge appear for the owner.
            Join(accept: false);
            var screen = OpenClub(owner);
            // The club's credit of 10000 is shown in the compact form 10K.
            Wait(screen, "show", "ClubChips [Label]: 10K");
            Wait(screen, "show", "ImgNewMemReq");
        }

        [Fact]
        public void CreateAndEditClub_FromEditClub()
        {
            var screen = Open(owner, () => new EditClub("CREATE", null));
            screen.RunAll("type ClubName Kings");
            // Creates a second club, "Kings"; Aces is still the one clubId names.
            TapText(screen, "Create");
            Until(screen, () => server.Store.Clubs.Any(c => c.Name == "Kings"));

            // Reopened because the create popup changed the page stack.
            screen = OpenClub(owner);
            TapText(screen, "Aces");
            Wait(screen, "show", "EditClub");
            screen.RunAll("type ClubNotice Friday games");
            TapText(screen, "Update");
            Until(screen, () => Club.Notice == "Friday games");

            var logo = Path.GetTempFileName();
            File.WriteAllBytes(logo, new byte[] { 1, 2, 3 });
            screen = OpenClub(owner);
            TapText(screen, "Aces");
            Wait(screen, "show", "EditClub");
            // The photo command supplies the three-byte temp file as the picked image; the length
            // 3 checked below shows that the bytes reached the server.
            screen.RunAll("photo " + logo + "\ntap ImgClubProfile");
            Until(screen, () => server.Store.Images.TryGetValue("club" + clubId, out var logo) && logo.Length == 3);
        }

        [Fact]
        public void SearchAndJoin_TheOwnerHearsOfTheRequest()
        {
            // The owner listens before the member acts, so the relayed request is not missed.
            var heard = Other(owner);
            var screen = Open(member, () => new SearchClub(false));
            screen.RunAll("type SearchClubId " + clubId);
            TapText(screen, "Join");
            Wait(screen, "show", "JoinClub");
            screen.RunAll("type TxtReason friend of Ann\ntap BtnApply");
            Until(screen, () => Club.Member(member.Id)?.Reason == "friend of Ann");
            Assert.True(Received(heard, "REFRESHDATA\tNEWMEMBERREQUEST"));
        }

        [Fact]
        public void Members_AcceptTheRequestAndTellTheMember()
        {
            Join(accept: false);
            var heard = Other(member);
            // A static setting that stays in effect after this test, since Dispose does not reset
            // it.
            ModCommon.ClubDefaultMemberCount = 50;
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgMemberTab\ntap lblNewMemberTab", "let me in");
            screen.Run("item ListNewMemberTab 0 ImgAcceptRequest");
            Until(screen, () => Club.Member(member.Id).Accepted);
            // The member's plain socket receives the club refresh once he is accepted.
            Assert.True(Received(heard, "REFRESHDATA\tCLUB"));
        }

        [Fact]
        public void Play_TheTilesOpenANewTableAndTheGameTable()
        {
            Call("CreateGamesTable", new { UserId = owner.Id, ClubId = clubId, tableName = "Friday", gameid = 1, smallblind = 1, bigblind = 2 });
            var screen = OpenClub(owner);
            Wait(screen, "show", "Friday");
            // Row 0 opens the new-table page; the Friday table created above is row 1.
            screen.Run("item ClubTableListView 0");
            Wait(screen, "wait 0.2", "CreateTable");
            // Opened again because the first tap navigated away from the club page.
            screen = OpenClub(owner);
            Wait(screen, "show", "Friday");
            screen.Run("item ClubTableListView 1");
            Wait(screen, "wait 0.2", "CCGameTable");
        }

        [Fact]
        public void RequestBadge_StillShownAfterTheMemberListIsClosed()
        {
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgMemberTab", "ListMemberTab");
            // No request is pending yet, so the badge must be absent after the popup closes.
            Assert.DoesNotContain("ImgNewMemReq", Wait(screen, "tap ImgClosePopup", "ClubHomePage"));
            Other(member);
            // The member's socket sends the request notice itself; the badge must then appear on
            // the page that is already open, without reopening it.
            var line = System.Text.Encoding.UTF8.GetBytes("REFRESHDATA\tNEWMEMBERREQUEST\tmember@club.test\towner\t\n");
            other.GetStream().Write(line, 0, line.Length);
            Wait(screen, "wait 0.3", "ImgNewMemReq");
        }

        [Fact]
        public void Roles_PromotedManagerIsTold_AgentGetsCredit()
        {
            Join();
            Call("SubmitClubRatings", new { SkinId = 1, UserId = owner.Id, ClubId = clubId, ClubRatingsId = 1 });
            // The static ClubCommon value is set alongside the rating stored on the server.
            ClubCommon.ClubRatings = 1;
            var heard = Other(member);
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgMemberTab", "member");
            Wait(screen, "item ListMemberTab 1", "ClubOtherMemberDetails");
            screen.Run("tap BtnGrantAuthorityOff");
            // The role goes from plain member to AGENT, and the member is told over his socket.
            Until(screen, () => Club.Member(member.Id).Role == "AGENT");
            Assert.True(Received(heard, "REFRESHDATA\tREFRESHCLUB"));

            Wait(screen, "tap ImgManagerNo", "ConfirmPagePopup");
            TapText(screen, "Confirm");
            Until(screen, () => Club.Member(member.Id).Role == "MANAGER");
            Assert.True(Received(heard, "REFRESHDATA\tREFRESHCLUB"));

            // The new agent ticks a player of the club as his downline.
            var player = server.Store.AddUser("player", "pw", "player@club.test");
            Call("JoinClub", new { ClubId = clubId, SkinId = 1, UserId = player.Id });
            Call("ClubMemberAcceptOrReject", new { ClubId = clubId, UserId = player.Id, OperationMode = "ACCEPT" });
            // Moving away from MANAGER brings him back to AGENT and lists the new player as a
            // possible downline.
            Wait(screen, "tap ImgAgentNo", "Name: player");
            Until(screen, () => Club.Member(member.Id).Role == "AGENT");
            screen.RunAll("item ListDownlineTab 0\ntap BtnConfirmDownline");
            Until(screen, () => Club.Member(player.Id).AgentId == member.Id);
            Wait(screen, "tap lblCreditTab\ntap BtnSendOut", "ClubAgent_SendOut");
            screen.RunAll("type TxtAmount 50\ntap BtnSendOut");
            // The agent's credit rises by exactly the 50 typed in.
            Until(screen, () => Club.Member(member.Id).Credit == 50);
        }

        [Fact]
        public void Counter_SendOutClaimBackAndSendVIP()
        {
            Join();
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgCounterTab", "member");
            Wait(screen, "item ListTradeTab 1\ntap ImgSendOut", "ClubOwner_SendOut");
            screen.Run("type txtSendOutAmount 100");
            // At 50 the club cannot cover 100 plus 5 commission, so the first Confirm leaves the
            // send-out popup open.
            Club.Credit = 50;
            TapText(screen, "Confirm");
            Wait(screen, "wait 0.3", "ClubOwner_SendOut");
            Club.Credit = 10000;
            TapText(screen, "Confirm");
            // The club pays the 5% commission on top, as the screen said.
            Until(screen, () => Club.Member(member.Id).Credit == 100 && Club.Credit == 9895);
            Wait(screen, "show", "| 100 |");
            Wait(screen, "item ListTradeTab 1\ntap ImgClaimBack", "ClubOwner_ClaimBack");
            screen.Run("type txtClaimBackAmount 40");
            TapText(screen, "Confirm");
            // 100 sent out - 40 claimed back = 60.
            Until(screen, () => Club.Member(member.Id).Credit == 60);

            Wait(screen, "show", "| 60 |");
            Wait(screen, "tap lblSendVIPTab\nitem ListSendVIPTab 1\ntap ImgSendVIP", "SilverCard");
            screen.Run("item VIPList 0");
            // The VIP card costs the owner his remaining diamonds, leaving 0.
            Until(screen, () => member.VIPTitle == "SilverCard" && owner.Diamonds == 0);
        }

        [Fact]
        public void Email_ReadAndDeleteTheJoinRequestMail()
        {
            Join(accept: false);
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgEmailTab", "Join request");
            Wait(screen, "item ListEmailTab 0", "ClubReadEmailPopup");
            TapText(screen, "Delete");
            Until(screen, () => Club.Mails.Count == 0);
        }

        [Fact]
        public void Admin_ChipsRatingNoticeAndDisband()
        {
            Join();
            var screen = OpenClub(owner);
            // Ten more accepted members plus owner and member make 12, the total count set next,
            // above the limit of 10.
            Club.Members.AddRange(Enumerable.Range(0, 10).Select(i => new GameServer.Member { UserId = 1000 + i, Accepted = true }));
            ClubCommon.ClubTotalMemberCount = 12;
            ModCommon.ClubAddChipsMaxPlayerLimit = 10;
            ModCommon.ClubChipsPerDiamond = 10;
            Wait(screen, "tap ImgAdminTab", "Club Rating");
            Wait(screen, "item ClubAdminMenu 0", "ClubChips");
            screen.RunAll("type TxtDiamonds 20\ntap BtnExchange");
            // 20 diamonds at 10 chips each add 200: 10000 + 200 = 10200, and the owner's diamonds
            // drop by 20 to 80.
            Until(screen, () => Club.Credit == 10200 && owner.Diamonds == 80);

            Wait(screen, "show", "== ClubAdmin");
            Wait(screen, "item ClubAdminMenu 2", "RatingList: 3 rows");
            screen.Run("item RatingList 0");
            // The rating costs 50 diamonds: 80 - 50 = 30.
            Until(screen, () => owner.Diamonds == 30);

            Wait(screen, "show", "== ClubAdmin");
            Wait(screen, "item ClubAdminMenu 1", "ClubNotificationPagePopup");
            Wait(screen, "type TxtTitle Party\ntype TxtContent Friday at 8\ntap BtnSend", "ConfirmPagePopup");
            TapText(screen, "Confirm");
            Until(screen, () => Club.NoticeTitle == "Party");
            // The member signs in on the same Phone, replacing the owner's session, and must see
            // the notice content.
            var seen = OpenClub(member);
            Wait(seen, "wait 2", "Friday at 8");

            // The owner signs in again because the member's sign-in replaced his session.
            screen = OpenClub(owner);
            Wait(screen, "tap ImgAdminTab", "Disband the Club");
            Wait(screen, "item ClubAdminMenu 4", "DisbandClubPopup");
            Wait(screen, "type TxtClubId " + clubId + "\ntap BtnDisband", "ConfirmPagePopup");
            TapText(screen, "Confirm");
            // Club becomes null once the store no longer holds this club.
            Until(screen, () => Club == null);
        }

        [Fact]
        public void Jackpot_ListsTheRewards()
        {
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgAdminTab", "Jackpot");
            Wait(screen, "item ClubAdminMenu 3", "Level 1");
        }

        [Fact]
        public void Member_QuitsTheClubFromThePlayersAdmin()
        {
            Join();
            var screen = OpenClub(member);
            Wait(screen, "tap ImgAdminTabPlayer", "Quit the Club");
            Wait(screen, "item AdminMenu 2", "ConfirmPagePopup");
            TapText(screen, "Confirm");
            // Member returns null once he has left, rather than returning an unaccepted entry.
            Until(screen, () => Club.Member(member.Id) == null);
        }

        [Fact]
        public void MemberDetails_CountTheHandHeLeftHalfWayHisBuyInAndTheCreditClaimedBack()
        {
            Join();
            lock (server.Store.Lock)
            {
                server.Store.Tables.Add(new GameServer.GameTable { Id = 77, ClubId = clubId, Name = "Friday", RakePercent = 50 });
                // Credit of 130 less the 30 claimed back below leaves exactly the 100 he buys in
                // with.
                Club.Member(member.Id).Credit = 130;
            }
            Call("SendOutClaimBackbyOwner", new { ClubId = clubId, TransType = "R", ToID = owner.Id, ToType = "OWNER", CreditAmount = 30, ArrUserId = new[] { member.Id } });
            // He buys in for 100 and leaves while his small blind is to act.
            using (var client = new TcpClient("127.0.0.1", ModCommon.TABLE_PORT))
            {
                var reader = TestServer.Sit(client, member.Email, 77, out var writer);
                // Lines are skipped until a MOVE line for seat 1 arrives; only then does he leave.
                while (!reader.ReadLine().StartsWith("MOVE\t1\t")) { }
                writer.WriteLine($"LOGGEDOUTPLAYER\t{member.Email}");
                // Polls for up to ten seconds until the table server records the hand.
                for (int i = 0; i < 100 && GameServer.TableServer.Played(server.Store).Count == 0; i++) System.Threading.Thread.Sleep(100);
            }
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgMemberTab", "member");
            var shown = Wait(screen, "item ListMemberTab 1", "ClubOtherMemberDetails");
            Assert.Contains("lblHands [Label]: 1", shown);
            Assert.Contains("lblBuyIn [Label]: 100", shown);
            // He loses the small blind he had posted, 1, so his winnings show -1.
            Assert.Contains("lblWinnings [Label]: -1", shown);
            Assert.Contains("lblClaimBack [Label]: 30", shown);
        }

        [Fact]
        public void ClubData_ShowsTheChosenDays()
        {
            // A hand today at the club's table (50% rake of a pot of 2): the member folded his small blind.
            lock (server.Store.Lock)
                server.Store.Tables.Add(new GameServer.GameTable { Id = 77, ClubId = clubId, Name = "Friday", RakePercent = 50 });
            TestServer.PlayAndFold(server, "member", 77);
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgDataTab", DateTime.Today.ToShortDateString());
            // 50% rake of a pot of 2 gives the rake of 1 checked next.
            var today = Wait(screen, "show", "50% | NLH | Blinds: 1/2 | 1");
            Assert.Contains("lblRake [Label]: 1", today);
            Assert.Contains("lblHands [Label]: 1", today);
            Assert.Contains("lblRake [Label]: 1", Wait(screen, "item HandDetailsList 0", "member | ID: " + member.Id + " | 1 |"));
            screen.RunAll("tap ImgClosePopup\ntap lblSelectTab");
            // The hand was played today, so the yesterday view lists no rows.
            Wait(screen, "tap lblYesterdayTab", "list HandDetailsList: 0 rows");
            Wait(screen, "tap ImgExport", "Sure to export data of");
            Wait(screen, "tap btnConfirmExport", "Email send successfully!!");
        }
    }
}
