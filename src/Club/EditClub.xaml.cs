/*
 * A popup page for creating or editing a club. The constructor fills a ClubViewModel according to
 * a mode string, binds it, and subscribes to its save, update and close callbacks, each of which
 * shows a toast or simply pops the popup. Name and notice entries are cut to fixed maximum lengths
 * as the user types. In edit mode, tapping the club image opens a cropper; the chosen file is read
 * as bytes and passed to the view model, wrapped in loading-page messages. The hardware back
 * button opens a different popup instead of closing this one.
 */
using System;
using System.IO;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditClub : PopupPage
    {
        /// <summary>
        /// Cleared in OnDisappearing; nothing shown here sets it to true.
        /// </summary>
        public bool IsPageOpen;
        ClubViewModel vm = new ClubViewModel();
        public EditClub(string Mode, dynamic TempObj)
        {
            try
            {
                // Mode is compared case-sensitively; any other value leaves the view model with
                // its defaults, though it is still bound below.
                if (Mode == "EDIT")
                {
                    // TempObj is dynamic, so these members resolve at runtime. A missing member
                    // throws into the outer catch, which skips the binding and callback
                    // subscriptions but still reaches InitializeComponent.
                    vm.ClubName = TempObj.ClubName;
                    vm.OldClubName = TempObj.ClubName;
                    vm.CurrentClubID = TempObj.CurrentClubID;
                    vm.ShowClubNotice = TempObj.ShowClubNotice;
                    vm.IsSave = false;
                    vm.IsUpdate = true;
                    vm.ClubNote = "Changing club name requires " + ModCommon.DiamondChangeClubName + " diamonds.";

                    try
                    {
                        // The empty catch leaves ObjClubImageURL unset if reading the profile URL
                        // fails.
                        vm.ObjClubImageURL = ClubCommon.ClubProfileURL;
                    }
                    catch (Exception) { }
                }
                else if (Mode == "CREATE")
                {
                    vm.IsSave = true;
                    vm.IsUpdate = false;
                    // A note is set only when VIPTitle is empty. For example, MyClubCount 0 gives
                    // the free message and 1 gives the diamond cost; otherwise ClubNote keeps its
                    // default.
                    if (App.objMainUserViewModel.VIPTitle == "")
                    {
                        if (ModCommon.MyClubCount > 0)
                        {
                            vm.ClubNote = "Creating new club requires " + ModCommon.DiamondCreateClub + " diamonds.";
                        }
                        else
                        {
                            vm.ClubNote = "Free to create club for the first time.";
                        }
                    }
                }

                BindingContext = vm;
                vm.SaveClub += () => { OnClubCreatedSuccessfully(); };
                vm.UpdateClub += () => { OnClubUpdatedSuccessfully(); };
                vm.ClosePopup += () => { OnClosePopup(); };
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error EditClub-EditClub " + Ex.Message.ToString());
            }

            // Placed after the try block so the page is still built even when setup fails.
            InitializeComponent();
        }

        private void ClubName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Typing a 25th character makes Remove(24) keep the first 24. Setting Text raises
                // this handler again with 24 characters, which fails the check, so there is no
                // further trim.
                if ((e.NewTextValue != null) && e.NewTextValue.Length > 24)
                {
                    ClubName.Text = ClubName.Text.Remove(24);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error EditClub-ClubName_TextChanged " + Ex.Message.ToString());
            }
        }

        private void ClubNotice_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Same trimming as the name field, with a 200-character limit.
                if ((e.NewTextValue != null) && e.NewTextValue.Length > 200)
                {
                    ClubNotice.Text = ClubNotice.Text.Remove(200);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error EditClub-ClubNotice_TextChanged " + Ex.Message.ToString());
            }
        }

        async void OnClubCreatedSuccessfully()
        {
            CustomToast.ShortMessage("Club Create Successfully");
            await PopupNavigation.PopAsync(true);
        }

        async void OnClubUpdatedSuccessfully()
        {
            CustomToast.ShortMessage("Club Updated Successfully");
            // An update pops both this popup and the modal page beneath it, while a create pops
            // only the popup.
            await PopupNavigation.PopAsync(true);
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
        async void OnClosePopup()
        {
            await PopupNavigation.PopAsync(true);
        }

        void OnCreateClub(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            vm.CreateClub.Execute(null);
        }

        void OnUpdateCreatedClub(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            vm.UpdateCreatedClub.Execute(null);
        }

        private void ClubProfileImage_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                // The image can change only for an existing club; in create mode a tap does
                // nothing.
                if (vm.IsUpdate)
                {
                    ImageCropper cropper = new ImageCropper
                    {
                        Success = new Action<string>((string imageFile) =>
                        {
                            // The cropper callback is marshalled to the main thread because it
                            // sets the image source and sends UI messages.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                MessagingCenter.Send<App>((App)Application.Current, "AddLoadingPage");

                                ImgClubProfile.Source = ImageSource.FromFile(imageFile);
                                byte[] ByteArray = File.ReadAllBytes(imageFile);
                                await vm.OnUpdateClubImage(ByteArray);

                                MessagingCenter.Send<App>((App)Application.Current, "RemoveLoadingPage");

                                // Sent after the upload is awaited, so other pages reload with the
                                // new image.
                                MessagingCenter.Send<App>((App)Application.Current, "ReloadClubList");
                                MessagingCenter.Send<App>((App)Application.Current, "UpdateClubProfile");
                            });
                        })
                    };

                    cropper.Show(this, null);
                }

            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error EditClub-changeProfile " + Ex.Message.ToString());
            }
        }

        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
#pragma warning disable CS4014
            // Fire-and-forget: the handler returns before the pop finishes.
            PopupNavigation.PopAsync(true);
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });

            // Returning true stops the default back navigation, so only the pushed popup appears.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
