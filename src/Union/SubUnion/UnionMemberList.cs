// The member clubs of a union, for its owner's admin menu (no file held it): GetUnionMemberListData.
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.Club;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.Views.Union.SubUnion
{
    public class UnionMemberList : ClubPlainPopup
    {
        readonly int UnionId;
        ListView ClubList;

        /// <summary>
        /// The name passed in becomes the popup's title, and the id is kept for the member query
        /// that runs each time the popup shows.
        /// </summary>
        public UnionMemberList(int unionId, string unionName) : base(unionName)
        {
            UnionId = unionId;
            ClubList = AddList("ClubList", null, "ClubName", "ClubId");
            AddClose();
        }

        /// <summary>
        /// Runs on every showing, so the list is fetched again each time. Because the method is
        /// async void, the catch below is what keeps a failed call or bad JSON from escaping; it
        /// only logs the message and leaves the list as it was.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Models.SearchUnion here is the request model, not the popup class of the same
                // name in Garmerel.Views.Union.
                var clubs = await WebServiceCall.GetDataFromAPI("GetUnionMemberListData", new Models.SearchUnion { UnionId = UnionId });
                ClubList.ItemsSource = JsonConvert.DeserializeObject<UnionMemberDataList>(clubs);
            }
            catch (Exception ex) { ModCommon.TraceLog("Error Union-UnionMemberList " + ex.Message); }
        }
    }
}
