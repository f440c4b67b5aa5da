/*
 * Fetches a table's list of players awaiting buy-in authorisation from the web API and binds it to
 * the AuthorizedBuyIn list each time the popup appears. Tapping a row's accept or reject image
 * raises PopupCommand with an AUTHORISEPLAYER command array, raises PopupClose and pops the popup.
 * Callers must set TableID before the popup appears, because the request filter reads it. A close
 * through a handler raises PopupClose there and again in OnDisappearing when the page is popped.
 */
using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Prism.Navigation;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutorizedBuyInPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Sent as the TableId filter of the request, so it must be set before the popup is shown.
        /// </summary>
        public string TableID;
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        public AutorizedBuyInPopup()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            BindAurizationBuyinList();
        }
        public async Task<AuthorisedData> ShowAuthorizedList()
        {
            try
            {
               AuthorisedFilter filter = new AuthorisedFilter()
                {
                    TableId = TableID
                };
                // The API returns JSON text that is deserialized into AuthorisedData. Any failure
                // in the call or the parsing is logged and yields null.
                var Result = await WebServiceCall.GetDataFromAPI("GetAuthorisedPlayerList", filter);
                return JsonConvert.DeserializeObject<AuthorisedData>(Result);

            }
            catch(Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR AT ShowAuthorizedList MESSAGE : {0} STACK TRACE : {1}", ex.Message, ex.StackTrace));
                return null;
            }
        }
        public async void BindAurizationBuyinList()
        {
            try
            {
                var res = await ShowAuthorizedList();
            
                // If ShowAuthorizedList returned null, reading PlayerList throws, and the catch
                // below logs it, leaving the list unbound.
                AuthorizedBuyIn.ItemsSource = res.PlayerList;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message);
            }
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
           
            
            if (PopupClose != null)
            {
                PopupClose();
            }
            PopupNavigation.PopAsync(true);
        }
        private void AuthorizedBuyIn_ItemTappedAccept(object sender, EventArgs args)
        {
            try
            {
                // The sender is the tapped Image inside a list row, so its BindingContext is that
                // row's player entry.
                AuthorisedPlayerListDetails authorised = (AuthorisedPlayerListDetails)((Image)sender).BindingContext;

                                // The array holds the command name, the decision flag ("1" accept,
                                // "0" reject), the user id and the nickname.
                                PopupCommand?.Invoke(new string[] { "AUTHORISEPLAYER", "1",authorised.UserId,authorised.NickName });

                                PopupClose?.Invoke();
                                PopupNavigation.PopAsync(true);
              }
            catch (Exception ex)
            { ModCommon.TraceLog("Error  ShowEmojiPopup Handle_EmojiItemTapped " + ex.Message.ToString() + ex.StackTrace); }

        }
        private void AuthorizedBuyIn_ItemTappedReject(object sender, EventArgs args)
        {
            try
            {
                AuthorisedPlayerListDetails authorised = (AuthorisedPlayerListDetails)((Image)sender).BindingContext;

                // Same layout as the accept handler, with "0" as the decision flag.
                PopupCommand?.Invoke(new string[] { "AUTHORISEPLAYER", "0", authorised.UserId, authorised.NickName });

                PopupClose?.Invoke();
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            { ModCommon.TraceLog("Error  ShowEmojiPopup Handle_EmojiItemTapped " + ex.Message.ToString() + ex.StackTrace); }

        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Raised here as well, so a dismissal that bypasses the button handlers still notifies
            // listeners.
            PopupClose?.Invoke();
        }
    }
}
