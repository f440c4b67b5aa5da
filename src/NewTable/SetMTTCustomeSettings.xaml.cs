using System;
using Garmerel.ViewModels.NewTable;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.NewTable
{
    /// <summary>
    /// CreateTable's advanced MTT settings: a custom buy-in and a guaranteed prize pool, handed
    /// back to the page through the "MTTCustomeValuesBuyIn" and "MTTCustomeValuesGTDPool" messages.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetMTTCustomeSettings : PopupPage
    {
        public SetMTTCustomeSettings(CreateTableViewModel vm)
        {
            InitializeComponent();
            TxtCustomeBuyIn.Text = vm.MTTCustomeBuyIn;
            TxtGTDPrizePool.Text = vm.MTTCustomeGTDPrizePool;
        }

        void OnConfirmClick(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            MessagingCenter.Send((App)Application.Current, "MTTCustomeValuesBuyIn", TxtCustomeBuyIn.Text ?? "");
            MessagingCenter.Send((App)Application.Current, "MTTCustomeValuesGTDPool", TxtGTDPrizePool.Text ?? "");
            PopupNavigation.PopAsync(true);
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
    }
}
