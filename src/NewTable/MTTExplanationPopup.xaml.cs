/*
 * Shows an explanation popup that either of two close handlers dismisses by popping the topmost
 * popup with animation.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.NewTable
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MTTExplanationPopup : PopupPage
    {
        public MTTExplanationPopup()
        {
            InitializeComponent();  
        }

        /// <summary>
        /// Signature fits standard Xamarin.Forms events such as a button's Clicked.
        /// </summary>
        void OnBtnClosePopup(Object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Same close action, wired to a TouchView's touch-completed event.
        /// </summary>
        void BtnClosePopup(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args){
            PopupNavigation.PopAsync(true);
        }

    }
}
