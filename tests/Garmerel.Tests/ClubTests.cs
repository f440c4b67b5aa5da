using System;
using System.Linq;
using System.Threading;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Club;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Phone;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The club jobs from the club page on the Phone, as the owner and as a member, against the stand-in server.</summary>
    [Collection("Phone")]
    public class ClubTests : IDisposable
    {
        readonly GameServer.Server server = new GameServer.Server();
        readonly GameServer.User owner, member;
        readonly int clubId;

        public ClubTests()
        {
            server.Start(14500, 14510, 14520);
            ModCommon.ServerPath = "http://127.0.0.1:14500/";
            ModCommon.PORT = 14510;
            owner = server.Store.AddUser("owner", "pw", "owner@club.test");
            member = server.Store.AddUser("member", "pw", "member@club.test");
            server.Api.Call("CreateClub", JObject.FromObject(new { SkinId = 1, OwnerId = owner.Id, ClubName = "Aces", DiamondDeduct = 0 }));
            clubId = server.Store.Clubs.Single().Id;
        }

        public void Dispose() => server.Stop();

        /// <summary>Signs the user in on the Phone and opens the club page from the club list the server gives him.</summary>
        Screen OpenClub(GameServer.User user)
        {
            var screen = Screen.Start();
            PhoneDevice.Invoke(() =>
            {
                App.objMainUserViewModel = new MainUserViewModel(null, null) { UserId = user.Id, UserEmail = user.Email, SkinID = 1 };
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute($"LOGIN\t{user.UserName}\tpw\t1\n");
            });
            var clubs = JsonConvert.DeserializeObject<ShowClub>(server.Api.Call("GetClubList", JObject.FromObject(new { SkinID = 1, UserId = user.Id })).ToString());
            screen.Show(() => new ClubHomePage(clubs.ClubListAll.Single()));
            return screen;
        }

        void Join()
        {
            server.Api.Call("JoinClub", JObject.FromObject(new { ClubId = clubId, SkinId = 1, UserId = member.Id, Reason = "hi" }));
            server.Api.Call("ClubMemberAcceptOrReject", JObject.FromObject(new { SkinID = 1, ClubId = clubId, UserId = member.Id, OperationMode = "ACCEPT" }));
        }

        static string Wait(Screen screen, string commands, string expected)
        {
            string shown = screen.RunAll(commands);
            for (int i = 0; i < 20 && !shown.Contains(expected); i++)
                shown = screen.RunAll("wait 0.2\nshow");
            Assert.Contains(expected, shown);
            return shown;
        }

        [Fact]
        public void OpenClub_ShowsNameCreditAndTheMembersRequest()
        {
            server.Api.Call("JoinClub", JObject.FromObject(new { ClubId = clubId, SkinId = 1, UserId = member.Id, Reason = "let me in" }));
            var screen = OpenClub(owner);
            Wait(screen, "show", "ClubChips [Label]: 10K");
            Wait(screen, "tap ImgMemberTab\nwait 0.5\nshow", "let me in");
        }

        [Fact]
        public void Counter_SendOutMovesClubChipsToTheMember()
        {
            Join();
            var screen = OpenClub(owner);
            Wait(screen, "tap ImgCounterTab\nwait 0.5\nshow", "member");
            screen.RunAll("item ListTradeTab 1\ntap ImgSendOut\nwait 0.3");
            Wait(screen, "show", "ClubOwner_SendOut");
            screen.RunAll("type txtSendOutAmount 100\ntap BtnSendOut\nwait 0.5");
            Assert.Equal(100, server.Store.Clubs.Single().Member(member.Id).Credit);
        }

        [Fact]
        public void Admin_ChipsAndRatingSpendTheOwnersDiamonds()
        {
            var screen = OpenClub(owner);
            server.Store.Clubs.Single().Members.AddRange(Enumerable.Range(0, 10).Select(i => new GameServer.Member { UserId = 1000 + i, Accepted = true }));
            ClubCommon.ClubTotalMemberCount = 11;
            ModCommon.ClubAddChipsMaxPlayerLimit = 10;
            ModCommon.ClubChipsPerDiamond = 10;
            App.objMainUserViewModel.PlayerDiamonds = owner.Diamonds;
            Wait(screen, "tap ImgAdminTab\nwait 0.5\nshow", "Club Rating");
            screen.RunAll("item ClubAdminMenu 0\nwait 0.3\ntype TxtDiamonds 20\ntap BtnExchange\nwait 0.5");
            Assert.Equal(10200, server.Store.Clubs.Single().Credit);
            Assert.Equal(80, owner.Diamonds);
        }

        [Fact]
        public void Member_QuitsTheClubFromThePlayersAdmin()
        {
            Join();
            var screen = OpenClub(member);
            Wait(screen, "tap ImgAdminTabPlayer\nwait 0.5\nshow", "Quit the Club");
            screen.RunAll("item AdminMenu 2\nwait 0.3\ntap BtnQuitClub\nwait 0.5");
            Assert.Null(server.Store.Clubs.Single().Member(member.Id));
        }
    }
}
