/*
 * Shows a popup of table options (a card deck style and four on/off switches), where each choice
 * is shown by making one of a pair of XAML views fully opaque and the other transparent. On
 * appearing, GetValues loads the stored values from UtilityClasses.SettingsImplementation into
 * both the views and the private flags. Taps flip the views through the matching Value helper,
 * which keeps each view and its flag in step. Closing by button writes the flags back through
 * SetValues, sends the auto-muck choice on PopupCommand, raises PopupClose and pops the page. The
 * tap handlers read the opacity of the paired views as the current state, so the helpers set both
 * members of a pair on every call.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Animations;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableSettingsPopup : PopupPage
    {
        /// <summary>
        /// Raised both by the close button and by OnDisappearing, so a close through the button can
        /// reach subscribers twice.
        /// </summary>
        public event PopupCloseDelegate PopupClose;
        /// <summary>
        /// Receives a two-item string array: a setting key followed by its value as text.
        /// </summary>
        public event PopupCommandDelegate PopupCommand;

        /// <summary>
        /// After any CardDeckValue call with 1 or 2, exactly one of these is true, and SetValues
        /// relies on that to choose the stored deck number.
        /// </summary>
        bool CardDeck1, CardDeck2;
        /// <summary>
        /// These mirror the ON/OFF view pairs and are written only by the Value helpers, so each
        /// flag agrees with what is shown.
        /// </summary>
        bool ExactBetting, VoiceMsg, TextMsg, AutoMuck;

        public TableSettingsPopup()
        {
            InitializeComponent();
            // These defaults hold only until OnAppearing loads the stored settings, and they
            // change flags only, so view opacities stay as the XAML sets them.
            CardDeck1 = true;
            VoiceMsg = true;
            TextMsg = true;
            // A 180 degree turn about the Y axis mirrors the arrow horizontally.
            RightArrow.RotationY = 180;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Reloads on every appearance, so any edits not saved through the close button are
            // replaced by the stored values.
            GetValues();
        }

        private void CardDeckAnimation(object sender, EventArgs args)
        {
            try
            {
                // The comparison with 1 is exact, so if neither style view is fully opaque the tap
                // does nothing. For example, when style 1 has opacity 1, the tap switches to style
                // 2.
                if (CardStyle1.Opacity == 1)
                {
                    CardDeckValue(2);
                }
                else if (CardStyle2.Opacity == 1)
                {
                    CardDeckValue(1);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-CardDeckAnimation " + ex.Message.ToString());
            }
        }

        private void OnBtnExactbetting(object sender, EventArgs args)
        {
            try
            {
                // An opaque OFF view means the switch is currently off, so the tap turns it on,
                // and the three handlers below follow the same pattern.
                if (ExactbettingOFF.Opacity == 1)
                {
                    ExactBettingValue(true);
                }
                else if (ExactbettingON.Opacity == 1)
                {
                    ExactBettingValue(false);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-OnBtnExactbetting " + ex.Message.ToString());
            }
        }

        private void OnBtnVoicemessages(object sender, EventArgs args)
        {
            try
            {
                if (VoicemessagesOFF.Opacity == 1)
                {
                    VoiceMessagesValue(true);
                }
                else if (VoicemessagesON.Opacity == 1)
                {
                    VoiceMessagesValue(false);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-OnBtnVoicemessages " + ex.Message.ToString());
            }
        }

        private void OnBtnTextmessages(object sender, EventArgs args)
        {
            try
            {
                if (TextmessagesOFF.Opacity == 1)
                {
                    TextMessagesValue(true);
                }
                else if (TextmessagesON.Opacity == 1)
                {
                    TextMessagesValue(false);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-OnBtnTextmessages " + ex.Message.ToString());
            }
        }

        private void OnBtnAutoMuck(object sender, EventArgs args)
        {
            try
            {
                if (AutoMuckOFF.Opacity == 1)
                {
                    AutoMuckValue(true);
                }
                else if (AutoMuckON.Opacity == 1)
                {
                    AutoMuckValue(false);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-OnBtnAutoMuck " + ex.Message.ToString());
            }
        }

        private void CardDeckValue(int Value)
        {
            // Any value other than 1 or 2 changes neither the views nor the flags.
            if (Value == 1)
            {
                CardStyle1.Opacity = 1;
                CardStyle2.Opacity = 0;
                CardDeck2 = false;
                CardDeck1 = true;
            }
            else if (Value == 2)
            {
                CardStyle2.Opacity = 1;
                CardStyle1.Opacity = 0;
                CardDeck2 = true;
                CardDeck1 = false;
            }
        }

        private void ExactBettingValue(bool Value)
        {
            if (Value)
            {
                ExactbettingOFF.Opacity = 0;
                ExactbettingON.Opacity = 1;
                ExactBetting = true;
            }
            else
            {
                ExactbettingON.Opacity = 0;
                ExactbettingOFF.Opacity = 1;
                ExactBetting = false;
            }
        }

        private void VoiceMessagesValue(bool Value)
        {
            if (Value)
            {
                VoicemessagesOFF.Opacity = 0;
                VoicemessagesON.Opacity = 1;
                VoiceMsg = true;
            }
            else
            {
                VoicemessagesON.Opacity = 0;
                VoicemessagesOFF.Opacity = 1;
                VoiceMsg = false;
            }
        }

        private void TextMessagesValue(bool Value)
        {
            if (Value)
            {
                TextmessagesOFF.Opacity = 0;
                TextmessagesON.Opacity = 1;
                TextMsg = true;
            }
            else
            {
                TextmessagesON.Opacity = 0;
                TextmessagesOFF.Opacity = 1;
                TextMsg = false;
            }
        }

        public void GetValues()
        {
            try
            {
                try
                {
                    // Each setting has its own try block, so a failing read falls back to that
                    // setting's default without skipping the settings after it.
                    int Value = UtilityClasses.SettingsImplementation.CARDDECK;

                    // A stored value other than 1 or 2 leaves the deck views and flags as they
                    // were.
                    if (Value == 1)
                    {
                        CardDeckValue(1);
                    }
                    else if (Value == 2)
                    {
                        CardDeckValue(2);
                    }
                }
                catch (Exception)
                {
                    // Deck 1 is the fallback here, while each switch below falls back to off.
                    CardDeckValue(1);
                }

                try
                {
                    if (UtilityClasses.SettingsImplementation.EXACTBETTING)
                    {
                        ExactBettingValue(true);
                    }
                    else
                    {
                        ExactBettingValue(false);
                    }
                }
                catch (Exception)
                {
                    ExactBettingValue(false);
                }

                try
                {
                    if (UtilityClasses.SettingsImplementation.VOICEMSG)
                    {
                        VoiceMessagesValue(true);
                    }
                    else
                    {
                        VoiceMessagesValue(false);
                    }
                }
                catch (Exception)
                {
                    VoiceMessagesValue(false);
                }

                try
                {
                    if (UtilityClasses.SettingsImplementation.TEXTMSG)
                    {
                        TextMessagesValue(true);
                    }
                    else
                    {
                        TextMessagesValue(false);
                    }
                }
                catch (Exception)
                {
                    TextMessagesValue(false);
                }

                try
                {
                    if (UtilityClasses.SettingsImplementation.AUTOMUCK)
                    {
                        AutoMuckValue(true);
                    }
                    else
                    {
                        AutoMuckValue(false);
                    }
                }
                catch (Exception)
                {
                    AutoMuckValue(false);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-SetValues " + ex.Message.ToString());
            }
        }

        public void SetValues()
        {
            try
            {
                // Deck 1 is checked first, and if neither flag is true the stored deck number is
                // left unchanged.
                if (CardDeck1)
                {
                    UtilityClasses.SettingsImplementation.CARDDECK = 1;
                }
                else if (CardDeck2)
                {
                    UtilityClasses.SettingsImplementation.CARDDECK = 2;
                }

                UtilityClasses.SettingsImplementation.EXACTBETTING = ExactBetting;
                UtilityClasses.SettingsImplementation.VOICEMSG = VoiceMsg;
                UtilityClasses.SettingsImplementation.TEXTMSG = TextMsg;
                UtilityClasses.SettingsImplementation.AUTOMUCK = AutoMuck;
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-SetValues " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Uses the same pairing as the other switch helpers, and this flag is also sent on
        /// PopupCommand when the popup closes.
        /// </summary>
        private void AutoMuckValue(bool Value)
        {
            if (Value)
            {
                AutoMuckOFF.Opacity = 0;
                AutoMuckON.Opacity = 1;
                AutoMuck = true;
            }
            else
            {
                AutoMuckON.Opacity = 0;
                AutoMuckOFF.Opacity = 1;
                AutoMuck = false;
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // The settings are saved before subscribers are notified, so handlers of the
                // events below can read the new values from SettingsImplementation.
                SetValues();
                // bool.ToString yields "True" or "False" as the value item.
                PopupCommand?.Invoke(new string[] { "AUTOMUCK", AutoMuck.ToString() });
                PopupClose?.Invoke();
                // The returned task is not awaited, so the handler returns before the closing
                // animation finishes.
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error TableSettings-OnBtnClosePopup " + ex.Message.ToString());
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Notifies on every dismissal, including ones not made through the close button, and
            // no values are saved on this path.
            PopupClose?.Invoke();
        }
    }
}
