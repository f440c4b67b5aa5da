// Stand-in for the phone's own services that the app asks DependencyService for (toast, GPS switch,
// screen capture, settings screen) and for the Google and Facebook sign-in SDKs. A sign-in answers as
// cancelled unless a test or the Phone's `account` command set an account for it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmerel;
using Garmerel.Models;
using Garmerel.Services;
using Garmerel.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class PhoneServices
    {
        static readonly List<string> notices = new List<string>();

        /// <summary>Where printed lines also go at once (the console); null in tests.</summary>
        public static Action<string> Echo;

        /// <summary>Toasts shown since the last time they were taken.</summary>
        public static readonly List<string> Toasts = new List<string>();

        internal static void Register()
        {
            DependencyService.Register<IMessage, PhoneToast>();
            DependencyService.Register<IGPSPermission, PhoneGps>();
            DependencyService.Register<IScreen, PhoneScreenCapture>();
            DependencyService.Register<ISetting, PhoneSettingsScreen>();
            DependencyService.Register<IGoogleManager, GoogleManager>();
            DependencyService.Register<IFacebookManager, FacebookManager>();
        }

        /// <summary>What the platform hears from the app; subscribed again at each start of the app.</summary>
        internal static void Subscribe()
        {
            MessagingCenter.Subscribe<App>(typeof(PhoneServices), "CloseApplication", app => Device.PlatformServices.QuitApplication());
            // An alert is shown and answered with its accept button.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(PhoneServices), Page.AlertSignalName, (page, alert) =>
            {
                Print("alert: " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                alert.SetResult(true);
            });
        }

        /// <summary>A line the phone shows outside the page (a toast, an opened URL, the app quitting).</summary>
        internal static void Print(string line)
        {
            lock (notices) notices.Add(line);
            Echo?.Invoke(line);
        }

        /// <summary>The lines printed since the last call.</summary>
        public static List<string> TakeNotices()
        {
            lock (notices)
            {
                var taken = new List<string>(notices);
                notices.Clear();
                return taken;
            }
        }

        internal static void Toast(string message)
        {
            lock (Toasts) Toasts.Add(message);
            Print("toast: " + message);
        }
    }

    sealed class PhoneToast : IMessage
    {
        public void LongAlert(string message) => PhoneServices.Toast(message);
        public void ShortAlert(string message) => PhoneServices.Toast(message);
    }

    /// <summary>The GPS switch: switched on when the app asks.</summary>
    sealed class PhoneGps : IGPSPermission
    {
        public static bool IsOn;
        public void EnableGPS() => IsOn = true;
    }

    /// <summary>Nothing is drawn, so a capture is an empty image.</summary>
    sealed class PhoneScreenCapture : IScreen
    {
        public Task<byte[]> CaptureScreenAsync() => Task.FromResult(new byte[0]);
    }

    sealed class PhoneSettingsScreen : ISetting
    {
        public void OpenSettings() => PhoneServices.Print("opened the phone's settings");
    }

    /// <summary>Google sign-in: cancelled unless Account is set.</summary>
    public sealed class GoogleManager : IGoogleManager
    {
        public static GoogleUser Account;

        public void Login(Action<GoogleUser, string> OnLoginComplete)
        {
            var account = Account;
            Device.BeginInvokeOnMainThread(() => OnLoginComplete(account, account == null ? "Cancelled" : "Success"));
        }

        public void Logout() { }
    }

    /// <summary>Facebook sign-in: cancelled unless Account is set.</summary>
    public sealed class FacebookManager : IFacebookManager
    {
        public static FacebookUser Account;

        public void Login(Action<FacebookUser, string> onLoginComplete)
        {
            var account = Account;
            Device.BeginInvokeOnMainThread(() => onLoginComplete(account, account == null ? "Cancelled" : "Success"));
        }

        public void Logout() { }
    }
}
