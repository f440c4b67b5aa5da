/*
 * A popup with a numeric entry prefilled with 1. Confirm parses the hours and sends them as
 * TableShowTime in an EXTENDTABLEDURATION request to UpdateClubTable, along with the table id and
 * the user's skin id. It then toasts the outcome either way and closes.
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
    /// Host privilege (HostPrivilege's "Extend Table Duration"): adds hours to the club table's show
    /// time through UpdateClubTable.
    /// </summary>
    public class ExtendTableDuration : PopupPage
    {
        readonly long Tableid;
        Entry TxtHours;
        Button BtnConfirm, BtnCancel;

        public ExtendTableDuration(long tableId)
        {
            Tableid = tableId;
            CloseWhenBackgroundIsClicked = false;
            // Keyboard.Numeric only chooses the on-screen keyboard; the Text property can still
            // hold anything.
            TxtHours = new Entry { Text = "1", Keyboard = Keyboard.Numeric, TextColor = Color.White };
            BtnConfirm = new Button { Text = "Confirm" };
            BtnConfirm.Clicked += OnConfirm;
            BtnCancel = new Button { Text = "Cancel" };
            BtnCancel.Clicked += (sender, args) => PopupNavigation.PopAsync(true);
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#292D33"),
                Padding = 20,
                Children = { new Label { Text = "Extend Table Duration (hours)", TextColor = Color.White }, TxtHours, BtnConfirm, BtnCancel }
            };
        }

        async void OnConfirm(object sender, EventArgs args)
        {
            try
            {
                // The TryParse result is ignored. Text that does not parse leaves hours at 0, and
                // that 0 is sent; "2" sends 2, and a decimal form the current culture accepts
                // sends a fraction.
                double.TryParse(TxtHours.Text, out double hours);
                var filter = new ExtendTableFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    TableId = Tableid,
                    OperationMode = "EXTENDTABLEDURATION",
                    TableShowTime = hours
                };
                string result = await WebServiceCall.GetDataFromAPI("UpdateClubTable", filter);
                // The reply is trimmed of double quotes and compared with "1". Anything else, null
                // included, gives the "not extended" toast.
                CustomToast.ShortMessage(result?.Trim('"') == "1" ? "Table duration extended" : "Table duration not extended");
                // The popup closes whatever the reply; an exception skips this and leaves it open.
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ExtendTableDuration OnConfirm " + ex.Message + ex.StackTrace);
            }
        }
    }
}
