using System;
using Garmerel.UtilityClasses;
using Garmerel.Views.ActionButton;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.CommanPages
{
    /// <summary>A popup's frame: a dark box with a message and its buttons.</summary>
    static class PopupLayout
    {
        public static View Box(Label message, params View[] buttons)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            foreach (var button in buttons)
                row.Children.Add(button);
            var box = new StackLayout { Padding = 20, Spacing = 15, Children = { message } };
            if (buttons.Length > 0)
                box.Children.Add(row);
            return new Frame { BackgroundColor = Color.FromHex("#202736"), CornerRadius = 8, Margin = 30, VerticalOptions = LayoutOptions.Center, Content = box };
        }

        public static Label Message(string text) =>
            new Label { Text = text, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };

        public static SubmitImage Button(string text, TouchViewCompletedHandler completed)
        {
            var button = new SubmitImage { RegularSource = "BtnBlank2", LabelText = text, RegularScale = 0.8, PressedScale = 0.7 };
            button.Completed += completed;
            return button;
        }
    }

    /// <summary>Asked on the hardware back button: quit the app?</summary>
    public class CloseApplicationPopup : PopupPage
    {
        readonly Label lblMessage = PopupLayout.Message("Do you want to exit?");
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgCancel;

        public CloseApplicationPopup()
        {
            ImgConfirm = PopupLayout.Button("Yes", OnConfirm);
            ImgCancel = PopupLayout.Button("No", OnCancel);
            Content = PopupLayout.Box(lblMessage, ImgConfirm, ImgCancel);
        }

        async void OnConfirm(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                await PopupNavigation.PopAsync(true);
                // Logging out tells the platform to close the app (CloseApplication) and the server that the player left.
                if (App.objMainUserViewModel != null)
                    await App.objMainUserViewModel.SendLogout();
                else
                    MessagingCenter.Send((App)Application.Current, "CloseApplication");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CloseApplicationPopup-OnConfirm " + ex.Message);
            }
        }

        async void OnCancel(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CloseApplicationPopup-OnCancel " + ex.Message);
            }
        }
    }

    /// <summary>Shown while the lobby connection is down; MainLobby removes it on reconnect.</summary>
    public class NoInternetPopup : PopupPage
    {
        readonly Label lblMessage = PopupLayout.Message("No internet connection. Reconnecting...");

        public bool IsPageOpen { get; set; }

        public NoInternetPopup()
        {
            CloseWhenBackgroundIsClicked = false;
            Content = PopupLayout.Box(lblMessage, new ActivityIndicator { IsRunning = true, Color = Color.White });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed() => true;
    }

    /// <summary>A spinner over the whole screen while something loads.</summary>
    public class LoadingPagePopup : PopupPage
    {
        public bool IsPageOpen { get; set; }

        public LoadingPagePopup()
        {
            CloseWhenBackgroundIsClicked = false;
            Content = new ActivityIndicator { IsRunning = true, Color = Color.White, VerticalOptions = LayoutOptions.Center };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        protected override bool OnBackButtonPressed() => true;
    }

    /// <summary>A spinner over a page's content, shown while the page waits.</summary>
    public class LoadingPage : ContentView
    {
        public LoadingPage()
        {
            Content = new Grid
            {
                Children =
                {
                    new BoxView { Color = Color.FromHex("#99000000") },
                    new ActivityIndicator { IsRunning = true, Color = Color.White, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center }
                }
            };
        }
    }

    /// <summary>Told when the server ended the session (KICKED: logged in elsewhere; LOGOUT); OK goes back to the login page.</summary>
    public class LogoutPopup : PopupPage
    {
        readonly Label lblMessage;
        readonly SubmitImage ImgConfirm;

        public LogoutPopup(string callFrom)
        {
            CloseWhenBackgroundIsClicked = false;
            lblMessage = PopupLayout.Message(callFrom == "KICKED"
                ? "Your account has logged in on another device."
                : "You have been logged out.");
            ImgConfirm = PopupLayout.Button("OK", OnConfirm);
            Content = PopupLayout.Box(lblMessage, ImgConfirm);
        }

        async void OnConfirm(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                await PopupNavigation.PopAsync(true);
                // The login page is the main page; the lobby and what it opened lie over it as modal pages.
                var navigation = Application.Current.MainPage.Navigation;
                while (navigation.ModalStack.Count > 0)
                    await navigation.PopModalAsync(false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error LogoutPopup-OnConfirm " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed() => true;
    }
}
