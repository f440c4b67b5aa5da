/*
 * Asks the user to confirm disbanding a union: on touch it posts the club id with the current
 * user's skin and user ids to "DisbandMyUnion", and on a reply of "1" closes three popups and the
 * modal page, then broadcasts "ReloadClubList"; failures are only traced.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using static Garmerel.Views.ActionButton.SubmitImage;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Union
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class ConfirmPagePopup : PopupPage
    {
        /// <summary>
        /// Set once by the constructor and read when the disband request is built.
        /// </summary>
        int ClubID;
        public ConfirmPagePopup(int clubid)
        {
            InitializeComponent();

            ClubID = clubid;
        }

        async void OnDisbandClub(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                DisbandCLub objDisbandCLub = new DisbandCLub()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = ClubID,
                    UserId = App.objMainUserViewModel.UserId,
                };

                var postData = await WebServiceCall.GetDataFromAPI("DisbandMyUnion", objDisbandCLub);
                // Any reply other than "1" leaves every page open and shows nothing.
                if (JsonConvert.DeserializeObject(postData.ToString()).ToString() == "1")
                {
                    CustomToast.ShortMessage("Union Disband Successfully");
                    //close all popups
                    await ClosePopups(3);
                    //close modeal page
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                    // Sent only after both navigation steps have been awaited.
                    MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnDisbandClub " + ex.Message);
            }
        }

        public async Task ClosePopups(int Count)
        {
            // Each pop is awaited before the next; a Count of zero or less pops nothing.
            for (int i = 0; i < Count; i++)
            {
                await PopupNavigation.PopAsync();
            }
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            // Not awaited, so the handler returns before the popup has closed.
            PopupNavigation.PopAsync();
        }
    }
}
