// Club chips exchange (opened from the club page, the counter and the admin menu): the owner trades
// diamonds for club chips through ClubAdminViewModel.BuyClubChips.
using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubChips : ClubPlainPopup
    {
        /// <summary>
        /// A separate ClubAdminViewModel, seeded once in the constructor from the club page's view
        /// model.
        /// </summary>
        ClubAdminViewModel vm = new ClubAdminViewModel();

        public ClubChips(ClubHomeViewModel ClubVm) : base("Club Chips")
        {
            vm.CurrentClubID = ClubVm.CurrentClubID;
            vm.ClubCredit = ClubVm.ClubCredit;
            vm.ClubAccess = ClubVm.ClubAccess;
            vm.IsMyClub = ClubVm.IsMyClub;
            // With ClubChipsPerDiamond at 5, ChipsFor100 becomes "500".
            vm.ChipsFor100 = (100 * ModCommon.ClubChipsPerDiamond).ToString();
            // BuyClubChips closes the exchange through this delegate, which pops the top popup.
            vm.ClosePopup = () => PopupNavigation.PopAsync();
            BindingContext = vm;
            AddLabel("lblClubCredit", "ClubCredit", "Club chips: {0:F2}");
            AddLabel("lblRate", "ChipsFor100", "100 diamonds = {0} chips");
            var diamonds = AddEntry("TxtDiamonds", "Diamonds", "DiamondExchange");
            diamonds.TextChanged += (s, e) =>
            {
                double value;
                // Recomputes the preview on every change; text that does not parse, empty
                // included, shows "0", and "20" at a rate of 5 shows "100".
                vm.TotalChipsBuy = double.TryParse(e.NewTextValue, out value) ? (value * ModCommon.ClubChipsPerDiamond).ToString() : "0";
            };
            AddLabel("lblTotalChips", "TotalChipsBuy", "Chips: {0}");
            AddButton("BtnExchange", "Exchange", OnExchange);
            AddClose();
        }

        void OnExchange()
        {
            double value;
            // Unparsable, zero and negative entries stop here, before the balance check.
            if (!double.TryParse(vm.DiamondExchange, out value) || value <= 0)
            {
                CustomToast.ShortMessage("Please enter diamonds");
                return;
            }
            // Checked against the diamond balance of the app-wide session view model before any
            // purchase call is made.
            if (App.objMainUserViewModel.PlayerDiamonds < value)
            {
                CustomToast.LongMessage("Not enough diamonds,please purchase in the shop");
                return;
            }
            vm.BuyClubChips();
        }
    }
}
