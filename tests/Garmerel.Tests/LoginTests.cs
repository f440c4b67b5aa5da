/*
 * Each test starts its own server with the user ann and a blank screen. LogIn builds a
 * MainUserViewModel on the device thread and installs it as the App's model. It swaps the
 * callbacks for events the test can wait on, then starts the login with OnOpenLobby. The login's
 * results come back asynchronously, so the asserts wait up to five seconds for an event or a model
 * value. Dispose closes the socket before the server stops.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>
    /// Logging in through MainUserViewModel against the game server stand-in, started here on free ports.
    /// </summary>
    [Collection("Phone")]
    public class LoginTests : IDisposable
    {
        readonly GameServer.Server server = TestServer.Start();
        readonly long userId;

        public LoginTests()
        {
            lock (server.Store.Lock)
                userId = server.Store.AddUser("ann", "secret1", "ann@mail.test").Id;
            Screen.Start(() => new ContentPage());
        }

        public void Dispose()
        {
            App.objMainUserViewModel?.CloseSocketConnection();
            server.Stop();
        }

        static MainUserViewModel LogIn(string name, string password, ManualResetEventSlim lobbyOpened, ManualResetEventSlim invalidLogin)
        {
            MainUserViewModel vm = PhoneDevice.Invoke(() => new MainUserViewModel(new GoogleManager(), new FacebookManager()));
            App.objMainUserViewModel = vm;
            // The button animation is replaced with a no-op. Opening the lobby and the
            // invalid-login prompt only set events here.
            vm.ButtonClickAnimation = () => { };
            vm.OpenGameLobby = lobbyOpened.Set;
            vm.DisplayInvalidLoginPrompt = invalidLogin.Set;
            vm.UserEmail = name;
            vm.Password = password;
            // OnOpenLobby only starts the login; the outcome arrives later through the events.
            PhoneDevice.Invoke(vm.OnOpenLobby);
            return vm;
        }

        [Fact]
        public void LoginFillsTheUserAndTheirChips()
        {
            ManualResetEventSlim lobbyOpened = new ManualResetEventSlim(), invalidLogin = new ManualResetEventSlim();
            MainUserViewModel vm = LogIn("ann", "secret1", lobbyOpened, invalidLogin);

            Assert.True(lobbyOpened.Wait(5000));
            // The chip count can arrive after the lobby opens, so it is waited for separately.
            Assert.True(SpinWait.SpinUntil(() => vm.PlayerChip > 0, 5000));
            Assert.True(vm.IsLoggedin);
            Assert.Equal("ann", vm.UserEmail);
            Assert.Equal(userId, vm.UserId);
            Assert.Equal("ann@mail.test", vm.UserEmailID);
            // The displayed chips are the same amount shortened by ToKMB.
            Assert.Equal(ModCommon.ToKMB(vm.PlayerChip), vm.PlayerChipDisplay);
            Assert.False(invalidLogin.IsSet);
        }

        [Fact]
        public void WrongPasswordShowsTheInvalidLoginPrompt()
        {
            ManualResetEventSlim lobbyOpened = new ManualResetEventSlim(), invalidLogin = new ManualResetEventSlim();
            MainUserViewModel vm = LogIn("ann", "wrong", lobbyOpened, invalidLogin);

            Assert.True(invalidLogin.Wait(5000));
            Assert.False(vm.IsLoggedin);
            Assert.False(lobbyOpened.IsSet);
        }

        [Fact]
        public void LoginAgainAfterBeingKicked()
        {
            ManualResetEventSlim lobbyOpened = new ManualResetEventSlim(), invalidLogin = new ManualResetEventSlim();
            MainUserViewModel vm = LogIn("ann", "secret1", lobbyOpened, invalidLogin);
            Assert.True(lobbyOpened.Wait(5000));
            // The event is reset so the second wait sees only the new login.
            lobbyOpened.Reset();

            // The same user logging in elsewhere gets this session kicked.
            using (AsyncSocketClient other = new AsyncSocketClient(IPAddress.Loopback, ModCommon.PORT, false))
            {
                other.SendCommand.Execute("LOGIN\tann\tsecret1\t1\n");
                Assert.True(SpinWait.SpinUntil(() => !vm.IsLoggedin, 5000));
            }

            // The same model can log in again after being kicked.
            PhoneDevice.Invoke(vm.OnOpenLobby);
            Assert.True(lobbyOpened.Wait(5000));
            Assert.True(vm.IsLoggedin);
        }
    }
}
