/*
 * Drives the home-games page. Each time the page appears it asks the view model whether the user
 * already owns a table; if so it shows that table and starts a one-second countdown, otherwise it
 * shows the create option. The button handlers run on the main thread, play a short press
 * animation and then open a CCGameTable modal for a joined or existing table, or a
 * CreatePrivateTable modal. The view model's JoinTableEnabled and PrivateTableEnabled flags block
 * repeat taps while a handler is busy. OnDisappearing resets those flags and stops the timer.
 */
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.Views.CommanPages;
using Garmerel.Views.CocossharpGameTable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Plugin.ShareFile;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garmerel.ViewModels.Home;

namespace Garmerel.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeGames : ContentPage
    {
        /// <summary>
        /// Holds the user's own table from the latest IsTableExists lookup, or null when none was
        /// returned; OnPlayPrivateTable opens it.
        /// </summary>
        HomeTable objTable;
        /// <summary>
        /// Holds the table returned by the join lookup for the entered id.
        /// </summary>
        Table ObjJoinTable;
        /// <summary>
        /// Created by UpdateTableTime and stopped by OnDisappearing.
        /// </summary>
        SharedTimer TableTimer;

        HomeGamesViewModel vm = new HomeGamesViewModel();

        public HomeGames()
        {
            // Setting the context before InitializeComponent means the bindings built from the
            // XAML already resolve against vm.
            BindingContext = vm;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears the typed id and re-enables both buttons on every appearance, so input and
            // flags from an earlier visit do not carry over.
            vm.JoinTableId = "";
            vm.JoinTableEnabled = true;
            vm.PrivateTableEnabled = true;
            IsTableExists();
        }

        public void IsTableExists()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    objTable = await vm.GetHomeGamesData();
                    if (objTable != null)
                    {
                        vm.ExistGameId = objTable.tableid;
                        vm.IsCreateTable = false;
                        vm.IsExistsTable = true;
                        // Only the time-of-day part of this value is used by the countdown. For
                        // example, "01:30:00" counts down from 1:30:00.
                        vm.TimeLeft = DateTime.Parse(objTable.TimeLeft);
                        // A new timer is made on each successful lookup; OnDisappearing stops only
                        // the one currently held.
                        UpdateTableTime();
                    }
                    else
                    {
                        vm.IsCreateTable = true;
                        vm.IsExistsTable = false;
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGame-IsTableExists " + ex.Message);
            }
        }

        private void OnJoinTable(object sender, EventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (vm.JoinTableEnabled)
                    {
                        // Cleared before the awaits so a second tap during the animation or the
                        // request is ignored by the check above.
                        vm.JoinTableEnabled = false;
                        await btnJoinGame.ScaleTo(0.95, 100);
                        await btnJoinGame.ScaleTo(1, 100);
                        if (!string.IsNullOrEmpty(vm.JoinTableId))
                        {
                            ObjJoinTable = await vm.GetJoinPrivateTableData();
                            if (ObjJoinTable != null)
                            {
                                CCGameTable objCCGameTable = new CCGameTable(ObjJoinTable);
                                await Navigation.PushModalAsync(objCCGameTable);
                            }
                            else
                            {
                                // On a failed lookup the id box is emptied so the user types a
                                // fresh id.
                                vm.JoinTableId = "";
                                CustomToast.ShortMessage("Table not found");
                            }
                        }
                        else
                        {
                            CustomToast.ShortMessage("Please enter table id");
                        }
                    }
                    // Runs after the whole sequence, including the modal push, and also on the
                    // paths that found no table.
                    vm.JoinTableEnabled = true;
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-OnBtnOmaha " + ex.Message);
            }
        }

        private void OnCreatePrivateTable(object sender, EventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (vm.PrivateTableEnabled)
                    {
                        vm.PrivateTableEnabled = false;
                        await btnStartNewGame.ScaleTo(0.95, 100);
                        await btnStartNewGame.ScaleTo(1, 100);
                        // Pushes only when the top modal is not already a CreatePrivateTable, so
                        // quick repeat taps do not stack copies of it.
                        if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CreatePrivateTable))
                        {
                            await Navigation.PushModalAsync(new CreatePrivateTable());
                        }
                    }
                    vm.PrivateTableEnabled = true;
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-OnBtnOmaha " + ex.Message);
            }
        }

        private void OnPlayPrivateTable(object sender, EventArgs args)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {                    
                    await btnPlayGame.ScaleTo(0.95, 100);
                    await btnPlayGame.ScaleTo(1, 100);
                    // Stays null until IsTableExists finds a table, so a tap does nothing in that
                    // case.
                    if (objTable != null)
                    {
                        CCGameTable objCCGameTable = new CCGameTable(objTable);
                        await Navigation.PushModalAsync(objCCGameTable);
                    }
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-OnBtnOmaha " + ex.Message);
            }
        }

        void UpdateTableTime()
        {
            // The timer fires every second and subtracts one second from the stored time, down
            // to 0:00:00.
            TableTimer = new SharedTimer(TimeSpan.FromSeconds(1), () =>
            {
                try
                {
                    // Stops at midnight, where TimeOfDay is zero. For example, 0:00:02 goes to
                    // 0:00:01, then to 0:00:00, and then holds there.
                    if (vm.TimeLeft.TimeOfDay > TimeSpan.Zero)
                        vm.TimeLeft = vm.TimeLeft.AddSeconds(-1);
                    // "H" leaves hours unpadded, so the label reads like 1:05:09.
                    vm.TimeLeftShow = vm.TimeLeft.ToString("H:mm:ss");
                }
                catch (Exception ex) { }
            }, false);
            TableTimer.Start();
        }

        private void txtTableId_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Caps the id at 12 characters: pasting 15 keeps the first 12. Setting Text raises
                // this event again with length 12, which passes the check.
                if (e.NewTextValue != null && e.NewTextValue.Length > 12)
                {
                    txtTableId.Text = txtTableId.Text.Remove(12);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGame-txtTableId_TextChanged " + ex.Message);
            }
        }

        public async void OnShareClick(object sender, EventArgs args)
        {
            try
            {
                DateTime now = DateTime.Now;
                // Dashes are used instead of slashes and colons so the timestamp is valid in a
                // file name. The fields are not zero-padded.
                string NowStr = string.Format("{0}-{1}-{2} {3}-{4}-{5}", now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second);
                string filename = "Amz_HomeGames_" + NowStr + ".png";
                string email = App.objMainUserViewModel.UserEmail;
                string message = " ClubPoker " + email + " Home Games";
                byte[] imageData = await DependencyService.Get<IScreen>().CaptureScreenAsync();
                // Android writes to a fixed public pictures path and iOS writes to the MyPictures
                // folder. On any other platform nothing is saved or shared.
                if (Device.RuntimePlatform == "Android")
                {
                    File.WriteAllBytes("/sdcard/Pictures/" + filename, imageData);
                    CrossShareFile.Current.ShareLocalFile("/sdcard/Pictures/" + filename, message);
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    string pathForDemoImage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), filename);
                    File.WriteAllBytes(pathForDemoImage, imageData);
                    CrossShareFile.Current.ShareLocalFile(pathForDemoImage, message);
                }
            }
            catch (Exception)
            {
                // Any failure while capturing, writing or sharing leads here. The alert assumes a
                // storage permission problem, and settings open only if an ISetting service is
                // registered.
                await Application.Current.MainPage.DisplayAlert("Error", "Please allow permission to access local storage.", "ok");
                DependencyService.Get<ISetting>()?.OpenSettings();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
            });
            // Returning true consumes the back press, so the page stays and the popup decides what
            // happens next.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stopping the timer ends the ticks while the page is hidden; the next successful
            // lookup creates a fresh one.
            if (TableTimer != null) { TableTimer.Stop(); }
            vm.JoinTableEnabled = true;
            vm.PrivateTableEnabled = true;
        }
    }
}
