// The player's admin menu (ClubHomeViewModel.ShowPlayerAdminList): his credit records, the jackpot,
// quitting the club. Same handling as the agent's menu.
using System.Threading.Tasks;
using Garmerel.ViewModels.Club;

namespace Garmerel.Views.Club
{
    public class ClubPlayerAdmin : ClubAgentAdmin
    {
        public ClubPlayerAdmin(ClubHomeViewModel ObjVm) : base(ObjVm, "Player Admin") { }

        protected override Task ShowMenu() => vm.ShowPlayerAdminList();
    }
}
