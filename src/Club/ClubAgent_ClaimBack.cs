// Owner claims credit back from an agent (from ClubAgentDetails): ClubHomeViewModel.SaveClaimBackFromAgent.
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Club
{
    public class ClubAgent_ClaimBack : ClubPlainPopup
    {
        public ClubAgent_ClaimBack(ClubHomeViewModel vm) : base("Claim Back from " + vm.PlayerName)
        {
            BindingContext = vm;
            AddLabel("lblAgentCredit", "AgentClubCredit", "Agent credit : {0:F2}");
            AddEntry("TxtAmount", "Amount", "ClaimBackAmount");
            // Declared as null first so that the lambda can capture the button AddButton returns.
            Xamarin.Forms.Button claim = null;
            claim = AddButton("BtnClaimBack", "Claim Back", async () =>
            {
                // Disabled during the save to block a second tap; afterwards the popup closes only
                // if ClaimBackAmount is empty, and stays open otherwise.
                claim.IsEnabled = false;
                await vm.SaveClaimBackFromAgent();
                claim.IsEnabled = true;
                if (string.IsNullOrEmpty(vm.ClaimBackAmount))
                    await PopupNavigation.PopAsync();
            });
            AddClose();
        }
    }
}
