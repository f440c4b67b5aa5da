namespace Garmerel.Views.Club {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ClubDataExportTips : global::Rg.Plugins.Popup.Pages.PopupPage {
        
        private global::Garmerel.ViewModels.Club.ClubDataViewModel vm = new global::Garmerel.ViewModels.Club.ClubDataViewModel();
        
        public ClubDataExportTips(object ObjVM) {
            vm = ((Garmerel.ViewModels.Club.ClubDataViewModel)(ObjVM));
            this.BindingContext = vm;
            this.InitializeComponent();
            lblTips.Text = ("Sure to export data of " + (vm.CD_FromDate + (" - " + (vm.CD_ToDate + (" to " + (vm.ExportMailId + " ?"))))));
            vm.ClosePopup += () => { ClosePopupPage(); };
        }
        
        public async void ClosePopupPage() {
            await Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }
        
        private void OnBtnClosePopup(object sender, System.EventArgs args) {
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }
        
        private async void OnConfirmBtn(global::TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args) {
            btnConfirmExport.IsEnabled = false;
            await vm.OnExportClubData();
        }
        
        private void OnBtnClosePopup(global::TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args) {
            ClosePopupPage();
        }
    }
}
