/*
 * Drives the lobby's NOTICE and PROFILE tabs, their settings popups, the daily reward and the
 * version check through the Phone screen, then asserts on both what the screen shows and what the
 * server's store holds. Each test gets its own server from the field initializer and player1 from
 * the constructor. LogIn builds the tabbed page first and then logs in, waiting until the view
 * model has the player's id and chips. Run and Until poll every 100 ms for up to 5 s, so slow
 * socket replies are not read too early. Dispose closes the app's socket before stopping the
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.DailyRewards;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Notice;
using Garmerel.Views.Profile;
using GameServer;
using Phone;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The PROFILE and NOTICE tabs, the daily reward and the update prompt, on the Phone against the game server stand-in.</summary>
    [Collection("Phone")]
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// xunit creates a new class instance for each test, so every Fact gets its own server,
        /// store and handler table.
        /// </summary>
        readonly Server server = TestServer.Start();
        readonly User player;
        /// <summary>
        /// Counts GetNotifyBannerData requests. The notice test reads it to prove the banner list
        /// is fetched only once.
        /// </summary>
        int notifyCalls;

        public ProfileTests()
        {
            player = server.Store.AddUser("player1", "Secret1!", "");
            // The original handler is kept in a local before the entry is overwritten. The wrapper
            // can then count the request and delegate to it; reading the dictionary inside the
            // lambda instead would call the wrapper itself.
            var notices = server.Api.Handlers["GetNotifyBannerData"];
            server.Api.Handlers["GetNotifyBannerData"] = o => { notifyCalls++; return notices(o); };
        }

        /// <summary>Logs the app off first: a lobby connection left open reconnects, when the server stops, to the
        /// next test's server and logs player1 in there, which kicks that test's own login.</summary>
        public void Dispose()
        {
            PhoneDevice.Invoke(() => App.objMainUserViewModel?.CloseSocketConnection());
            server.Stop();
        }

        /// <summary>The NOTICE and PROFILE tabs, built before the login as the lobby builds them; then the login.</summary>
        Screen LogIn()
        {
            var screen = Screen.Start(() =>
            {
                // Assigned inside the factory, ahead of the pages, so the shared static view model
                // exists when NoticePage and ProfilePage are constructed. Both actions are set to
                // empty lambdas, so OnOpenLobby below runs with them doing nothing.
                App.objMainUserViewModel = new MainUserViewModel(null, null) { ButtonClickAnimation = () => { }, OpenGameLobby = () => { } };
                return new TabbedPage { Children = { new NoticePage(), new ProfilePage() } };
            });
            PhoneDevice.Invoke(() =>
            {
                // These are the same name and password that the constructor gave player1 in the
                // store.
                App.objMainUserViewModel.UserEmail = "player1";
                App.objMainUserViewModel.Password = "Secret1!";
                App.objMainUserViewModel.OnOpenLobby();
            });
            // IsLoggedin is set before the USERINFO line fills the user; the chips come on the CREDITINFO line after it.
            Until(screen, () => App.objMainUserViewModel.UserId == player.Id && App.objMainUserViewModel.PlayerChip > 0);
            return screen;
        }

        /// <summary>Shows the screen until it tells what is looked for (or 5 s pass); returns the last screen and
        /// the toasts since the commands.</summary>
        static string Run(Screen screen, string commands, string expected)
        {
            // Toast lines are gathered on every pass because a "show" that follows may no longer
            // contain them. They are appended to the last screen, so callers can assert on a toast
            // even after the wait for the expected text has moved past it.
            var text = screen.RunAll(commands);
            var toasts = "";
            // Stops after 50 polls of 100 ms (5 s). If RunAll's own output already holds the
            // expected text, the loop never runs; toasts stay empty and any toast is still inside
            // the returned text.
            for (int i = 0; i < 50 && !text.Contains(expected); i++)
            {
                Thread.Sleep(100);
                toasts += string.Concat(text.Split('\n').Where(l => l.StartsWith("toast:")).Select(l => l + "\n"));
                text = screen.Run("show");
            }
            return text + toasts;
        }

        /// <summary>
        /// Unlike ShopTests' Until, this never asserts. After 5 s it simply returns, and a timeout
        /// is caught by the test's later asserts.
        /// </summary>
        static void Until(Screen screen, Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
                Thread.Sleep(100);
            screen.Run("show");
        }

        [Fact]
        public void ProfileShowsTheLoggedInPlayerAndTheAvatarThePlayerUploads()
        {
            var screen = LogIn();
            var shown = Run(screen, "tab PROFILE", "lblPlayerName [Label]: player1");
            Assert.Contains("lblPlayerId [Label]: User ID: " + player.Id, shown);

            // Guid format "N" gives 32 hex digits without hyphens, so each run writes its own
            // file. The server store is checked below for exactly these four bytes.
            string photo = Path.Combine(Path.GetTempPath(), "avatar_" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3, 4 });
            // The photo command names the file, and the avatar tap that follows starts the upload
            // the next line waits for.
            screen.Run("photo " + photo);
            screen.Run("tap ImgPlayerAvatar");
            Until(screen, () => !string.IsNullOrEmpty(App.objMainUserViewModel.ProfileImageSource));

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, server.Store.Images["user" + player.Id]);
            // The profile now points at the server's Image path for "user" plus the id, the same
            // key the store used, not at the local file.
            Assert.Equal(ModCommon.ServerPath + "Image/user" + player.Id, App.objMainUserViewModel.ProfileImageSource);
        }

        [Fact]
        public void NicknameChangesOnceFreeThenForDiamondsAndNotToATakenName()
        {
            // A second account already owns "takenname", so the duplicate-name check has something
            // to hit.
            server.Store.AddUser("takenname", "x", "");
            var screen = LogIn();
            screen.Run("tab PROFILE");
            Run(screen, "tap Img_PlayerEdit", "The first change is free");

            // An empty nickname is refused before anything else is checked.
            Assert.Contains("toast: Please Enter Nickname", Run(screen, "tap ImgConfirm", "toast:"));
            Assert.Contains("toast: Nickname Already Exists", Run(screen, "type txtNickName takenname\ntap ImgConfirm", "toast:"));
            // A successful change closes the edit popup back to ProfilePage and updates the stored
            // user.
            var shown = Run(screen, "type txtNickName newname1\ntap ImgConfirm", "lblPlayerName [Label]: newname1");
            Assert.Contains("== ProfilePage", shown);
            Assert.Equal("newname1", player.NickName);

            // After the free change a rename costs 50 diamonds. With 10 the request is refused and
            // the name stays newname1.
            player.Diamonds = 10;
            Run(screen, "tap Img_PlayerEdit", "A change costs 50 diamonds");
            Assert.Contains("toast: Insufficient diamonds for updating nickname", Run(screen, "type txtNickName othername\ntap ImgConfirm", "toast:"));
            Assert.Equal("newname1", player.NickName);
        }

        [Fact]
        public void NicknameIsNotSentWhileItsCostIsUnknown()
        {
            // Without a ShowCountCost handler the app never learns the price, and the test checks
            // that the confirm then sends nothing.
            server.Api.Handlers.Remove("ShowCountCost");
            var screen = LogIn();
            screen.RunAll("tab PROFILE\ntap Img_PlayerEdit\ntype txtNickName ab\ntap ImgConfirm");
            // There is nothing positive to wait for, so a fixed pause gives any stray request time
            // to arrive before the check.
            Thread.Sleep(500);

            Assert.Equal("player1", player.NickName);
        }

        [Fact]
        public void SettingsSwitchTheMusic()
        {
            var screen = LogIn();
            // The setting is static and shared between tests, so it is set to true first. This
            // makes the list start at BtnOn; tapping row 0 flips it to BtnOff and clears the flag.
            SettingsImplementation.MUSIC = true;
            screen.Run("tab PROFILE");
            Assert.Contains("0: Music Settings | BtnOn", screen.Run("tap ImgSett"));

            Assert.Contains("0: Music Settings | BtnOff", screen.Run("item SettingListView 0"));
            Assert.False(SettingsImplementation.MUSIC);
        }

        [Fact]
        public void MailboxIsBoundWithTheMailedCodeThenUnboundWithThePassword()
        {
            var screen = LogIn();
            screen.RunAll("tab PROFILE\ntap ImgSett");
            Assert.Contains("BindMailboxPopup", screen.Run("item SettingListView 1"));

            Assert.Contains("toast: Verification Code has been successfully sent", Run(screen, "type txtEmail me@mail.test\ntap ImgSendCode", "toast:"));
            Assert.Contains("toast: Invalid Verification Code", Run(screen, "type txtCode 000000\ntap ImgConfirm", "toast:"));
            // The issued code is read straight from the store under "user" plus the id, the same
            // key form the image store uses.
            string code = server.Store.Codes["user" + player.Id].Code;
            // A correct code closes the bind popup back to SettingPopup.
            Assert.Contains("== SettingPopup", Run(screen, "type txtCode " + code + "\ntap ImgConfirm", "== SettingPopup"));
            Assert.Equal("me@mail.test", player.Email);

            // The settings list, still open, knows the mailbox is bound now.
            var shown = screen.Run("item SettingListView 1");
            Assert.Contains("lblBoundMail [Label]: Bound mailbox: me@mail.test", shown);
            // The refusal shows in the commands' own output, so no polling is needed.
            Assert.Contains("toast: Wrong password.Please retry.", screen.RunAll("type txtPassword wrong\ntap ImgConfirm"));
            // The right password unbinds, and the stored email is empty again.
            Assert.Contains("lblHeader [Label]: Unbinding succeeded", Run(screen, "type txtPassword Secret1!\ntap ImgConfirm", "Unbinding succeeded"));
            Assert.Equal("", player.Email);
        }

        [Fact]
        public void PasswordChangesOnlyToAStrongOne()
        {
            var screen = LogIn();
            screen.RunAll("tab PROFILE\ntap ImgSett");
            screen.Run("item SettingListView 2");
            Assert.Contains("toast: Please Enter Correct Current Password", screen.RunAll("type txtCurrentPassword wrong\ntap ImgConfirm"));

            screen.RunAll("type txtCurrentPassword Secret1!\ntype txtNewPassword abcdefgh");
            // A password with only lowercase letters is refused, and the stored password stays
            // unchanged.
            Assert.Contains("toast: Password must contain", Run(screen, "type txtConfirmPassword abcdefgh\ntap ImgConfirm", "toast:"));
            Assert.Equal("Secret1!", player.Password);

            screen.Run("type txtNewPassword Newpass1!");
            Assert.Contains("== SettingPopup", Run(screen, "type txtConfirmPassword Newpass1!\ntap ImgConfirm", "== SettingPopup"));
            Assert.Equal("Newpass1!", player.Password);
            // Both the server's record and the view model's copy take the new password.
            Assert.Equal("Newpass1!", App.objMainUserViewModel.Password);
            // The next start logs in with the saved login.
            Assert.StartsWith("player1|Newpass1!|", new Encryption().Decrypt(SettingsImplementation.App_Id));
        }

        [Fact]
        public void PasswordStrengthLabelsEveryScoreAndTheStrongestOnlyAnAcceptedPassword()
        {
            var screen = LogIn();
            screen.RunAll("tab PROFILE\ntap ImgSett\nitem SettingListView 2");
            // The cases cover every label. For example, "abcdef1" is Medium and "Abcdef1" is
            // Strong. "Abcde1!" (7 characters) and "Abcdefghij1!" (12) reach VeryStrong, but
            // "Abc1!" (5) and "Abcdefghijk1!" (13) stay Strong despite having every character
            // kind. An empty field returns to "Password Strength". The trailing newline keeps a
            // label from matching a longer one.
            foreach (var (password, label) in new[] { ("abc", "Weak Password"), ("abcdefg", "Weak Password"),
                ("abcdef1", "Medium Password"), ("Abcdef1", "Strong Password"), ("Abcde1!", "VeryStrong Password"),
                ("Abcdefghij1!", "VeryStrong Password"), ("Abc1!", "Strong Password"), ("Abcdefghijk1!", "Strong Password"), ("", "Password Strength") })
                Assert.Contains("lblPasswordStrength [Label]: " + label + "\n", screen.Run("type txtNewPassword " + password));
        }

        [Fact]
        public void PromosShowTheServersText()
        {
            // The promo text is set on the lobby console before the login.
            server.Lobby.Console("PROMOS Double chips this weekend");
            var screen = LogIn();
            screen.Run("tab PROFILE");

            Assert.Contains("lblPromos [Label]: Double chips this weekend", Run(screen, "tap ImgPromo", "Double chips"));
        }

        [Fact]
        public void NoticeListLoadsOnceAndOpensOnlyABannerWithAPage()
        {
            server.Lobby.Console("NOTICE BannerNoLink");
            server.Lobby.Console("NOTICE BannerWithLink http://127.0.0.1/notice2");
            var screen = LogIn();

            var shown = Run(screen, "tab NOTICE", "1: BannerWithLink");
            Assert.Contains("0: BannerNoLink", shown);
            // One request only, although NoticePage was built before the login and the tab is
            // opened afterwards.
            Assert.Equal(1, notifyCalls);

            // A banner without a link leaves the screen on NoticePage; the linked one opens
            // NoticePopup.
            Assert.Contains("== NoticePage", screen.Run("item BannerListView 0"));
            Assert.Contains("== NoticePopup", screen.Run("item BannerListView 1"));
            // NoticeWebView is a private instance field, so reflection reads it off the top popup
            // to check the URL it loaded.
            var page = (WebView)typeof(NoticePopup).GetField("NoticeWebView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen.TopPage);
            Assert.Equal("http://127.0.0.1/notice2", ((UrlWebViewSource)page.Source).Url);
        }

        [Fact]
        public async Task DailyRewardIsClaimedOnce()
        {
            var screen = LogIn();
            // The reward view model and popup are created directly instead of waiting for the
            // lobby to offer them.
            var vm = new DailyRewardsViewModel();
            DailyLoginRewards rewards = await vm.ShowDailyRewardsList();
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new Garmerel.Views.DailyRewards.DailyRewards(rewards, vm)));
            Assert.Contains("0: Day 1 | 1000 | Today", screen.Run("show"));

            // Claiming closes the popup; the first tab, NOTICE, is what shows afterwards.
            Assert.DoesNotContain("== DailyRewards", Run(screen, "tap ImgClaim", "== NoticePage"));
            // 11000 is the Day 1 reward of 1000 on top of the player's 10000 starting chips.
            Until(screen, () => App.objMainUserViewModel.PlayerChip == 11000);
            Assert.True(App.objMainUserViewModel.IsFreeChipsTaken);
            Assert.Equal(11000, player.Chips);

            rewards = await vm.ShowDailyRewardsList();
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new Garmerel.Views.DailyRewards.DailyRewards(rewards, vm)));
            // The second list marks Day 1 as Taken, and tapping claim again leaves the chips at
            // 11000.
            Assert.Contains("0: Day 1 | 1000 | Today | Taken", screen.Run("tap ImgClaim"));
            Assert.Equal(11000, player.Chips);
        }

        [Fact]
        public void UpdateIsAskedOnlyWhenTheServersVersionDiffers()
        {
            LogIn();
            int prompts = 0;
            // The message name is used exactly as the app sends it.
            MessagingCenter.Subscribe<App>(this, "UpdateAppVesion", app => prompts++);

            // The version passed here matches the server's, so no prompt should come; with nothing
            // to wait for, a fixed second is allowed.
            App.objMainUserViewModel.GetVersion("1.0");
            Thread.Sleep(1000);
            Assert.Equal(0, prompts);
            Assert.False(App.objMainUserViewModel.IsNewVersionAvailable);

            // Once the server's version differs, exactly one prompt is expected and the view model
            // flags the update.
            server.Store.AppVersion = "2.0";
            App.objMainUserViewModel.GetVersion("1.0");
            for (int i = 0; i < 50 && prompts == 0; i++)
                Thread.Sleep(100);
            Assert.Equal(1, prompts);
            Assert.True(App.objMainUserViewModel.IsNewVersionAvailable);
            // MessagingCenter is static, so the subscription is removed to keep this instance's
            // handler out of later tests.
            MessagingCenter.Unsubscribe<App>(this, "UpdateAppVesion");
        }
    }
}
