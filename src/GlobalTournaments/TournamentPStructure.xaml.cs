/*
 * Shows a tournament payout list in a popup page. The constructor binds a tournament view model to
 * the page, builds the XAML, and then starts loading the payout list asynchronously. The close
 * button dismisses the popup, while the device back button opens an application-close popup on top
 * instead.
 */
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentPStructure : PopupPage
    {
        #region ----Declarations-----
        TournamentViewModel tvm;
        #endregion

        #region ----Constructor-----
        /// <summary>
        /// ----Constructor-----
        /// </summary>
        public TournamentPStructure()
        {
            tvm = new TournamentViewModel(0);
            this.BindingContext = tvm;
            // This must run before BindDataListView, because the XAML creates PListView.
            InitializeComponent();
            // The method is async void, so the constructor returns before the data arrives and the
            // list fills in later.
            BindDataListView();
        }
        #endregion

        #region ----Methods-----
        /// <summary>
        /// ----Methods-----
        /// </summary>
        public async void BindDataListView()
        {
            try
            {
                await tvm.ShowPayoutList();
                // The assignment waits until ShowPayoutList finishes, so TableList is read only
                // after it has been filled.
                PListView.ItemsSource = tvm.TableList;
            }
            catch(Exception ex)
            {
                // Failures are only logged, and the list stays unbound.
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message.ToString());
            }
        }
        #endregion

        #region ----Close Popup Events-----
        /// <summary>
        /// ----Close Popup Events-----
        /// </summary>
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }
        #endregion

        #region ----Device Back Button-----
        /// <summary>
        /// ----Device Back Button-----
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () => { await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Garmerel.Views.CommanPages.CloseApplicationPopup()); });

            // 'true' prevents the normal 'back button' behavior (i.e. popping page off the stack)	
            return true;
        }
        #endregion
    }
}
