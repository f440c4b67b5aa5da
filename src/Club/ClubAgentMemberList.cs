// The agent's own members (agent's member tab on the club page): ClubHomeViewModel.GetAgentMemberList.
using Garmerel.ViewModels.Club;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubAgentMemberList : ClubPlainPopup
    {
        ClubHomeViewModel vm;
        ListView MemberList;

        public ClubAgentMemberList(ClubHomeViewModel ObjVm) : base("My Members")
        {
            vm = ObjVm;
            MemberList = AddList("MemberList", null, "NickName", "UserId", "PlayerClubCredit");
            AddClose();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Refetched each time the popup appears; when the result is null, the list keeps the
            // rows it already showed instead of being cleared.
            var members = await vm.GetAgentMemberList();
            if (members != null)
                MemberList.ItemsSource = members.ObjAgentMemberList;
        }
    }
}
