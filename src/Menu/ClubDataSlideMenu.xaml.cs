/*
 * A sliding menu panel with three mutually exclusive options (rake, winnings, buy-in) and a list.
 * Each option is a pair of images, and selection is shown by swapping which image of the pair is
 * visible. Each option handler updates the highlight and then re-raises the tap as a public event,
 * logging any exception. List taps are passed straight through as ListItemClicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubDataSlideMenu : ContentView
    {

        public event EventHandler ListItemClicked;
        public event EventHandler RakeItemClicked;
        public event EventHandler WinningItemClicked;
        public event EventHandler BuyInItemClicked;
        public ClubDataSlideMenu()
        {
            this.InitializeComponent();
            // Binding to itself lets the XAML bind to this view's own members.
            this.BindingContext = this;
            this.HeightRequest = 124;
        }

  

        private void OnRakeClick(object sender, EventArgs args)
        {
            try
            {
                // Image2 at opacity 0 means rake is not the shown selection. The swap reveals
                // rake's Image2 and resets the other two pairs to Image1, so one option looks
                // selected at a time. Clicking rake while it is already selected skips the swap
                // but still raises the event.
                if (RB_RakeImage2.Opacity == 0)
                {
                    RB_RakeImage2.Opacity = 1;
                    RB_RakeImage1.Opacity = 0;
                    RB_WinningsImage1.Opacity = 1;
                    RB_WinningsImage2.Opacity = 0;
                    RB_BuyInImage1.Opacity = 1;
                    RB_BuyInImage2.Opacity = 0;
                }
                // With no subscriber the event is null and Invoke throws NullReferenceException,
                // which the catch logs rather than rethrowing.
                RakeItemClicked.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnRakeClick " + ex.Message);
            }

        }

        private void OnWinningClick(object sender, EventArgs args)
        {
            try
            {
                // Same highlight swap as rake, applied to the winnings pair.
                if (RB_WinningsImage2.Opacity == 0)
                {
                    RB_WinningsImage2.Opacity = 1;
                    RB_WinningsImage1.Opacity = 0;
                    RB_RakeImage1.Opacity = 1;
                    RB_RakeImage2.Opacity = 0;
                    RB_BuyInImage1.Opacity = 1;
                    RB_BuyInImage2.Opacity = 0;
                }
                WinningItemClicked.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnWinningClick " + ex.Message);
            }
        }
        private void OnBuyInClick(object sender, EventArgs args)
        {
            try
            {
                // Same highlight swap as rake, applied to the buy-in pair.
                if (RB_BuyInImage2.Opacity == 0)
                {
                    RB_BuyInImage2.Opacity = 1;
                    RB_BuyInImage1.Opacity = 0;
                    RB_RakeImage1.Opacity = 1;
                    RB_RakeImage2.Opacity = 0;
                    RB_WinningsImage1.Opacity = 1;
                    RB_WinningsImage2.Opacity = 0;
                }
                BuyInItemClicked.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnBuyInClick " + ex.Message);
            }
        }

        private void Handle_ItemTapped(object obj, ItemTappedEventArgs args)
        {
            // This handler has no try/catch, so with no subscriber the exception reaches the
            // caller.
            ListItemClicked.Invoke(obj, args);

        }
    }
}
