/*
 * Runs a profile screen that binds a ProfilePageViewModel, refreshes its name, id and picture when
 * MessagingCenter messages arrive from the current App, opens popups from tap handlers, and lets
 * the user crop and upload a new profile picture. The BindingContext is set before
 * InitializeComponent, so XAML bindings attach to that view model. Every handler catches
 * exceptions and writes them to ModCommon.TraceLog instead of rethrowing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Profile;
using System;
using Garmerel.NativeControls;
using System.IO;

namespace Garmerel.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {

        /// <summary>
        /// The single view model shared by the constructor, both message subscriptions,
        /// SetLoadValues and the image handler; it is created once per page instance.
        /// </summary>
        ProfilePageViewModel vm = new ProfilePageViewModel();
        public ProfilePage()
        {
            // Assigned before InitializeComponent so bindings declared in XAML resolve against vm
            // as soon as the controls are built.
            BindingContext = vm;
            InitializeComponent();

            //PLAYER NAME
            MessagingCenter.Subscribe<App , string>((App)Xamarin.Forms.Application.Current, "UpdatePlayerNickName", (sender, NickName) =>
            {

                // Overwrites the same property that SetLoadValues fills with the email, so
                // whichever runs last decides the displayed name.
                vm.lblUserName = NickName;

            });

            // Lets the login flow fill this page after sign-in by sending "LoadValuesAfterLogin"
            // with the App as sender.
            MessagingCenter.Subscribe<App>((App)Xamarin.Forms.Application.Current, "LoadValuesAfterLogin", (sender) =>
            {
                SetLoadValues();
            });
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; any failure in reading the user data or
        /// fetching the picture is caught here and only its message is logged.
        /// </summary>
        public async void SetLoadValues()
        {
            try
            {
                vm.lblUserName = App.objMainUserViewModel.UserEmail;
                // UserId is converted to its string form because the label property holds text.
                vm.lblUserId = App.objMainUserViewModel.UserId.ToString();

                await vm.GetProfileImage();
               
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-SetLoadValues " + ex.Message.ToString());
            }
        }

        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var item = e.Item;
        }

        void OnSendOutContactClick(object sender, EventArgs args)
        {
            try
            {
                // PushAsync is not awaited, so this catch only sees exceptions raised before the
                // returned task first yields.
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new ContactPopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnSendOutContactClick " + ex.Message.ToString());
            }
        }

        void OnClickChangeNickName(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new ChangeNicknamePopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnClickChangeNickName " + ex.Message.ToString());
            }
        }

        void OnPromoClick(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new PromosPopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnPromoClick " + ex.Message.ToString());
            }

        }

        void OnProfileSettingsClick(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new SettingPopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnProfileSettingsClick " + ex.Message.ToString());
            }
        }

        void OnHomeGameClick(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new HomeGamePopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnHomeGameClick " + ex.Message.ToString());
            }
        }

        void OnCreditClick(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new CreaditsPopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnCreditClick " + ex.Message.ToString());
            }
        }

        void OnFairGamingClick(object sender, EventArgs args)
        {
            try
            {
                Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new FairGamingPopup(), true);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Profile-OnFairGamingClick " + ex.Message.ToString());
            }
        }

        public void OnNativeProfileImage(object sender, EventArgs args)
        {
            try
            {
                new ImageCropper
                {
                    Success = (imageFile) =>
                    {
                        // The cropper's callback is moved onto the main thread because it updates
                        // a bound property and sends UI messages.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // A loading overlay is shown for the upload and removed by the
                            // matching "RemoveLoadingPage" message once the upload finishes.
                            MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "AddLoadingPage");
                            vm.ProfileImageSource = imageFile;

                            // The cropped file path shows the picture, and its bytes are stored on
                            // the view model for UploadProfileImage to send.
                            vm.ImageArray = File.ReadAllBytes(imageFile);

                            await vm.UploadProfileImage();

                            MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "RemoveLoadingPage");

                        });
                    }
                }.Show(this, null);
            }
            catch (Exception ex)
            {

                // Only errors from creating or showing the cropper reach this catch; the Success
                // callback runs later on the main thread, outside this try.
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error EditClub-changeProfile " + ex.Message.ToString());

            }
        }

        
    }
}
