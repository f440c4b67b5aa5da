// Details of the club owner's row in the member list (other rows open ClubOtherMemberDetails).
using System;
using Garmerel.ViewModels.Club;

namespace Garmerel.Views.Club
{
    public class ClubMemberDetails : ClubPlainPopup
    {
        /// <summary>
        /// PageType and vm are not read here; only Member matters for what the popup shows.
        /// </summary>
        public ClubMemberDetails(Type PageType, object Member, ClubHomeViewModel vm) : base("Member Details")
        {
            // Member becomes the binding context, so every label path below is looked up on the
            // member object itself.
            BindingContext = Member;
            AddLabel("lblNickName", "NickName");
            AddLabel("lblUserId", "UserId", "ID : {0}");
            // F2 gives two decimals, so a credit of 12.5 shows as "Credit : 12.50".
            AddLabel("lblCredit", "PlayerClubCredit", "Credit : {0:F2}");
            AddLabel("lblHands", "Hand", "Hands : {0}");
            AddLabel("lblRake", "Rake", "Rake : {0}");
            AddLabel("lblWinnings", "Winnings", "Winnings : {0}");
            AddLabel("lblBuyIn", "BuyIn", "Buy-In : {0}");
            AddClose();
        }
    }
}
