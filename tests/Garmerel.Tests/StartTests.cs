using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using GameServer;
using Newtonsoft.Json.Linq;
using Phone;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>
    /// The program from its start on the Phone (App created and started as the platform does) against the
    /// game server stand-in: login, register, forgotten password, sign-in, the lobby, pushes, logout.
    /// </summary>
    [Collection("Phone")]
    public class StartTests : IDisposable
    {
        readonly Server server = TestServer.Start();
        readonly User ann;

        public StartTests()
        {
            lock (server.Store.Lock)
            {
                ann = server.Store.AddUser("ann", "secret1", "ann@mail.test");
                // Logged in earlier today with nothing to claim, so no daily-reward popup comes up.
                ann.LastLogin = DateTime.Now;
                ann.LoginDay = 0;
            }
            SettingsImplementation.App_Id = "";
            GoogleManager.Account = null;
            FacebookManager.Account = null;
        }

        /// <summary>When the lobby was last seen entered: 5 seconds later its daily-reward check runs, and that
        /// must not happen in the next test.</summary>
        static DateTime entered;

        public void Dispose()
        {
            var rewardCheck = entered.AddSeconds(5.5) - DateTime.UtcNow;
            if (rewardCheck > TimeSpan.Zero)
                Thread.Sleep(rewardCheck);
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            SettingsImplementation.App_Id = "";
            GoogleManager.Account = null;
            FacebookManager.Account = null;
            server.Stop();
        }

        /// <summary>Shows the screen until it has shown the text (a toast shows once: the commands' own output
        /// given as earlier counts too); returns all it showed.</summary>
        static string Until(Screen screen, string shown, string earlier = "", double seconds = 8)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            string text = screen.Run("show"), all = earlier + text;
            while (!all.Contains(shown) && DateTime.UtcNow < end)
            {
                Thread.Sleep(100);
                text = screen.Run("show");
                all += text;
            }
            if (all.Contains("tabs: SHOP") || shown.Contains("tabs: SHOP"))
                entered = DateTime.UtcNow;
            Assert.Contains(shown, all);
            return all;
        }

        /// <summary>Starts the program and waits for its login page (a popup that another test's connection
        /// raised on its way out may lie over it for a moment).</summary>
        static Screen Start()
        {
            var screen = Screen.Start();
            var end = DateTime.UtcNow.AddSeconds(8);
            while (!screen.Run("show").StartsWith("== LoginPage") && DateTime.UtcNow < end)
                Thread.Sleep(100);
            return screen;
        }

        static Screen LogIn(string name = "ann", string password = "secret1")
        {
            var screen = Start();
            screen.RunAll("type Email " + name + "\ntype Password " + password + "\ntap btnLogin");
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");
            return screen;
        }

        [Fact]
        public void StartShowsTheLoginPageLogsInAndStartsAgainStraightIntoTheLobby()
        {
            var screen = Start();
            var start = screen.Run("show");
            var wrong = screen.RunAll("type Email ann\ntype Password wrong\ntap btnLogin");
            var refused = Until(screen, "toast: Invalid Login, try again", wrong);
            screen.RunAll("type Password secret1\ntap btnLogin");
            var lobby = Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");

            Assert.Contains("== LoginPage", start);
            Assert.Contains("== LoginPage", refused);
            Assert.Contains("== HomePage", lobby);
            Assert.Equal(ann.Id, App.objMainUserViewModel.UserId);

            // The program starts again: the saved login goes straight to the lobby.
            PhoneDevice.Invoke(() => App.objMainUserViewModel.CloseSocketConnection());
            screen = Screen.Start();
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");
            Assert.True(App.objMainUserViewModel.IsLoggedin);
            Assert.Equal(ann.Id, App.objMainUserViewModel.UserId);
        }

        [Fact]
        public void ANewerVersionOnTheServerAsksForTheUpdateAtStart()
        {
            server.Lobby.Console("VERSION 2.0");
            var screen = Screen.Start();

            Until(screen, "GARMEREL have a new version,Please update it!");
            Assert.True(App.objMainUserViewModel.IsNewVersionAvailable);
        }

        [Fact]
        public void RegisterEntersTheLobby()
        {
            var screen = Start();
            var registered = screen.RunAll("tap Register\ntype Email newbie\ntype Password pass123\ntap btnRegister");
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE", registered);
            // A new player is offered the first day's reward 5 seconds after entering; once taken, not at the next start.
            Until(screen, "0: Day 1 | 1000 | Today");
            screen.Run("tap ImgClaim");
            Func<bool> claimed = () => { lock (server.Store.Lock) return server.Store.FindUser("newbie").Chips == 11000; };
            for (int i = 0; i < 100 && !claimed(); i++) Thread.Sleep(100);
            Assert.True(claimed());
            PhoneDevice.Invoke(() => App.objMainUserViewModel.CloseSocketConnection());
            screen = Screen.Start();
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");
            Assert.DoesNotContain("Day 1", screen.Run("wait 6"));

            User newbie;
            lock (server.Store.Lock) newbie = server.Store.FindUser("newbie");
            Assert.Equal("pass123", newbie.Password);
            Assert.Equal(newbie.Id, App.objMainUserViewModel.UserId);

            // The login was begun on the register page; the login page is usable when it comes back.
            screen.RunAll("tab PROFILE\ntap ImgSett\nitem SettingListView 6");
            Until(screen, "You have been logged out.");
            var login = screen.Run("tap ImgConfirm");
            Assert.Contains("== LoginPage", login);
            Assert.DoesNotContain("(disabled)", login);
        }

        [Fact]
        public void ForgottenPasswordSetsANewOneToLogInWith()
        {
            var screen = Start();
            var sent = screen.RunAll("tap Forgot Password\ntype txtUserEmail ann@mail.test\ntap Get a verification code");
            Until(screen, "toast: Verification code sent to your mailbox", sent);
            string code;
            lock (server.Store.Lock) code = server.Store.Codes["ann@mail.test"].Code;
            Until(screen, "== ResetPassword", screen.RunAll("type txtVerificationCode " + code + "\ntap lblNext"));
            var changed = screen.RunAll("type txtNewPassword newpass1\ntap btnConfirm");
            Until(screen, "== LoginPage", changed);
            screen.RunAll("type Email ann\ntype Password newpass1\ntap btnLogin");
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");

            lock (server.Store.Lock) Assert.Equal("newpass1", ann.Password);
        }

        [Fact]
        public void FacebookAndGoogleSignInCancelledStayOnTheLoginPageAndWithTheAccountOfAMailEnterTheLobby()
        {
            var screen = Start();
            screen.Run("tap txtFacebook");
            // The Google button is hidden on the login page; its command is the view model's.
            PhoneDevice.Invoke(() => App.objMainUserViewModel.LoginWithGoogle.Execute(null));
            var cancelled = screen.Run("show");
            Assert.Contains("== LoginPage", cancelled);
            Assert.DoesNotContain("(disabled)", cancelled);
            Assert.False(App.objMainUserViewModel.IsLoggedin);

            Assert.Contains("error: txtGooglePlus is not shown", screen.Run("tap txtGooglePlus"));
            // A new account is named by its first name (the app sends the user name empty).
            screen.Run("account facebook Bea Book bea@mail.test");
            screen.Run("tap txtFacebook");
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");
            Assert.Contains("lblPlayerName [Label]: Bea", screen.Run("tab PROFILE"));
        }

        [Fact]
        public void TheLobbyHasItsFiveTabs()
        {
            var screen = LogIn();

            Assert.Contains("== ShopPage", screen.Run("tab SHOP"));
            Assert.Contains("== NoticePage", screen.Run("tab NOTICE"));
            Assert.Contains("== HomePage", screen.Run("tab HOME"));
            Assert.Contains("== Career", screen.Run("tab CAREER"));
            Assert.Contains("lblPlayerName [Label]: ann", screen.Run("tab PROFILE"));
        }

        [Fact]
        public void BackInTheHeaderLeadsFromEachPageOverTheLobbyBackToItsTabs()
        {
            server.Api.Call("CreateClub", JObject.FromObject(new { SkinId = 1, OwnerId = ann.Id, ClubName = "Aces", DiamondDeduct = 0 }));
            var screen = LogIn();
            Until(screen, "| Aces |");

            foreach (var (open, page) in new[] { ("tap ImgLobby", "== GameLobby"), ("tap ImgHomeGames", "== HomeGames"), ("tap ImgLeague", "== Tournaments"), ("item ClubListView 0", "== ClubHomePage") })
            {
                Until(screen, "lblBack [Label]: Back", Until(screen, page, screen.Run(open)));
                Until(screen, "== HomePage", screen.Run("tap lblBack"));
            }
            Assert.Contains("== ShopPage", screen.Run("tab SHOP"));
        }

        [Fact]
        public void AdminTournamentAndVipCardPushesShowTheirToasts()
        {
            var screen = LogIn();
            server.Lobby.Console("ADMINCHAT Table 5 opens soon");
            server.Lobby.SendTo(ann.Id, "MTOURNAMENTSTARTED\t12\tSunday Special");
            server.Lobby.SendTo(ann.Id, "REFRESHDATA\tHOMEVIP\tGold-Aces(7)");

            var shown = Until(screen, "Table 5 opens soon");
            shown = Until(screen, "toast: Tournament Started Sunday Special [12]", shown);
            Until(screen, "toast: VIP card from club - Aces(7)", shown);
            Assert.Equal("Gold", App.objMainUserViewModel.VIPTitle);
        }

        [Fact]
        public void KickedByTheServerTwiceShowsTheLogoutPopupAndGoesBackToLogin()
        {
            var screen = LogIn();
            // The same player logs in on another device.
            using (var other = new AsyncSocketClient(IPAddress.Loopback, ModCommon.PORT, false))
            {
                other.SendCommand.Execute("LOGIN\tann\tsecret1\t1\n");
                Until(screen, "Your account has logged in on another device.");
            }
            Assert.Contains("== LoginPage", screen.Run("tap ImgConfirm"));

            screen.Run("tap btnLogin");
            Until(screen, "tabs: SHOP NOTICE [HOME] CAREER PROFILE");
            server.Lobby.Console("KICKED ann");
            Until(screen, "== LogoutPopup");
            Assert.Contains("== LoginPage", screen.Run("tap ImgConfirm"));
            Assert.False(App.objMainUserViewModel.IsLoggedin);
        }

        [Fact]
        public void SwitchAccountLogsOutAndForgetsTheSavedLogin()
        {
            // A reward waits, but the player leaves before the lobby offers it.
            lock (server.Store.Lock) ann.LastLogin = DateTime.Now.AddDays(-1);
            var screen = LogIn();
            screen.RunAll("tab PROFILE\ntap ImgSett\nitem SettingListView 6");
            Until(screen, "You have been logged out.");
            Assert.Contains("== LoginPage", screen.Run("tap ImgConfirm"));
            Until(screen, "toast: Invalid Login, try again", screen.Run("tap btnLogin"));
            var rewardCheck = entered.AddSeconds(7) - DateTime.UtcNow;
            if (rewardCheck > TimeSpan.Zero)
                Thread.Sleep(rewardCheck);
            Assert.Contains("== LoginPage", screen.Run("show"));

            PhoneDevice.Invoke(() => App.objMainUserViewModel.CloseSocketConnection());
            Assert.Contains("== LoginPage", Start().Run("show"));
        }

        [Fact]
        public void AfterSwitchAccountTheNextPlayerSeesHisOwnNameIdPictureAndReward()
        {
            User bob;
            lock (server.Store.Lock)
            {
                ann.LastLogin = DateTime.Now.AddDays(-1);
                bob = server.Store.AddUser("bob", "secret2", "bob@mail.test");
            }
            // Ann's login was saved: the program starts straight into her lobby; she claims her reward and
            // uploads a picture.
            SettingsImplementation.App_Id = new Encryption().Encrypt("ann|secret1|x");
            var screen = Screen.Start();
            Until(screen, "0: Day 1 | 1000 | Today");
            string photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            screen.Run("tap ImgClaim");
            Until(screen, "== HomePage");
            screen.RunAll("tab PROFILE\nphoto " + photo + "\ntap ImgPlayerAvatar");
            // Her picture as the server has it (no file name: it comes from the server's address).
            Until(screen, "ImgPlayerAvatar [NativeProfileImage]\nlblPlayerName [Label]: ann");

            screen.RunAll("tap ImgSett\nitem SettingListView 6");
            Until(screen, "You have been logged out.");
            screen.Run("tap ImgConfirm");
            // He signs in with Google (the button is hidden on the login page; its command is the view model's).
            GoogleManager.Account = new GoogleUser { Name = "Bob", Email = "bob@mail.test" };
            PhoneDevice.Invoke(() => App.objMainUserViewModel.LoginWithGoogle.Execute(null));

            var shown = Until(screen, "lblPlayerId [Label]: User ID: " + bob.Id);
            shown = Until(screen, "lblPlayerName [Label]: bob", shown);
            Until(screen, "ImgPlayerAvatar [NativeProfileImage]: ProfileImage1.png", shown);
            Until(screen, "0: Day 1 | 1000 | Today");
            Assert.Equal(bob.Id, App.objMainUserViewModel.UserId);
        }

        [Fact]
        public void LosingTheConnectionShowsTheNoInternetPopupUntilItReconnects()
        {
            var screen = LogIn();
            server.Lobby.Stop();
            Until(screen, "== NoInternetPopup");
            server.Lobby.Start(ModCommon.PORT);
            // The app tries again every 3 seconds (its timer runs late under load); the popup goes once it is back.
            Until(screen, "== HomePage", seconds: 20);

            Assert.Contains("== HomePage", screen.Run("show"));
            Assert.True(App.objMainUserViewModel.IsLoggedin);
        }

        [Fact]
        public void BackAsksBeforeTheAppExits()
        {
            var screen = LogIn();
            var asked = screen.Run("back");
            var stayed = screen.Run("tap ImgCancel");
            screen.Run("back");
            // Back on the popup closes it.
            Assert.Contains("== HomePage", screen.Run("back"));
            screen.Run("back");
            var quit = screen.Run("tap ImgConfirm");

            Assert.Contains("Do you want to exit?", asked);
            Assert.Contains("== HomePage", stayed);
            Assert.Contains("the app quit", quit);
            Assert.True(screen.HasQuit);
        }
    }
}
