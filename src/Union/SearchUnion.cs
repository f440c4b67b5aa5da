// "Join a union" from the club page's union menu (no file held it): the union found by its id
// (UnionHomeViewModel.SearchUnion), then the request to join it (ApplyForUnion).
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Union;
using Garmerel.Views.Club;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Union
{
    public class SearchUnion : ClubPlainPopup
    {
        UnionHomeViewModel vm = new UnionHomeViewModel();

        public SearchUnion() : base("Join a Union")
        {
            BindingContext = vm;
            AddEntry("TxtUnionId", "Union ID", "SerachUnionId");
            AddButton("BtnSearch", "Search", () => vm.SearchUnion.Execute(null));
            var found = Add(new Label { TextColor = Color.White }, "lblUnion");
            var apply = AddButton("BtnApply", "Apply", () => vm.ApplyForUnion.Execute(null));
            apply.IsVisible = false;
            vm.ShowUnionDetails = () =>
            {
                // The union found is the one the request names; its owner hears of the request.
                vm.Obj_SearchUnionId = vm.SerachObj.UnionID;
                vm.Obj_SearchUnionName = vm.SerachObj.UnionName;
                vm.Obj_SearchOwnerName = vm.SerachObj.OwnerName;
                found.Text = vm.SerachObj.UnionName + " (" + vm.SerachObj.UnionID + ")";
                apply.IsVisible = true;
            };
            vm.JoinUnionOk = () =>
            {
                CustomToast.ShortMessage("Request sent");
                PopupNavigation.PopAsync();
            };
            AddClose();
        }
    }
}
