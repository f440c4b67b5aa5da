/*
 * Displays a popup page that closes itself by removing the topmost popup from the Rg.Plugins.Popup
 * navigation stack.
 */
using System;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public partial class JackpotExplaination : PopupPage
    {
        public JackpotExplaination()
        {
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync();
        }
    }
}
