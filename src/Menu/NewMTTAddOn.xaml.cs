/*
 * Provides a fixed-size Xamarin.Forms panel of five mutually exclusive choices, each marked by a
 * check indicator. Each tap handler makes its own indicator fully opaque, hides the other four,
 * then raises AddOnItemClicked with that choice's string. Opacity is the only selection state, so
 * listeners get the choice from the event, not from reading the view.
 */
using System;
using RoundedBoxView.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewMTTAddOn : ContentView
    {
        /// <summary>
        /// Raised on every tap, even when the tapped option is already selected, with "0", "1.0x",
        /// "1.2x", "1.5x" or "2.0x" depending on the option.
        /// </summary>
        public event MTTAddonDelegate AddOnItemClicked;

        public NewMTTAddOn()
        {
            InitializeComponent();
            // The view is its own binding context, so XAML bindings resolve against this control's
            // members.
            BindingContext = this;
            
            HeightRequest = 155;
            WidthRequest = 180;
        }
        private void OnNoClick(object sender, EventArgs args)
        {
           // Opacity is the selected flag: 1 marks the chosen option and 0 the rest, so after any
           // tap only the tapped indicator stays visible.
           if(Chk_No.Opacity == 0)
            {
                Chk_No.Opacity = 1;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            // The No option reports "0", the only value without an "x" suffix.
            AddOnItemClicked.Invoke("0");
        }
        private void On1TimeClick(object sender, EventArgs args)
        {
            if (Chk_1Time.Opacity == 0)
            {
                Chk_1Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            AddOnItemClicked.Invoke("1.0x");
        }
        private void On2TimeClick(object sender, EventArgs args)
        {
            if (Chk_2Time.Opacity == 0)
            {
                Chk_2Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            AddOnItemClicked.Invoke("1.2x");
        }
        private void On3TimeClick(object sender, EventArgs args)
        {
            if (Chk_3Time.Opacity == 0)
            {
                Chk_3Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            AddOnItemClicked.Invoke("1.5x");
        }
        private void OnUnlimitedClick(object sender, EventArgs args)
        {
            if (Chk_Unlimited.Opacity == 0)
            {
                Chk_Unlimited.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
            }
            AddOnItemClicked.Invoke("2.0x");
        }
    }
}
