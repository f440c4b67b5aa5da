// Garmerel.Views.Union.SearchUnion: the "Join A Union" popup the club page opens, which no file of the first commit
// held; in its plainest form: the union id (UnionHomeViewModel.SerachUnionId) and Search, then the union found and Apply.
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Union;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Union
{
    public class SearchUnion : PopupPage
    {
        readonly UnionHomeViewModel vm = new UnionHomeViewModel();
        readonly Entry txtUnionId = new Entry { Placeholder = "Enter Union Id", Keyboard = Keyboard.Numeric };
        readonly Button BtnSearch = new Button { Text = "Search" };
        readonly StackLayout UnionDetails = new StackLayout { IsVisible = false };
        readonly Label lblUnionName = new Label { TextColor = Color.White };
        readonly Label lblUnionId = new Label { TextColor = Color.White };
        readonly Label lblOwner = new Label { TextColor = Color.White };
        readonly Button BtnApply = new Button { Text = "Apply" };
        readonly Button BtnClose = new Button { Text = "Close" };

        public SearchUnion()
        {
            BindingContext = vm;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            txtUnionId.SetBinding(Entry.TextProperty, "SerachUnionId", BindingMode.TwoWay);
            BtnSearch.Command = vm.SearchUnion;
            BtnApply.Command = vm.ApplyForUnion;
            BtnClose.Clicked += (s, e) => PopupNavigation.PopAsync();
            vm.ShowUnionDetails = () =>
            {
                lblUnionName.Text = vm.Obj_SearchUnionName;
                lblUnionId.Text = "Union ID : " + vm.Obj_SearchUnionId;
                lblOwner.Text = "Owner : " + vm.Obj_SearchOwnerName;
                UnionDetails.IsVisible = true;
            };
            vm.JoinUnionOk = () => { CustomToast.ShortMessage("Request sent"); PopupNavigation.PopAsync(); };
            UnionDetails.Children.Add(lblUnionName);
            UnionDetails.Children.Add(lblUnionId);
            UnionDetails.Children.Add(lblOwner);
            UnionDetails.Children.Add(BtnApply);
            Content = new StackLayout
            {
                Padding = new Thickness(10),
                Children = { new Label { Text = "Join A Union", FontSize = 18, TextColor = Color.White }, txtUnionId, BtnSearch, UnionDetails, BtnClose }
            };
        }
    }
}
