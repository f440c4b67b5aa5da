// Club rating tiers: lists what GetClubRatings serves; tapping a tier buys it with diamonds
// (ClubAdminViewModel.OnSubmitClubRatings).
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public class ClubRating : ClubPlainPopup
    {
        ClubAdminViewModel vm = new ClubAdminViewModel();
        ListView RatingList;

        public ClubRating() : base("Club Rating")
        {
            vm.CurrentClubID = ClubCommon.CurrentClubID;
            // The rating is copied from ClubCommon, so the label shows, for example, "Current
            // rating: 3".
            vm.ClubRatings = ClubCommon.ClubRatings;
            // ClosePopup is handed to the view model for it to call.
            vm.ClosePopup = () => PopupNavigation.PopAsync();
            BindingContext = vm;
            AddLabel("lblRating", "ClubRatings", "Current rating: {0}");
            // Each row shows ClubRatingId, Validity and Diamonds, and the tapped row's item goes
            // to OnSubmitClubRatings.
            RatingList = AddList("RatingList", async item => await vm.OnSubmitClubRatings(item), "ClubRatingId", "Validity", "Diamonds");
            AddClose();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var ratings = await vm.ShowClubRatingList();
            // If the fetch returns null, ItemsSource is left as it was, so the list stays empty on
            // first opening.
            if (ratings != null)
                RatingList.ItemsSource = ratings.ClubRatingList;
        }
    }
}
