/*
 * Works as a single-choice rebuy picker that uses each checkmark's Opacity as its selected state.
 * Each click handler shows its own mark, hides the other four, and then raises RebuyItemClicked
 * with a display label and a count string, so at most one mark is visible after any click.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewMTTRebuy : ContentView
    {
        public event MTTRebuyDelegate RebuyItemClicked;
        public NewMTTRebuy()
        {
            InitializeComponent();
            // Binding the view to itself lets its XAML bind directly to this class's own members.
            this.BindingContext = this;
            this.HeightRequest = 155;
            this.WidthRequest = 180;
        }
        void OnNoClick(object sender, EventArgs args)
        {
            // Opacity 0 means unchecked, so the marks switch only then, but the event below still
            // fires on every click, including a repeat click on the already selected option.
            if(Chk_No.Opacity == 0)
            {
                Chk_No.Opacity = 1;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            RebuyItemClicked("No","0");
        }
        void On1TimeClick(object sender, EventArgs args)
        {
            if (Chk_1Time.Opacity == 0)
            {
                Chk_1Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            RebuyItemClicked("1 time", "1");
        }
        void On2TimeClick(object sender, EventArgs args)
        {
            if (Chk_2Time.Opacity == 0)
            {
                Chk_2Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            RebuyItemClicked("2 time", "2");
        }
        void On3TimeClick(object sender, EventArgs args)
        {
            if (Chk_3Time.Opacity == 0)
            {
                Chk_3Time.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_Unlimited.Opacity = 0;
            }
            RebuyItemClicked("3 time", "3");
        }
        void OnUnlimitedClick(object sender, EventArgs args)
        {
            if (Chk_Unlimited.Opacity == 0)
            {
                Chk_Unlimited.Opacity = 1;
                Chk_No.Opacity = 0;
                Chk_1Time.Opacity = 0;
                Chk_2Time.Opacity = 0;
                Chk_3Time.Opacity = 0;
            }
            // Unlimited passes "1000" rather than a word, so the second argument stays numeric
            // text for all five options.
            RebuyItemClicked("Unlimited", "1000");
        }
    }
}
