// Garmerel.Views.Union.SubUnion.UnionMemberList: the union's member clubs, opened from UnionAdmin's "Union Members",
// which no file of the first commit held; in its plainest form: the union's name and a row per member club
// (GetUnionMemberListData, as UnionData reads it).
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Union.SubUnion
{
    public class UnionMemberList : PopupPage
    {
        readonly int UnionID;
        readonly Label lblUnionName = new Label { FontSize = 18, TextColor = Color.White };
        readonly ListView ListUnionMembers = new ListView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                var name = new Label { TextColor = Color.White };
                name.SetBinding(Label.TextProperty, "ClubName");
                var id = new Label { TextColor = Color.Gray };
                id.SetBinding(Label.TextProperty, "ClubId", stringFormat: "Club ID : {0}");
                row.Children.Add(name);
                row.Children.Add(id);
                return new ViewCell { View = row };
            })
        };
        readonly Button BtnClose = new Button { Text = "Close" };

        public UnionMemberList(int unionId, string unionName)
        {
            UnionID = unionId;
            lblUnionName.Text = unionName;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            BtnClose.Clicked += (s, e) => PopupNavigation.PopAsync();
            Content = new StackLayout { Padding = new Thickness(10), Children = { lblUnionName, ListUnionMembers, BtnClose } };
            LoadMemberList();
        }

        async void LoadMemberList()
        {
            try
            {
                var content = await WebServiceCall.GetDataFromAPI("GetUnionMemberListData", new Models.SearchUnion { UnionId = UnionID });
                ListUnionMembers.ItemsSource = JsonConvert.DeserializeObject<UnionMemberDataList>(content);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error UnionMemberList-LoadMemberList " + ex.Message);
            }
        }
    }
}
