/*
 * A confirmation popup for closing a club table. Disband posts a DISBANDTABLE request to
 * UpdateClubTable carrying the stored table id and the user's skin id. It shows a toast when the
 * reply is not "1" and then closes itself; Cancel only closes it.
 */
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// Host privilege (HostPrivilege's "Disband Table"): after a confirmation the club table is closed
    /// through UpdateClubTable; the server then sends CLOSETABLE to everyone at it.
    /// </summary>
    public class DisableTablePopup : PopupPage
    {
        readonly long Tableid;
        Button BtnConfirm, BtnCancel;

        public DisableTablePopup(long tableId)
        {
            Tableid = tableId;
            // Tapping outside the box does not dismiss it, so the buttons are the way out.
            CloseWhenBackgroundIsClicked = false;
            BtnConfirm = new Button { Text = "Disband" };
            BtnConfirm.Clicked += OnConfirm;
            BtnCancel = new Button { Text = "Cancel" };
            BtnCancel.Clicked += (sender, args) => PopupNavigation.PopAsync(true);
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#292D33"),
                Padding = 20,
                Children = { new Label { Text = "Disband this table?", TextColor = Color.White }, BtnConfirm, BtnCancel }
            };
        }

        async void OnConfirm(object sender, EventArgs args)
        {
            try
            {
                var filter = new UpdateClubTableFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    TableId = Tableid,
                    OperationMode = "DISBANDTABLE"
                };
                string result = await WebServiceCall.GetDataFromAPI("UpdateClubTable", filter);
                // Surrounding double quotes are trimmed first, so both "1" and a quoted "1" count
                // as success. A null reply yields null, which fails the comparison and shows the
                // toast.
                if (result?.Trim('"') != "1")
                    CustomToast.ShortMessage("The table was not disbanded");
                // This runs after both success and failure; only an exception skips it, leaving
                // the popup open with the error traced.
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error DisableTablePopup OnConfirm " + ex.Message + ex.StackTrace);
            }
        }
    }
}
