// Asking to join the club found by SearchClub: shows it and sends ClubViewModel.ApplyForClub.
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Club
{
    public class JoinClub : ClubPlainPopup
    {
        public JoinClub(ClubViewModel vm) : base("Join Club")
        {
            BindingContext = vm;
            // These callbacks go onto the caller's view model; on success the popup shows a toast
            // and then pops the top popup.
            vm.JoinClubOk = () => { CustomToast.ShortMessage("Request sent"); PopupNavigation.PopAsync(); };
            vm.ClubMemberExists = () => CustomToast.ShortMessage("Already requested or a member of this club");
            // The Obj_Search values are already on the view model, and the name has no format, so
            // it is shown as it is.
            AddLabel("lblClubName", "Obj_SearchClubName");
            AddLabel("lblClubId", "Obj_SearchClubId", "Club ID : {0}");
            AddLabel("lblOwner", "Obj_SearchOwnerName", "Owner : {0}");
            // The reason typed here flows two-way into Obj_JoinReason.
            AddEntry("TxtReason", "Reason", "Obj_JoinReason");
            AddButton("BtnApply", "Apply", () => vm.ApplyForClub.Execute(null));
            AddClose();
        }
    }
}
