// An agent's figures (from ClubOtherMemberDetails): ClubHomeViewModel.GetAgentChartDetails.
using Garmerel.ViewModels.Club;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubAgentChartDetails : ClubPlainPopup
    {
        ClubHomeViewModel vm;

        public ClubAgentChartDetails(ClubHomeViewModel ObjVm) : base("Agent Details")
        {
            vm = ObjVm;
            AddLabel("lblTotalRake", "TotalRake", "Total rake : {0}");
            AddLabel("lblThisWeek", "ThisWeek", "This week : {0}");
            AddLabel("lblLastWeek", "LastWeek", "Last week : {0}");
            AddLabel("lblPlayers", "AgentPlayerCount", "Players : {0}");
            AddClose();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await vm.GetAgentChartDetails();
            // The chart strings raise no change notice, so the context is set once they are loaded.
            BindingContext = null;
            BindingContext = vm;
        }
    }
}
