using Garmerel.ViewModels.Lobby;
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
            App.objMainUserViewModel = null;

            Assert.True(screen.HasQuit);
        }

        [Fact]
        public void CancellingCloseApplicationPopupKeepsTheApp()
        {
            var screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new CloseApplicationPopup()));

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
            Assert.Contains("opened https://play.google.com/", shown);
        }
    }
}
