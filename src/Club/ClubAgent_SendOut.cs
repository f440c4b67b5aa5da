// Owner sends credit to an agent (from ClubAgentDetails): ClubHomeViewModel.SaveSendOutToAgent.
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;

namespace Garmerel.Views.Club
{
    public class ClubAgent_SendOut : ClubPlainPopup
    {
        public ClubAgent_SendOut(ClubHomeViewModel vm) : base("Send Out to " + vm.PlayerName)
        {
            BindingContext = vm;
            AddLabel("lblClubCredit", "ClubCredit", "Club credit : {0:F2}");
            AddLabel("lblAgentCredit", "AgentClubCredit", "Agent credit : {0:F2}");
            AddEntry("TxtAmount", "Amount", "SendOutAmount");
            // Set to null before AddButton returns so the handler below can refer to its own
            // button.
            Xamarin.Forms.Button send = null;
            send = AddButton("BtnSendOut", "Send Out", async () =>
            {
                // The button is off while the save runs; the popup is popped only when
                // SendOutAmount comes back empty, and otherwise remains open.
                send.IsEnabled = false;
                await vm.SaveSendOutToAgent();
                send.IsEnabled = true;
                if (string.IsNullOrEmpty(vm.SendOutAmount))
                    await PopupNavigation.PopAsync();
            });
            AddClose();
        }
    }
}
