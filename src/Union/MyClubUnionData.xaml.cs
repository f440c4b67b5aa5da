/*
 * Shows a club's union in a popup. The constructor starts a background load that asks the web
 * service for the union linked to the given club id, then stores the union id and name it returns.
 * It then starts two more loads, one for the union's member data and one for the current club's
 * player data, and binds each result to its own list. Any failure is logged, and the lists are
 * left as they were.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyClubUnionData : PopupPage
    {
        /// <summary>
        /// Set only from the server reply, and both list loads read it, so they must run after it
        /// is assigned.
        /// </summary>
        int UnionID;
        int UnionClubID;
        string UnionName { get; set; }
        List<UnionMemberList> objUnionList;

        public MyClubUnionData(int unionid,string unionName)
        {
            InitializeComponent();
            // The constructor argument is sent as the ClubId of the request.
            UnionClubID = unionid;
            UnionName = unionName;
            // This is not awaited, so the popup opens at once and the lists fill in later.
            Task.Run(async () => { return LoadUnionDetails(); });
        }
        public async Task LoadUnionDetails()
        {
            try
            {
                CreateUnion objUnion = new CreateUnion()
                {
                    ClubId = UnionClubID
                };
                var content = await WebServiceCall.GetDataFromAPI("GetUnionDetails", objUnion);
                var result = JsonConvert.DeserializeObject<SearchUnionResult>(content);
                UnionID = result.UnionID;
                // Replaces the name passed to the constructor with the name the server returns.
                UnionName = result.UnionName;
                // Both loads start only here, after UnionID is set, and run side by side without
                // being awaited.
                Task.Run(async () => { return LoadMemberList(); });
                Task.Run(async () => { return LoadClubMemberList(); });                
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Union-GetUnionData " + e.Message);
            }

        }
        public async Task LoadMemberList()
        {
            try
            {
                JoinUnionFilter objFilter = new JoinUnionFilter();            
                objFilter.UnionId = UnionID;
                objFilter.ClubId=ClubCommon.CurrentClubID;                
                var content = await WebServiceCall.GetDataFromAPI("GetUnionMemberListDataForClub", objFilter);
                var uniondata = JsonConvert.DeserializeObject<UnionMemberDataList>(content);           
                // This runs on a pool thread, so ItemsSource is set on the UI thread.
                Device.BeginInvokeOnMainThread(async () => { ListUnionMemberData.ItemsSource = uniondata; });
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Union-GetUnionData " + e.Message);
            }
        }
        public async Task LoadClubMemberList()
        {
            try
            {
                JoinUnionFilter objFilter = new JoinUnionFilter();
                objFilter.UnionId = UnionID;
                objFilter.ClubId = ClubCommon.CurrentClubID;
                var content = await WebServiceCall.GetDataFromAPI("GetUnionMemberListDataForClubPlayer", objFilter);
                var uniondata = JsonConvert.DeserializeObject<UnionClubMemberDataList>(content);
                Device.BeginInvokeOnMainThread(async () => { lstPlayerList.ItemsSource = uniondata; });
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Union-GetUnionData " + e.Message);
            }
        }
        public void OnBtnClosePopup(object sender, EventArgs args)
        {
            // Removes the top page from the popup stack, which closes this popup.
            PopupNavigation.PopAsync();
        }

    }
}
