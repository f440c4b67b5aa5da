/*
 * A popup page offers a tournament rebuy or add-on choice and closes itself when a countdown runs
 * out. LoadTourneyAddonRebuyInfo takes the data, picks the panel to show from its header text,
 * fills the labels and starts a one-second timer. On each tick, UpdateTime lowers the remaining
 * time, refreshes the bound TimerCount text and calls ClosePopup at zero. The button handlers
 * raise PopupCommand with a command string, then close. ClosePopup and OnDisappearing share _timer
 * and _closedByPopup, so a close started by ClosePopup is not followed by a second close notice
 * and pop in OnDisappearing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TourneyAddOnRebuy : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Raised with a one-element array holding "REBUYBREAK1", "REBUYBREAK2" or "ADDON",
        /// depending on the button pressed.
        /// </summary>
        public event PopupCommandDelegate PopupCommand;

        /// <summary>
        /// Raised from ClosePopup before the pop, or from OnDisappearing when the page leaves some
        /// other way while popups remain on the stack.
        /// </summary>
        public event PopupCloseDelegate PopupClose;

        #region Rebuy / Add-on tournament menu response

        /// <summary>
        /// Replaced as a whole by each LoadTourneyAddonRebuyInfo call; its HeaderText picks both
        /// the visible panel and the countdown format.
        /// </summary>
        public Models.TournamentRebuyAddOnData ObjTourneyRebuyData = new Models.TournamentRebuyAddOnData();

        /// <summary>
        /// Starts as "0", is set to the raw "N sec" text at load, and is then reformatted on every
        /// tick.
        /// </summary>
        public static readonly BindableProperty TimerCountProperty = BindableProperty.Create("TimerCount", typeof(string), typeof(TourneyAddOnRebuy), "0");

        public string TimerCount
        {
            get { return (string)GetValue(TimerCountProperty); }
            set { SetValue(TimerCountProperty, value); }
        }
        /// <summary>
        /// Set to null by ClosePopup and OnDisappearing; LoadTourneyAddonRebuyInfo creates a new
        /// one if it finds null.
        /// </summary>
        System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Both flags are reset to false on every load, so only the panel that matches HeaderText
        /// is shown.
        /// </summary>
        public static readonly BindableProperty IsVisibleRebuyProperty = BindableProperty.Create("IsVisibleRebuy", typeof(bool), typeof(TourneyAddOnRebuy), false);
        public static readonly BindableProperty IsVisibleAddOnProperty = BindableProperty.Create("IsVisibleAddOn", typeof(bool), typeof(TourneyAddOnRebuy), false);
        public bool IsVisibleRebuy
        {
            get { return (bool)GetValue(IsVisibleRebuyProperty); }
            set { SetValue(IsVisibleRebuyProperty, value); }
        }

        public bool IsVisibleAddOn
        {
            get { return (bool)GetValue(IsVisibleAddOnProperty); }
            set { SetValue(IsVisibleAddOnProperty, value); }
        }

        /// <summary>
        /// Remaining countdown time, lowered by one second per timer tick.
        /// </summary>
        TimeSpan tint;
        /// <summary>
        /// Set by ClosePopup and read, then cleared, in OnDisappearing.
        /// </summary>
        bool _closedByPopup;
        public TourneyAddOnRebuy()
        {
            // Set before InitializeComponent so the XAML bindings to TimerCount and the visibility
            // flags resolve against this page.
            BindingContext = this;
            InitializeComponent();
            IsVisibleRebuy = false;
            IsVisibleAddOn = false;
        }

        /// <summary>
        /// All the work is posted to the main thread because it touches UI controls. Errors inside
        /// the posted lambda are logged, while the outer catch only covers the scheduling call.
        /// HeaderText must match "Rebuy" or "Add on" exactly; any other value leaves both panels
        /// hidden and a zero start time.
        /// </summary>
        public void LoadTourneyAddonRebuyInfo(Models.TournamentRebuyAddOnData ObjTempDataData)
        {

            try
            {
                Device.BeginInvokeOnMainThread(() => {
                    try
                    {
                        IsVisibleRebuy = false;
                        IsVisibleAddOn = false;
                        ObjTourneyRebuyData = ObjTempDataData;
                        if (_timer == null)
                        {
                            _timer = new System.Timers.Timer();
                        }
                        // Shows the raw total, such as "30 sec", until the first tick replaces it.
                        TimerCount = string.Format("{0} sec", ObjTourneyRebuyData.TotalTime);
                        TimeSpan currentTime = new TimeSpan();


                        if (ObjTourneyRebuyData.HeaderText == "Rebuy")
                        {
                            IsVisibleRebuy = true;
                            lblDeactivateRebuyMsg.IsVisible = false;
                            ImgRebuy1.IsEnabled = true;
                            ImgRebuy2.IsEnabled = true;
                            lblTourneyPopupHeader.Text = ObjTourneyRebuyData.HeaderText;
                            lblEligibleBalanceValue.Text = ObjTourneyRebuyData.EligibleBalance;
                            lblRebuyCostValue.Text = ObjTourneyRebuyData.RubuyCost;
                            lblChipsToAddValue.Text = ObjTourneyRebuyData.ChipsToAdded;
                            lblTotalRebuyValue.Text = ObjTourneyRebuyData.TotalRebuys;

                            // When rebuys are deactivated, the message is shown and both rebuy
                            // buttons are disabled, but the countdown still runs.
                            if (ObjTourneyRebuyData.IsDeactivateRebuy)
                            {
                                lblDeactivateRebuyMsg.IsVisible = true;
                                ImgRebuy1.IsEnabled = false;
                                ImgRebuy2.IsEnabled = false;
                            }

                            // If TotalTime cannot be converted to an integer, Convert.ToInt32
                            // throws. The catch below logs it and the timer is not started.
                            currentTime = TimeSpan.FromSeconds(System.Convert.ToInt32(ObjTourneyRebuyData.TotalTime));

                        }
                        else if (ObjTourneyRebuyData.HeaderText == "Add on")
                        {
                            IsVisibleAddOn = true;
                            lblTourneyPopupHeader.Text = ObjTourneyRebuyData.HeaderText;
                            lblMessage.Text = "Do you want to buy add on " + ObjTourneyRebuyData.AddOnChips + " chips for " + ObjTourneyRebuyData.AddOnAmount + "?";
                            currentTime = TimeSpan.FromSeconds(System.Convert.ToInt32(ObjTourneyRebuyData.TotalTime));
                        }

                        // Round trip through "hh:mm:ss": for example, 90 seconds becomes
                        // "00:01:30" and parses back to 1 min 30 s. The hh specifier keeps only
                        // the hours component, so any whole days are dropped.
                        string timeDuration = currentTime.ToString("hh\\:mm\\:ss");
                        tint = TimeSpan.ParseExact(timeDuration, "hh\\:mm\\:ss", System.Globalization.CultureInfo.InvariantCulture);

                        // An interval of 1000 ms gives one one-second decrement per Elapsed event.
                        _timer.Interval = 1000; // 1 second
                        _timer.Elapsed += UpdateTime;
                        _timer.Start();
                    }
                    catch (System.Exception ex)
                    {
                        Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView " + ex.Message.ToString());
                    }
                });
            }
            catch (System.Exception)
            {

            }

        }

        private void UpdateTime(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() => {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the work is posted
                // to the UI thread; TimerCount is a bindable property feeding lblTimeSpan.
                tint = tint.Subtract(TimeSpan.FromSeconds(1.0));

                // The "ss" format shows only the seconds component, so 00:01:30 displays as "30
                // sec" for a rebuy and as "01:30 sec" for an add-on.
                if (ObjTourneyRebuyData.HeaderText == "Rebuy")
                {
                    TimerCount = tint.ToString("ss") + " sec";
                }
                else
                {
                    TimerCount = tint.ToString("mm\\:ss") + " sec";
                }
                // Closes when the minute and second components both reach zero. For example,
                // starting from 3 s, the ticks show 2, 1 and 0, and the third tick closes the
                // popup.
                if (tint.Minutes == 0 && tint.Seconds == 0)
                {
                    ClosePopup();
                }


            }
            catch (System.Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-UpdateTime " + ex.Message.ToString());
            }
            });
        }

        /// <summary>
        /// Unlike the add-on button, this does no balance check: it raises the command and then
        /// closes.
        /// </summary>
        void OnBtnRebuy1(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {

                PopupCommand?.Invoke(new string[] { "REBUYBREAK1" });
                ClosePopup();
            }
            catch (System.Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnRebuy1 " + ex.Message.ToString());
            }
        }

        void OnBtnRebuy2(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                PopupCommand?.Invoke(new string[] { "REBUYBREAK2" });
                ClosePopup();
            }
            catch (System.Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnRebuy2 " + ex.Message.ToString());
            }


        }

        void OnBtnAddOn(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The add-on goes ahead only when PlayerChip covers AddOnAmount converted to
                // double. For example, with PlayerChip 50 and AddOnAmount "100", the toast is
                // shown, and the popup stays open while the countdown continues.
                if (App.objMainUserViewModel.PlayerChip >= Convert.ToDouble(ObjTourneyRebuyData.AddOnAmount))
                {
                    PopupCommand?.Invoke(new string[] { "ADDON" });
                    ClosePopup();
                }
                else
                {
                    Garmerel.UtilityClasses.CustomToast.ShortMessage("You do not have enough chips for ADD ON. Please click on Deposit to add funds for ADD ON");
                }
            }
            catch (System.Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnAddOn " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Closes the popup without raising PopupCommand.
        /// </summary>
        void OnBtnClosePopup(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                ClosePopup();
            }
            catch (System.Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-OnBtnClosePopup " + ex.Message.ToString());
            }
        }

        void OnBtnDeposit(Xamarin.Forms.VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
        }

        /// <summary>
        /// Posted to the main thread. The flag is set before PopAsync so that the OnDisappearing
        /// call caused by the pop skips its own notice and pop. PopAsync is not awaited. The timer
        /// is stopped and set to null so that a later load builds a fresh one.
        /// </summary>
        public void ClosePopup()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() => {
                    try
                    {
                        this.IsVisible = false;
                        PopupClose?.Invoke();
                        _closedByPopup = true;
                        Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();

                        if (_timer != null)
                        {
                            _timer.Stop();
                        }
                        _timer = null;
                    }
                    catch (Exception exx)
                    {
                        Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-ClosePopup INNER " + exx.Message.ToString());
                    }
                });
            }
            catch (Exception ex)
            {

                Garmerel.UtilityClasses.ModCommon.TraceLog("Error TourneyAddOnRebuyView-ClosePopup " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stops the timer whenever the page disappears, however it was closed.
        /// </summary>
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();

                if (_timer != null)
                {
                    _timer.Stop();
                }
                _timer = null;

                // Disappearing without ClosePopup while popups remain on the stack triggers the
                // close notice and pop here.
                if (!_closedByPopup && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count > 0)
                {
                    PopupClose?.Invoke();
                    Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
                }
                // Cleared so that the next showing of this page starts with no close pending.
                _closedByPopup = false;

            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error OnDisappearing " + ex.Message.ToString());
            }
        }

        #endregion

    }


}
