// Disbanding a club: the owner types the club id, then confirms in ConfirmPagePopup("Disband").
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Club
{
    public class DisbandClubPopup : ClubPlainPopup
    {
        ClubHomeViewModel vm;

        public DisbandClubPopup(ClubHomeViewModel ObjVm) : base("Disband the club")
        {
            vm = ObjVm;
            // ObjVm belongs to the caller and outlives this popup, so the id is cleared before
            // binding; otherwise text typed on an earlier opening would reappear.
            vm.DisbandClubId = "";
            // These three callbacks replace any set earlier on the same view model.
            vm.OpenConfirmPage = () => PopupNavigation.PushAsync(new ConfirmPagePopup(vm, "Disband"));
            vm.ValidClubId = () => CustomToast.ShortMessage("Please enter a valid club id");
            vm.CompulsaryFields = () => CustomToast.ShortMessage("Please enter the club id");
            BindingContext = vm;
            // The two-way binding writes the typed id into DisbandClubId.
            AddEntry("TxtClubId", "Club ID", "DisbandClubId");
            AddButton("BtnDisband", "Disband", () => vm.DisbandClubConfirmPage.Execute(null));
            AddClose();
        }
    }
}
