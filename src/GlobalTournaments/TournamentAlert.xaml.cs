/*
 * Shows a registration confirmation popup for one tournament and, on confirm, sends a
 * tab-separated registration command over the app's socket client. The caller creates it with an
 * object exposing a Status property and sets TourID, TourName, BuyInAmount, TourType and
 * TourStartTime before it appears. On appearing, the popup asks the web API whether registration
 * is allowed, then fills the view model labels from the status. Every close path invokes
 * TournyRegisterCommand, and all but the back button also broadcast "RefreshMTTList".
 */
using Garmerel.ViewModels.Tournament;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Garmerel.Models;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentAlert : PopupPage
    {
        /// <summary>
        /// Filled by GetTournamentRegStatus; stays null if the web call or deserialization fails,
        /// and then reading REGALWD in the confirm handler throws and is logged.
        /// </summary>
        private TourRegData playerRegStatus;
        public int TourID;
        public string TourName;
        public string TourStartTime;
        private string RegistrationStatus;
        public string BuyInAmount;
        public string TourType;
        private TournamentViewModel tvm;
        public bool IsPageOpen;
        public event RegisterCommandDelegate TournyRegisterCommand;
        string CallFrom = "";
        
        public TournamentAlert(object tempObj,string Call)
        {
            try
            {
                CallFrom = Call;
                // The view model is bound before InitializeComponent so the XAML bindings resolve
                // against it when the page loads.
                tvm = new TournamentViewModel(0);
                BindingContext = tvm;
                InitializeComponent();
                // Read through dynamic, so tempObj must expose a Status member at runtime, or the
                // binder throws and the exception is logged.
                RegistrationStatus = ((dynamic)tempObj).Status;
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-TournamentAlert " + ex.Message.ToString());
            }
        }

        //LifeCycle : The Xamarin.Forms.Page.OnAppearing() is invoked just before the content is rendered on the screen
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                tvm.TournamentName = TourName;
                // Awaited before SetLbl so the registration data is loaded before the user can
                // confirm.
                await GetTournamentRegStatus(Convert.ToInt64(TourID));
                SetLbl(RegistrationStatus);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-TournamentAlertOnAppearing " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only the statuses "registering", "register" and "late reg." (any case) change the
        /// labels, and any other status leaves the view model as it was.
        /// </summary>
        private void SetLbl(string registrationStatus)
        {
            //If Tournament is Registering
            if (registrationStatus.ToLower() == "registering" || registrationStatus.ToLower() == "register" || registrationStatus.ToLower() == "late reg.")
            {
                // A freeroll shows only the question text, while a paid buy-in shows the cost, the
                // unregister note, the start info and the cancel button.
                if (BuyInAmount.ToLower() == "freeroll")
                {
                    tvm.FreerollTourReg = "Are you sure to register?";
                    tvm.LabelVisible = false;
                }
                else
                {
                    tvm.LabelVisible = true;
                    // For example, "10-1" becomes "10+1".
                    tvm.BuyIn = BuyInAmount.Replace('-', '+');
                    tvm.RegistartionNote = "Cannot unregister within 1 minute before start time.";
                    tvm.FreerollTourReg = string.Empty;
                    BtnCancel.IsVisible = true;
                    // For "S" the start depends on registrations, so a fixed time is replaced by a
                    // message.
                    if (TourType == "S")
                    {
                        tvm.TourStart = "Tournament will start after minimum registration.";
                    }
                    else
                    {
                        tvm.TourStart = TourStartTime;
                    }
                    // Places Confirm in column 1 spanning three columns, beside the cancel button
                    // made visible above.
                    Grid.SetColumn(BtnConfirm, 1);
                    Grid.SetColumnSpan(BtnConfirm,3);
                }
            }
        }

        private async Task GetTournamentRegStatus(long tourid)
        {
            try
            {
                TourneyLobbyFilter tll = new TourneyLobbyFilter()
                {
                    TourId = tourid.ToString(),
                    LoginName = App.objMainUserViewModel.UserEmail,
                    SkinID = App.objMainUserViewModel.SkinID.ToString()
                };

                // Any exception here is swallowed, so a failed call leaves playerRegStatus
                // unchanged.
                var stringContent = await WebServiceCall.GetDataFromAPI("GetRegAllowedStatus", tll);
                playerRegStatus = JsonConvert.DeserializeObject<TourRegData>(stringContent);               
            }
            catch (Exception)
            {
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
            TournyRegisterCommand?.Invoke();       
            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshMTTList");
        }

        private void OnCancleButtonClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(true);
            TournyRegisterCommand?.Invoke();
            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshMTTList");
        }

        private void OnConfirmButtonClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Nothing is sent unless REGALWD is "Y", but the popup still closes afterwards.
                if (playerRegStatus.REGALWD == "Y")
                {
                    string stringTosend = string.Empty;
                    // A MinLimit of 0 ends the command with "O", and any positive value ends it
                    // with "RM". A negative value matches neither branch, so stringTosend stays
                    // empty and nothing is sent.
                    if (Convert.ToDouble(playerRegStatus.MinLimit) == 0)
                    {
                        stringTosend = "REGISTERPLAYER" + "\t" +
                             TourID + "\t" + App.objMainUserViewModel.UserEmail + "\t" + App.objMainUserViewModel.UserId +
                             "\t" + "FREEROLLTICKET" + "\t" + "R" + "\t" + "OS-AM-AN-TR-PC" + "\t" + "O" + "\n";
                    }
                    else if (Convert.ToDouble(playerRegStatus.MinLimit) >= 0)
                    {
                        stringTosend = "REGISTERPLAYER" + "\t" +
                             TourID + "\t" + App.objMainUserViewModel.UserEmail + "\t" + App.objMainUserViewModel.UserId +
                             "\t" + "FREEROLLTICKET" + "\t" + "R" + "\t" + "OS-AM-AN-TR-PC" + "\t" + "RM" + "\n";
                    }
                    if (!string.IsNullOrWhiteSpace(stringTosend))
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(stringTosend);
                        // The registration command is followed by a CREDITINFO request on the same
                        // socket.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO" + "\n"));
                        TournyRegisterCommand?.Invoke();
                    }
                    MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "RefreshMTTList");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-OnConfirmButtonClick " + ex.Message.ToString());
            }

            // Runs even after an exception, so the popup always closes.
            PopupNavigation.PopAsync(true);
            // When opened from tournament details, the modal page beneath is also popped.
            if (CallFrom == "TOURNEYDETAILS")
            {
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
        }
        private void OnCancelButtonnClick()
        {
            TournyRegisterCommand?.Invoke();
            PopupNavigation.PopAsync(true);
        }
        protected override bool OnBackButtonPressed()
        {
            TournyRegisterCommand?.Invoke();
            // Returning false lets the default back handling go ahead after the delegate has run.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
