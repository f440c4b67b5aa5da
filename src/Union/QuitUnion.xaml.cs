/*
 * Shows a popup where the user confirms quitting a union and sends that request to the server. The
 * constructor stores the club ID, union ID and union name in a view model, which is both the
 * page's binding context and the source of the IDs for the request. On a tap, the page posts a
 * "QuitUnion" request and checks the reply. Only a reply of "1" closes the popups and the modal
 * page and asks the club list to reload; any other reply or an error leaves the page open.
 */
using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TouchEffect.EventArgs;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuitUnion : PopupPage
    {
        /// <summary>
        /// Holds the IDs set in the constructor; the tap handler reads them back when it builds the
        /// request.
        /// </summary>
        QuiUnionVM objQuiUnionVM = new QuiUnionVM();

        public QuitUnion(int clubid,int unionId,string unionname)
        {
            InitializeComponent();

            objQuiUnionVM.ClubID = clubid;
            objQuiUnionVM.UnionId = unionId;
            objQuiUnionVM.UnionName = unionname;

            BindingContext = objQuiUnionVM;
        }
        /// <summary>
        /// Mandatory fields empty
        /// </summary>
        async void OnCompulsaryFileds()
        {
            CustomToast.ShortMessage("Please enter all fields!!");
        }
        async void OnMismatchClubId()
        {
            CustomToast.ShortMessage("Please enter valid union ID!!");
        }
        /// <summary>
        /// Close popup
        /// </summary>
        async void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // Cancelling pops only the topmost popup.
                await ClosePopups(1);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error QuitUnion-OnBtnClosePopup " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Quit union
        /// </summary>
        async void OnDisbandClubConfirmPage(TouchEffect.TouchView sender, TouchCompletedEventArgs args)
        {
            try
            {
                try
                {
                    DisbandUnion objDisbandUnion = new DisbandUnion()
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        ClubId = objQuiUnionVM.ClubID,
                        UnionId = objQuiUnionVM.UnionId
                    };

                    // SkinID comes from the app-wide user view model, so it must be set before
                    // this tap.
                    var responseValue = await WebServiceCall.GetDataFromAPI("QuitUnion", objDisbandUnion);
                    // A JSON number 1 and a JSON string "1" both end up as "1" here.
                    var result = JsonConvert.DeserializeObject(responseValue.ToString()).ToString();
                    if (result.ToString() == "1")
                    {
                        CustomToast.ShortMessage("Union Quit Successfully");
                        // Pops up to two popups: this page and the one beneath it.
                        await ClosePopups(2);
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                        MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error QuitUnion-OnDisbandClub " + ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error QuitUnion-OnBtnDisbandClub " + ex.Message.ToString());
            }
        }

        public async Task ClosePopups(int Count)
        {
            try
            {
                for (int i = 0; i < Count; i++)
                {
                    // Checked before each pop, so Count 2 with one open popup pops once without
                    // throwing.
                    if (PopupNavigation.PopupStack.Count > 0)
                    {
                        await PopupNavigation.PopAsync(); //Remove current Popup Loader
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error QuitUnion-ClosePopups " + ex.Message.ToString());
            }
        }
    }
}
