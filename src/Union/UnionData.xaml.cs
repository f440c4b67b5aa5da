/*
 * Popup page listing a union's members: the constructor stores the id and name, then starts
 * LoadMemberList on a background task, which sends the union id to the "GetUnionMemberListData"
 * web call, deserializes the JSON reply and binds it to ListUnionMemberData.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.NativeControls;
using RoundedBoxView.Forms.Plugin.Abstractions;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnionData : Rg.Plugins.Popup.Pages.PopupPage
    {

        public UnionData(int unionid,string unionName)
        {
            InitializeComponent();
			UnionID = unionid;
            UnionName = unionName;

            // UnionID must be set before this starts because LoadMemberList reads it; the task
            // isn't awaited, so the list fills in after the constructor returns.
            Task.Run(() =>
            {
                return LoadMemberList();
            });
			 
		}
        List<UnionMemberList> objUnionList;
        private string UnionName=string.Empty;
        int UnionID;
        public async Task LoadMemberList()
        {
            try
            {
                Models.SearchUnion searchdata = new Models.SearchUnion { UnionId = UnionID };
                var LoadMemberList = await WebServiceCall.GetDataFromAPI("GetUnionMemberListData", searchdata);
                var uniondata = JsonConvert.DeserializeObject<UnionMemberDataList>(LoadMemberList);
                // The method runs on a pool thread, so the UI property is set on the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ListUnionMemberData.ItemsSource = uniondata;

                });

            }
            catch (Exception ex)
            {
                // Failures are only logged, leaving ItemsSource unset.
                ModCommon.TraceLog("Error Union-GetUnionData " + ex.Message);

            }
        }
        public void OnBtnClosePopup(object sender, EventArgs args)
        {
            PopupNavigation.PopAsync();

        }
    }
}
