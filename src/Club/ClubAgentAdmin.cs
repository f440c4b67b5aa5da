// The agent's admin menu (ClubHomeViewModel.ShowAgentAdminList): his grant-credit records, the
// jackpot, quitting the club.
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubAgentAdmin : ClubPlainPopup
    {
        protected ClubHomeViewModel vm;
        ListView AdminMenu, CreditList;

        public ClubAgentAdmin(ClubHomeViewModel ObjVm) : this(ObjVm, "Agent Admin") { }

        /// <summary>
        /// Protected so that a subclass can reuse both lists under another title and override
        /// ShowMenu to fill AdminMenuList its own way.
        /// </summary>
        protected ClubAgentAdmin(ClubHomeViewModel ObjVm, string title) : base(title)
        {
            vm = ObjVm;
            // A tapped row is cast to ClubHomeViewModel.AdminMenu and routed by its ID; items of
            // any other type would throw at the cast.
            AdminMenu = AddList("AdminMenu", item => OnMenuTap(((ClubHomeViewModel.AdminMenu)item).ID), "AdminMenuName");
            CreditList = AddList("CreditList", null, "NickName", "Naration", "Amount", "CreditTransDate");
            AddClose();
        }

        protected virtual Task ShowMenu() => vm.ShowAgentAdminList();

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The menu is fetched on every appearance, and ItemsSource is set only after the
            // await, so it gets the list ShowMenu has just filled.
            await ShowMenu();
            AdminMenu.ItemsSource = vm.AdminMenuList;
        }

        async void OnMenuTap(string id)
        {
            if (id == "GRANTCREDIT" || id == "AMUZUCREDIT")
            {
                // GRANTCREDIT loads the agent's trades and AMUZUCREDIT the player's, and both fill
                // the same CreditList; IDs matched by no branch do nothing.
                ShowAgentTransactionHistory trades = id == "GRANTCREDIT" ? await vm.GetAgentTardeList() : await vm.GetPlayerTardeList();
                // A null result clears the list instead of throwing.
                CreditList.ItemsSource = trades?.TransHistory;
            }
            else if (id == "JACKPOT")
                await PopupNavigation.PushAsync(new ClubJackpotPopup(), true);
            else if (id == "QUITCLUB" || id == "QUITCLUBPLAYER")
                await PopupNavigation.PushAsync(new ConfirmPagePopup(vm, id), true);
        }
    }
}
