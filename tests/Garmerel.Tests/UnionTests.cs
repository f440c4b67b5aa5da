using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Club;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The union jobs from the club page on the Phone against the stand-in server: Ann owns the club Aces,
    /// Bob the club Kings; both clubs are rated two stars, the least a union takes.</summary>
    [Collection("Phone")]
    public class UnionTests : IDisposable
    {
        readonly GameServer.Server server = TestServer.Start();
        readonly GameServer.User ann, bob;
        readonly int aces, kings;
        readonly StringBuilder seen = new StringBuilder();
        TcpClient other;

        public UnionTests()
        {
            ann = server.Store.AddUser("ann", "pw", "ann@union.test");
            bob = server.Store.AddUser("bob", "pw", "bob@union.test");
            aces = NewClub(ann, "Aces");
            kings = NewClub(bob, "Kings");
        }

        public void Dispose()
        {
            Leave();
            other?.Dispose();
            server.Stop();
        }

        JToken Call(string name, object request) => server.Api.Call(name, JObject.FromObject(request));

        int NewClub(GameServer.User owner, string name, int stars = 2)
        {
            Call("CreateClub", new { SkinId = 1, OwnerId = owner.Id, ClubName = name, DiamondDeduct = 0 });
            int id = server.Store.Clubs.Single(c => c.Name == name).Id;
            Call("SubmitClubRatings", new { ClubId = id, UserId = owner.Id, ClubRatingsId = stars });
            return id;
        }

        GameServer.Union Union => server.Store.Unions.SingleOrDefault();

        /// <summary>Ann's club makes a union; Kings asks to join it and (when asked) Ann accepts, by the app's calls.</summary>
        int MakeUnion(bool withKings)
        {
            Call("UpdateClubToUnion", new { ClubId = aces });
            if (withKings)
            {
                Call("JoinUnion", new { ClubId = kings, UnionId = Union.Id });
                Call("ClubMemberAcceptOrReject", new { ClubId = aces, UserId = bob.Id, OperationMode = "ACCEPT" });
            }
            return Union.Id;
        }

        /// <summary>Takes the pages off the Phone, so that a club page left open stops listening for the union entry, and
        /// signs the app out first: a connection left open would try again when the server stops, into the next tests.</summary>
        static void Leave()
        {
            PhoneDevice.Start();
            PhoneDevice.Invoke(() =>
            {
                App.objMainUserViewModel?.CloseSocketConnection();
                foreach (var popup in Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.ToList())
                    Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(popup, false);
                var nav = Application.Current?.MainPage?.Navigation;
                while (nav != null && nav.ModalStack.Count > 0)
                    nav.PopModalAsync(false);
            });
            PhoneDevice.Settle();
        }

        /// <summary>Signs the user in on the Phone and opens his club's page as the home page does.</summary>
        Screen OpenClub(GameServer.User user, int clubId)
        {
            Leave();
            var screen = Screen.Start(() => new ContentPage());
            var clubs = JsonConvert.DeserializeObject<ShowClub>(Call("GetClubList", new { SkinID = 1, UserId = user.Id }).ToString());
            PhoneDevice.Invoke(() =>
            {
                App.objMainUserViewModel = new MainUserViewModel(null, null) { UserId = user.Id, UserEmail = user.Email, SkinID = 1 };
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGIN\t{user.UserName}\tpw\t1\n");
                Application.Current.MainPage.Navigation.PushModalAsync(new ClubHomePage(clubs.ClubListAll.Single(c => c.ClubId == clubId)));
            });
            Wait(screen, "wait 0.3", "ClubHomePage");
            return screen;
        }

        /// <summary>A plain lobby-socket client signed in as the user, collecting the lines relayed to him.</summary>
        BlockingCollection<string> Other(GameServer.User user)
        {
            var lines = new BlockingCollection<string>();
            other = new TcpClient("127.0.0.1", Garmerel.UtilityClasses.ModCommon.PORT);
            var reader = new StreamReader(other.GetStream());
            Task.Run(() => { try { string line; while ((line = reader.ReadLine()) != null) lines.Add(line); } catch (IOException) { } });
            var text = Encoding.UTF8.GetBytes($"LOGIN\t{user.UserName}\tpw\t1\n");
            other.GetStream().Write(text, 0, text.Length);
            return lines;
        }

        /// <summary>Runs the commands, then shows the screen until it holds the text; all shown so far is kept in seen.</summary>
        string Wait(Screen screen, string commands, string expected)
        {
            string shown = screen.RunAll(commands + "\nshow");
            seen.Append(shown);
            for (int i = 0; i < 25 && !shown.Contains(expected); i++)
                seen.Append(shown = screen.RunAll("wait 0.2\nshow"));
            Assert.True(shown.Contains(expected), seen.ToString());
            return shown;
        }

        void Until(Screen screen, Func<bool> done)
        {
            for (int i = 0; i < 25 && !done(); i++) seen.Append(screen.Run("wait 0.2"));
            Assert.True(done(), screen.Run("show"));
        }

        /// <summary>Shows the screen until it has shown the text once (a toast is printed once, with the next screen).</summary>
        void Seen(Screen screen, string text) => Until(screen, () => seen.ToString().Contains(text));

        /// <summary>Taps the visible SubmitImage that shows the text (the union popups leave it unnamed).</summary>
        void TapText(Screen screen, string text)
        {
            PhoneDevice.Invoke(() => ((Garmerel.Views.ActionButton.SubmitImage)First(screen.TopPage, e => (e as Garmerel.Views.ActionButton.SubmitImage)?.LabelText == text)).SendTap());
            seen.Append(screen.Run("wait 0.3"));
        }

        static Element First(Element e, Func<Element, bool> match)
        {
            if (e is VisualElement v && !v.IsVisible) return null;
            return match(e) ? e : ((IElementController)e).LogicalChildren.Select(c => First(c, match)).FirstOrDefault(f => f != null);
        }

        /// <summary>Opens the club admin's menu entry of that name.</summary>
        void Admin(Screen screen, string entry, string expected)
        {
            Wait(screen, "tap ImgAdminTab", "== ClubAdmin");
            int index = PhoneDevice.Invoke(() => ((ListView)screen.TopPage.FindByName("ClubAdminMenu")).ItemsSource.Cast<dynamic>().ToList().FindIndex(m => m.AdminMenuName == entry));
            Assert.True(index >= 0, entry);
            Wait(screen, "item ClubAdminMenu " + index, expected);
        }

        [Fact]
        public void CreateUnion_FromMyClub_TwoStarsOnly()
        {
            ann.Diamonds = 50;
            Call("SubmitClubRatings", new { ClubId = aces, UserId = ann.Id, ClubRatingsId = 1 });
            var screen = OpenClub(ann, aces);
            Wait(screen, "tap lblUnion", "lblCreateUnion");
            Wait(screen, "tap lblCreateUnion", "NewUnion");
            Wait(screen, "tap ImgConfirm", "Only Two-star Club");
            Assert.Null(Union);

            ann.Diamonds = 100;
            Call("SubmitClubRatings", new { ClubId = aces, UserId = ann.Id, ClubRatingsId = 2 });
            screen = OpenClub(ann, aces);
            Wait(screen, "tap lblUnion\ntap lblCreateUnion", "NewUnion");
            seen.Append(screen.Run("tap ImgConfirm"));
            Until(screen, () => Union?.OwnerClubId == aces && server.Store.Club(aces).UnionId == Union.Id);
            Until(screen, () => !(screen.TopPage is ClubHomePage));
            Seen(screen, "SUCCESSFULLY CREATED UNION");
        }

        [Fact]
        public void JoinUnion_SearchByIdAndApply_TheOwnerHearsOfItAndAcceptsInHisRequests()
        {
            int unionId = MakeUnion(withKings: false);
            var heard = Other(ann);
            var screen = OpenClub(bob, kings);
            Wait(screen, "tap lblUnion", "lblJoinUnion");
            Wait(screen, "tap lblJoinUnion", "SearchUnion");
            Wait(screen, "type TxtUnionId 424242\ntap BtnSearch", "Union does not Exists");
            Wait(screen, "type TxtUnionId " + unionId + "\ntap BtnSearch", "Aces Union");
            seen.Append(screen.Run("tap BtnApply"));
            Until(screen, () => Union.Clubs.TryGetValue(kings, out var accepted) && !accepted);
            Seen(screen, "Request sent");
            string line;
            while (heard.TryTake(out line, 5000) && !line.StartsWith("REFRESHDATA\tNEWUNIONREQUEST")) { }
            Assert.StartsWith("REFRESHDATA\tNEWUNIONREQUEST", line);

            // The request is Kings' owner's in Ann's club requests.
            Garmerel.UtilityClasses.ModCommon.ClubDefaultMemberCount = 50;
            screen = OpenClub(ann, aces);
            Wait(screen, "tap ImgMemberTab\ntap lblNewMemberTab", "Club Kings asks to join the union");
            seen.Append(screen.Run("item ListNewMemberTab 0 ImgAcceptRequest"));
            Until(screen, () => Union.Clubs[kings] && server.Store.Club(kings).UnionId == unionId);
        }

        [Fact]
        public void UnionAdmin_TheOwnerSeesMembersAndDataThenDisbands()
        {
            int unionId = MakeUnion(withKings: true);
            var screen = OpenClub(ann, aces);
            Wait(screen, "tap lblUnion", "Union ID: " + unionId);

            // Each popup shows before the server's reply fills it: wait for the rows too.
            Wait(screen, "item UnionAdminMenu 0", "ClubList");
            var members = Wait(screen, "show", "Kings");
            Assert.Contains("ClubList", members);
            Assert.Contains("Aces", members);
            screen.Run("tap BtnClose");

            // A hand Bob lost at the Kings' table (50% rake of a pot of 2: he folded his small blind) shows in the Kings' row.
            lock (server.Store.Lock)
                server.Store.Tables.Add(new GameServer.GameTable { Id = 77, ClubId = kings, Name = "Kings 1/2", RakePercent = 50 });
            TestServer.PlayAndFold(server, "bob", 77);
            Wait(screen, "item UnionAdminMenu 1", "UnionData");
            Assert.Contains("UnionData", Wait(screen, "show", "History | -1 | 1 | 0 | This week | -1 | 1"));
            screen.Run("tap ImgClosePopup");

            Wait(screen, "item UnionAdminMenu 2", "UnionDisbandPopup");
            TapText(screen, "Confirm");
            TapText(screen, "Confirm");
            Until(screen, () => Union == null && server.Store.Club(kings).UnionId == 0);
            Until(screen, () => !(screen.TopPage is ClubHomePage));
            Seen(screen, "Union Disband Successfully");
        }

        [Fact]
        public void MyClubUnionData_TheMemberClubSeesItsRowAndPlayers()
        {
            MakeUnion(withKings: true);
            var screen = OpenClub(bob, kings);
            Admin(screen, "Union Data", "MyClubUnionData");
            var shown = Wait(screen, "wait 0.3", "bob");
            Assert.Contains("Kings", shown);
        }

        [Fact]
        public void QuitUnion_TheMemberClubLeaves()
        {
            int unionId = MakeUnion(withKings: true);
            var screen = OpenClub(bob, kings);
            Admin(screen, "Quit Union", "Union ID: " + unionId);
            TapText(screen, "Confirm");
            Until(screen, () => server.Store.Club(kings).UnionId == 0 && !Union.Clubs.ContainsKey(kings));
            Until(screen, () => !(screen.TopPage is ClubHomePage));
            Seen(screen, "Union Quit Successfully");
        }
    }
}
