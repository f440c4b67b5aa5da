/*
 * Shows a tapped club member's details in a popup, copying them from the tap data into a new view
 * model bound to the page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubOtherMemberDetails : PopupPage
    {
        private ClubHomeViewModel vm = new ClubHomeViewModel();
        /// <summary>
        /// TapDetails is dynamic, so a missing property throws at run time when the popup is built.
        /// </summary>
        public ClubOtherMemberDetails(dynamic TapDetails)
        {
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            vm.ImageSource = TapDetails.ProfileImageURL;
            vm.PlayerName = TapDetails.NickName;
            vm.PlayerId = TapDetails.UserId;
            // For UserId 42 and NickName Ace this gives "ID : 42  Name : Ace".
            vm.PlayerNameAndId = "ID : " + TapDetails.UserId + "  Name : " + TapDetails.NickName;
            vm.MemberHands = TapDetails.Hand;
            vm.MemberRake = TapDetails.Rake;
            vm.MemberJackpot = TapDetails.Jackpot;
            vm.MemberClaimBack = TapDetails.ClaimBack;
            vm.MemberBuyIn = TapDetails.BuyIn;
            vm.MemberWinnings = TapDetails.Winnings;
            vm.IsManager = TapDetails.IsManager;
            vm.IsAgent = TapDetails.IsAgent;
            vm.IsUnderAgent = TapDetails.IsUnderAgent;
            vm.GrantAuthority += () => OnBtnGrantAuthority();
            // Set before InitializeComponent so the bindings first see the filled values.
            this.BindingContext = vm;
            InitializeComponent();
            SetGrantAuthorityOnLoad();
            // Comes after SetGrantAuthorityOnLoad, so this false wins for managers; the match is
            // case-sensitive.
            if (ClubCommon.ClubAccess == "MANAGER")
                vm.IsAuthorityEnable = false;
        }
    }
}
