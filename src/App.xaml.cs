using System;
using Garmerel.Services;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.LOGIN;
using Garmerel.Views.Lobby;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The version of this build, compared with the one the server publishes (GetAppVersion).
        /// </summary>
        public const string AppVersion = "1.0";

        public App()
        {
            InitializeComponent();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The session's view model comes before any page: the pages bind to it and hook its events.
            objMainUserViewModel = new MainUserViewModel(DependencyService.Get<IGoogleManager>(), DependencyService.Get<IFacebookManager>());
            AnimationCLS.AnimationInitiliase();

            MainLobby objMainLobby = new MainLobby();
            MainPage = new LoginPage(objMainLobby);

            // A saved login ("email|password|random") logs in at once. A direct login's USERINFO does not
            // open the lobby, so it is shown here once the server has taken the login; a refused one leaves
            // the login page with its toast.
            if (!string.IsNullOrEmpty(SettingsImplementation.App_Id))
            {
                try
                {
                    object directLogin = new object();
                    MessagingCenter.Subscribe<App>(directLogin, "LoadValuesAfterLogin", (sender) =>
                    {
                        MessagingCenter.Unsubscribe<App>(directLogin, "LoadValuesAfterLogin");
                        if (objMainUserViewModel.IsDirectLogin)
                            Device.BeginInvokeOnMainThread(() => MainPage.Navigation.PushModalAsync(objMainLobby, false));
                    });
                    string[] savedLogin = new Encryption().Decrypt(SettingsImplementation.App_Id).Split('|');
                    objMainUserViewModel.UserEmail = savedLogin[0];
                    objMainUserViewModel.Password = savedLogin[1];
                    objMainUserViewModel.OnDirectUserLogin();
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error App-DirectLogin " + ex.Message);
                }
            }

            objMainUserViewModel.GetVersion(AppVersion);
        }

        /// <summary>The club page's header entry: the club page shows the union menu or opens UnionAdmin.</summary>
        void OnUnionTapped(object sender, System.EventArgs e)
        {
            MessagingCenter.Send(this, "TapOnUnion", "UNION");
        }

        /// <summary>The headers' Back: closes the page the header heads (pushed modally over the lobby).</summary>
        void OnBackTapped(object sender, System.EventArgs e)
        {
            MainPage.Navigation.PopModalAsync();
        }
    }
}
