/*
 * Shows a tournament's blind structure in a popup. The constructor builds and binds a view model
 * from the given object, then starts an unawaited load that fills the list view. The close button
 * pops this popup.
 */
namespace Garmerel.Views.GlobalTournaments {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TournamentBStructure : global::Rg.Plugins.Popup.Pages.PopupPage {

        Garmerel.ViewModels.Tournament.TournamentViewModel tvm;
        Garmerel.Models.TourneyTablesBlindStructure empObj;
        
        public TournamentBStructure(dynamic TempObj)
        {
            tvm = new ViewModels.Tournament.TournamentViewModel(TempObj);
            tvm.TourID = TempObj;
            BindingContext = tvm;
            InitializeComponent();
            // Runs after InitializeComponent, which creates BlindstructListView.
            BindDataToBlindListView();
        }

        public async void BindDataToBlindListView()
        {
            try
            {
                // empObj caches the loaded result, so later calls skip the load.
                if (empObj == null)
                {
                    empObj = await tvm.BindDataToBlindListView();

                    BlindstructListView.ItemsSource = empObj;
                }

            }

            catch (System.Exception Ex)
            {
                // Failures are only logged, and the list stays empty.
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Shop-BindDataToListView " + Ex.Message.ToString());
            }
        }

        private void OnBtnClosePopup(object sender, System.EventArgs args)
        {
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
        }
    }
}
