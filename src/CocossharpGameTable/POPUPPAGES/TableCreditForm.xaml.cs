/*
 * Shows a popup where the player picks how many chips to move onto a table, using a range slider
 * bounded by the table limits and the available credit. OnAppearing calls LoadCreditSetting, which
 * reads the dynamic ObjCreditBox, sets the slider range and labels, and, unless IsManually is set,
 * starts a one-second timer counting down from thirty seconds. Confirm sends a "CREDIT" command
 * through PopupCommand. Confirm, close, AutoCloseForm, timeout and disappearing all stop and null
 * the timer, raise PopupClose and pop the popup, and a null timer is the shared sign that a close
 * has already run.
 */
using System;
using System.Linq;
using System.Timers;
using Rg.Plugins.Popup.Pages;
using Garmerel.UtilityClasses;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class TableCreditForm : PopupPage
    {
        #region "Variable declaration"
        /// <summary>
        /// Read late-bound for Credit, Min_Limit, Max_Limit, TableCredit and IsManually when the
        /// page appears, so it must be set before then; a missing member only fails at run time,
        /// and the catch in LoadCreditSetting logs it.
        /// </summary>
        public dynamic ObjCreditBox;
       
        /// <summary>
        /// Remaining countdown time; set to thirty seconds in LoadCreditSetting and lowered by one
        /// second on each timer tick.
        /// </summary>
        private TimeSpan tint;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why UpdateTime
        /// moves label changes and closing onto the main thread.
        /// </summary>
        private Timer _timer = new Timer();
        #endregion


        public event PopupCloseDelegate   PopupClose;
        public event PopupCommandDelegate PopupCommand;
        public TableCreditForm()
        {
            try
            {
                InitializeComponent();
                // The native slider effect is resolved by name; if this or InitializeComponent
                // throws, the error is only logged and the page goes on.
                BlindsRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm " + Ex.Message.ToString());
            }
        }
        #region "Page Basic Operation"
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Every close nulls the timer, so one is made on each appearing: OnDisappearing
                // reads a null timer as a close already made.
                if (_timer == null)
                    _timer = new Timer();
                LoadCreditSetting();
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm " + Ex.Message.ToString());
            }
        }
        void LoadCreditSetting()
        {
            try
            {
                // Keeps the chip label in step with the slider's upper thumb.
                BlindsRangeSlider.UpperValueChanged += BlindsRangeSliderOnUpperValueChanged;
                if (ObjCreditBox.Credit.ToString().Contains('.'))
                {
                    var DataValue = string.Format("{0:F2}", Math.Round(ObjCreditBox.Credit, 2));
                }
                else
                {
                    ObjCreditBox.Credit.ToString();
                }
                lblAvailabelCredit.Text = "Available Credit: " + ModCommon.ToKMB(Convert.ToDouble(ObjCreditBox.Credit));


                // Room left on the table: Max_Limit 1000 with TableCredit 400 gives 600.
                double Max_Limit = Convert.ToDouble(ObjCreditBox.Max_Limit) - Convert.ToDouble(ObjCreditBox.TableCredit);
                BlindsRangeSlider.MinimumValue = (float)Convert.ToDouble(ObjCreditBox.Min_Limit);
                BlindsRangeSlider.UpperValue   = (float)Convert.ToDouble(ObjCreditBox.Min_Limit);

                // The slider maximum is the smaller of that room and the player's credit: with
                // room 600 and credit 250 it is 250, and with credit 900 it is 600.
                if (Max_Limit > Convert.ToDouble(ObjCreditBox.Credit))
                {
                    BlindsRangeSlider.MaximumValue = (float)Convert.ToDouble(ObjCreditBox.Credit);  
                }
                else
                {
                    BlindsRangeSlider.MaximumValue = (float)Max_Limit;   
                }
                

                // When the table already holds its maximum, the minimum and start value drop to
                // zero so the slider can rest at zero.
                if (Convert.ToDouble(ObjCreditBox.TableCredit) ==Convert.ToDouble(ObjCreditBox.Max_Limit))
                {
                    BlindsRangeSlider.MinimumValue = 0;
                    BlindsRangeSlider.UpperValue = 0;
                }

                float Value= BlindsRangeSlider.UpperValue;
                if (Value.ToString().Contains('.'))
                {
                    string DataValue = string.Format("{0:F2}", Math.Round(Value, 2));
                    
                }
                else
                {
                    Value.ToString();
                    
                }
                // Shows the starting amount before the user moves the thumb.
                lblCurrentSlidervalue.Text = ModCommon.ToKMB(Convert.ToDouble(Value)) + " Chips";
                if (!ObjCreditBox.IsManually)
                {
                    if(_timer==null)
                        _timer = new Timer();
                    lblTimeSpan.Text = "30 sec";
                    // Parses as zero days, hours and minutes plus thirty seconds, matching the "30
                    // sec" label above.
                    tint = TimeSpan.Parse("00.00:00:30");
                    _timer.Interval = 1000;
                    _timer.Elapsed += UpdateTime;
                    _timer.Start();
                }


            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error LoadCreditSetting " + Ex.Message.ToString());
            }

        }
        private void BlindsRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                float Value = BlindsRangeSlider.UpperValue;
                if (Value.ToString().Contains('.'))
                {
                    string DataValue = string.Format("{0:F2}", Math.Round(Value, 2));

                }
                else
                {
                    Value.ToString();

                }
                // Same label format as in LoadCreditSetting, refreshed on every move of the upper
                // thumb.
                lblCurrentSlidervalue.Text = ModCommon.ToKMB(Convert.ToDouble(Value)) + " Chips";
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error NewTable-BlindsRangeSliderOnUpperValueChanged " + Ex.Message.ToString());
            }

        }
        void UpdateTime(Object sender, EventArgs e)
        {
            try
            {
                // Each one-second tick removes one second from the countdown.
                tint = tint.Subtract(TimeSpan.FromSeconds(1));




               Device.BeginInvokeOnMainThread(() =>
               {
                   // The "%s" custom format prints only the seconds component, so 25 seconds left
                   // shows "25 sec".
                   lblTimeSpan.Text = tint.ToString(@"%s")+ " sec";
               });
                // Starting from thirty seconds, the seconds component reaches zero on the
                // thirtieth tick, and the popup then closes on the main thread.
                if (tint.Seconds == 0)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            _timer.Stop();
                            // Nulling the timer marks the close as done, so OnDisappearing does
                            // not raise PopupClose or pop a second time.
                            _timer = null;
                            PopupClose?.Invoke();
                            _ =Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                        }
                        catch (Exception Ex)
                        {
                            ModCommon.TraceLog("Error UpdateTime " + Ex.Message.ToString()+ Ex.StackTrace);
                        }
                    });
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-UpdateTime " + Ex.Message.ToString());
            }
        }
        void OnBtnConfirmPopup(TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                if(_timer!=null)
                _timer.Stop();
                _timer = null;
                // Convert.ToInt32 rounds the float to the nearest whole number, with halves going
                // to the even one (150.5 gives 150, 151.5 gives 152), so the amount sent has no
                // decimals.
                double Data = Convert.ToInt32(BlindsRangeSlider.UpperValue);
               // Handlers receive three strings in this order: the "CREDIT" tag, the user's email,
               // then the amount.
               PopupCommand?.Invoke(new string[] { "CREDIT", App.objMainUserViewModel.UserEmail, Data.ToString() });

                PopupClose?.Invoke();
                _ = Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnConfirmPopup " + Ex.Message.ToString());
            }
        }

        void OnBtnClosePopup(object sender, EventArgs e)
        {
            try
            {
                if (_timer != null)
                    _timer.Stop();
                _timer = null;
                PopupClose?.Invoke();

                _ = Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);    
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnBtnClosePopup " + Ex.Message.ToString());
            }
            
        }
        /// <summary>
        /// Acts only when some PopupClose handler is attached; otherwise the call does nothing.
        /// </summary>
        public void AutoCloseForm()
        {
            try
            {
                if (PopupClose != null)
                {
                    if (_timer != null)
                        _timer.Stop();
                    _timer = null;
                    PopupClose?.Invoke();
                   _ = Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                }
            }
            catch (Exception Ex)
            {
            }
        }
        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // A null timer means a close path has already raised PopupClose and popped; in
                // that case only the base call and cleanup happen.
                bool alreadyClosed = _timer == null;
                if(_timer!=null)
                    _timer.Stop();
                _timer = null;

                // When the page disappears without going through a close path, the handler is
                // still told, and the top popup is popped only if the popup stack holds one.
                if (!alreadyClosed && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count > 0)
                {
                    PopupClose?.Invoke();
                   _= Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                }
            }
            catch (Exception Ex)
            {
                ModCommon.TraceLog("Error TableCreditForm-OnDisappearing " + Ex.Message.ToString());
            }
        }
        #endregion


    }
}
