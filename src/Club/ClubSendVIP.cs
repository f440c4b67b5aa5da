// Sending a VIP card to a member from the counter: the cards of SendVIPCardList, and a tap sends the
// card through ShopPageViewModel.SendVIPCardToPlayer.
using Garmerel.ViewModels.Shop;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubSendVIP : ClubPlainPopup
    {
        ShopPageViewModel vm = new ShopPageViewModel();
        ListView VIPList;

        public ClubSendVIP(int ClubId, long UserId, string NickName) : base("Send VIP to " + NickName)
        {
            vm.ClosePopup = () => PopupNavigation.PopAsync();
            VIPList = AddList("VIPList", async card => await vm.SendVIPCardToPlayer(UserId, card, NickName), "ChipImage", "Validity", "Amount");
            AddClose();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var items = await vm.ShowClubSendVIPList();
            if (items != null)
                VIPList.ItemsSource = items.VIPList;
        }
    }
}
