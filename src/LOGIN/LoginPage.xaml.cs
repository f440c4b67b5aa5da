/*
 * Drives the login screen: the constructor binds the page to the shared App.objMainUserViewModel
 * and subscribes to its events, so the view model decides each outcome and this page only reacts
 * with toasts, loader changes and navigation. Completing the email field moves focus to the
 * password, and completing the password runs the same OpenLobby command as the button. While the
 * page is visible, it also turns the App's "LoginThroughFB" and "LoginThroughGmail" messages into
 * OpenLobby calls. On success the entered email and password are stored encrypted in settings
 * before the lobby given to the constructor is pushed modally. Two overlays exist: PageLoader,
 * toggled by the view model's loader events, and the login spinner, which also disables MainGrid.
 */
using System;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.LOGIN
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// The lobby instance is supplied by the caller; OpenPokerGameLobby pushes this same object
        /// rather than creating a new one.
        /// </summary>
        Lobby.MainLobby ObjMainLobby;

        public LoginPage(Lobby.MainLobby MainLobbyObj)
        {
            ObjMainLobby = MainLobbyObj;
            this.BindingContext = App.objMainUserViewModel;

            // DisplayError, NoInternet and OnIPBan each show a toast and clear the spinner on the
            // main thread, so after a failed attempt the form is enabled again.
            App.objMainUserViewModel.DisplayInvalidLoginPrompt += () =>
            {
                DisplayError();
            };

            App.objMainUserViewModel.OpenGameLobby += () =>
            {
                OpenPokerGameLobby();
            };

            App.objMainUserViewModel.ButtonClickAnimation += () =>
            {
                OnButtonClickAnimation();
            };

            App.objMainUserViewModel.NoInternetConnection += () =>
            {
                NoInternet();
            };

            App.objMainUserViewModel.ShowLoaderAnimation += () =>
            {
                OnShowLoaderAnimationClick();
            };

            App.objMainUserViewModel.HideLoaderAnimation += () =>
            {
                OnHideLoaderAnimationClick();
            };

            App.objMainUserViewModel.IPBan += () =>
            {
                OnIPBan();
            };

            // InitializeComponent has to run before the Email and Password handlers are attached,
            // because those controls are created by the XAML and are null until then.
            InitializeComponent();

            Email.Completed += (object sender, EventArgs e) =>
            {
                Password.Focus();
            };

            Password.Completed += (object sender, EventArgs e) =>
            {
                // Passes null as the command parameter, as the Facebook and Gmail paths also do.
                App.objMainUserViewModel.OpenLobby.Execute(null);
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            PageLoader.IsVisible = false;
            // Resetting both loaders here means the page is not left disabled or covered when it
            // is shown again (a login begun on the register page runs them on this hidden page).
            ShowLoder(false);

            // These subscriptions are added on appearing and removed in OnDisappearing, so a
            // social login message that arrives while another page covers this one is not handled
            // here.
            MessagingCenter.Subscribe<App>(((App)Application.Current), "LoginThroughFB", (sender) =>
            {
                LoginWithFacebook(sender);
            });

            MessagingCenter.Subscribe<App>(((App)Application.Current), "LoginThroughGmail", (sender) =>
            {
                LoginWithGmail(sender);
            });
        }

        /// <summary>
        /// Exceptions from the command are swallowed here, while LoginWithFacebook lets them
        /// propagate.
        /// </summary>
        private void LoginWithGmail(App sender)
        {
            try
            {
                App.objMainUserViewModel.OpenLobby.Execute(null);
            }
            catch (Exception)
            {
            }
        }

        public void DisplayError()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    CustomToast.ShortMessage("Invalid Login, try again");
                    ShowLoder(false);
                });
            }
            catch (Exception)
            {
            }
        }

        public void NoInternet()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    CustomToast.ShortMessage("No internet connection");
                    ShowLoder(false);
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used when you loging with facebook account
        /// </summary>
        /// <param name="sender"></param>
        void LoginWithFacebook(object sender)
        {
            App.objMainUserViewModel.OpenLobby.Execute(null);
        }

        public void OpenPokerGameLobby()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Credentials are saved before navigating, using the view model values as they
                    // are at the moment the lobby opens.
                    SaveUserNamePassword();
                    // The push is not awaited, and this page stays beneath the lobby on the
                    // navigation stack.
                    Navigation.PushModalAsync(ObjMainLobby);
                });
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Login-OpenPokerGameLobby " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Declared async void so it can run from the view model's event; the spinner and form lock
        /// are set first, then the button shrinks to 0.95 and returns to 1 in two 100 ms steps, 200
        /// ms in all.
        /// </summary>
        public async void OnButtonClickAnimation()
        {
            try
            {
                ShowLoder(true);
                await btnLogin.ScaleTo(0.95, 100);
                await btnLogin.ScaleTo(1, 100);
            }
            catch (Exception)
            {
            }

        }

        public void OnShowLoaderAnimationClick()
        {
            // This overlay is separate from the spinner; showing it does not disable MainGrid.
            PageLoader.IsVisible = true;
        }

        public void OnHideLoaderAnimationClick()
        {
            PageLoader.IsVisible = false;
        }

        /// <summary>
        /// Passing true shows the spinner and its parent and disables MainGrid, which blocks input
        /// to the form; passing false reverses all four settings.
        /// </summary>
        public void ShowLoder(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    LoginLoderParent.IsVisible = true;
                    LoginPageLoder.IsRunning = true;
                    LoginPageLoder.IsVisible = true;
                    MainGrid.IsEnabled = false;
                }
                else
                {
                    LoginLoderParent.IsVisible = false;
                    LoginPageLoder.IsRunning = false;
                    LoginPageLoder.IsVisible = false;
                    MainGrid.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Lobby-ShowLoder " + ex.Message.ToString());
            }
        }

        private void ForgetPassword_Tapped(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Navigation.PushModalAsync(new ForgetPassword());
                });
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Login-ForgetPassword_Tapped " + ex.Message.ToString());
            }
        }

        private void Register_Tapped(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Navigation.PushModalAsync(new RegisterPage());
                });
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Login-Register_Tapped " + ex.Message.ToString());
            }
        }

        public void SaveUserNamePassword()
        {
            try
            {
                Encryption objEncryption = new Encryption();
                string strUserNamePassword = App.objMainUserViewModel.UserEmail + "|" + App.objMainUserViewModel.Password + "|" + GetRandomString();
                SettingsImplementation.App_Id = objEncryption.Encrypt(strUserNamePassword);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Path.GetRandomFileName returns a random name in 8.3 form, so removing the dot leaves 11
        /// characters; for example "w143kxnu.idd" becomes "w143kxnuidd".
        /// </summary>
        public static string GetRandomString()
        {
            string path = System.IO.Path.GetRandomFileName();
            path = path.Replace(".", "");
            return path;
        }

        public void OnIPBan()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    CustomToast.ShortMessage("Your IP Blocked!");
                    ShowLoder(false);
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returning true cancels the default back navigation, and a close-application popup is
        /// shown on the main thread in its place.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CommanPages.CloseApplicationPopup(), true);
            });
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The sender type and message names must match those used in OnAppearing; otherwise
            // the handlers stay registered and the next appearance adds a second copy of each.
            MessagingCenter.Unsubscribe<App>(((App)Application.Current), "LoginThroughFB");
            MessagingCenter.Unsubscribe<App>(((App)Application.Current), "LoginThroughGmail");
        }
    }
}
