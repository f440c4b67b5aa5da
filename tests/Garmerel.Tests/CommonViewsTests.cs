/*
 * These tests push the shared popups and the chat box through PopupNavigation on the device
 * thread, each over a blank page on a newly started Screen. They then drive the popups with tap
 * and type commands. The quit prompt is checked both ways: its confirm quits the app and its
 * cancel removes it. The update prompt opens the store. The chat box is checked through
 * MessagingCenter in both directions. App.objMainUserViewModel is static and shared across the
 * "Phone" collection, so the tests that set it clear it again.
 */
using System.Collections.ObjectModel;
using Garmerel.Models;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Chat;
using Garmerel.Views.CommanPages;
using Garmerel.Views.Profile;
using Phone;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    [Collection("Phone")]
    public class CommonViewsTests
    {
        [Fact]
        public void ConfirmingCloseApplicationPopupQuitsTheApp()
        {
            var screen = Screen.Start(() => new ContentPage());
            App.objMainUserViewModel = new MainUserViewModel(new GoogleManager(), new FacebookManager());
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new CloseApplicationPopup()));

            Assert.Contains("CloseApplicationPopup", screen.Run("show"));
            screen.Run("tap ImgConfirm");
            // The model is cleared before the assert so the next test does not inherit it.
            App.objMainUserViewModel = null;

            Assert.True(screen.HasQuit);
        }

        [Fact]
        public void CancellingCloseApplicationPopupKeepsTheApp()
        {
            var screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new CloseApplicationPopup()));

            // The text returned by the tap is the screen after the popup has closed.
            var shown = screen.Run("tap ImgCancel");

            Assert.False(screen.HasQuit);
            Assert.DoesNotContain("CloseApplicationPopup", shown);
        }

        [Fact]
        public void UpdatePromptLoadsWithTheSharedViewsAndOpensTheStore()
        {
            var screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new UpdateAppVersion()));

            var shown = screen.Run("tap ImgConfirm");

            Assert.Contains("UpdateAppVersion", shown);
            // Opening the store shows up in the dump as an "opened" line with the store's address.
            Assert.Contains("opened https://play.google.com/", shown);
        }
    
        [Fact]
        public void ChatBoxSendsWhatIsTypedAndShowsWhatArrives()
        {
            var screen = Screen.Start(() => new ContentPage());
            string[] sent = null;
            App.objMainUserViewModel = new MainUserViewModel(new GoogleManager(), new FacebookManager()) { UserEmail = "ann" };
            PhoneDevice.Invoke(() =>
            {
                // The subscription records what the chat box sends, and it is removed again after
                // the test.
                MessagingCenter.Subscribe<App, string[]>(this, "SendChatToServer", (app, message) => sent = message);
                // The seat number given here comes back as the third field of the message that is
                // sent.
                PopupNavigation.PushAsync(new ChatBox(new ObservableCollection<PreviousChatListMessage>()) { MySeatNumber = 3 });
            });

            screen.Run("type TxtMessage hello");
            screen.Run("tap iconsend.png");
            // An arriving chat is imitated by sending RecievedChat (spelled as the app subscribes
            // to it) from the running App.
            PhoneDevice.Invoke(() => MessagingCenter.Send((App)Application.Current, "RecievedChat", new[] { "bob", "hi ann" }));
            var shown = screen.Run("show");
            PhoneDevice.Invoke(() => MessagingCenter.Unsubscribe<App, string[]>(this, "SendChatToServer"));
            App.objMainUserViewModel = null;

            Assert.Equal(new[] { "SENDCHAT", "hello", "3" }, sent);
            Assert.Contains("hi ann", shown);
        }
    }
}
