/*
 * Opens a club's home screen from a loosely typed club record. Its fields are copied into the
 * page's view model and into the shared static ClubCommon and UnionCommon state. The caller's role
 * comes from the owner, agent and manager flags. Then the view model is bound, the XAML is loaded,
 * notification data is requested, and optional rating and new-request cues start.
 */
using System;
using System.Net.Http;
using Garmerel.UtilityClasses;

using Xamarin.Forms;

namespace Garmerel.Views.Club
{
	public partial class ClubHomePage : ContentPage
	{
        #region Global Declarations

        private ViewModels.Club.ClubHomeViewModel vm = new ViewModels.Club.ClubHomeViewModel();
   
        Animation RequestAnimation = new Animation();

        #endregion

        #region Club Home Page Constructor
        /// <summary>
        /// TempObj is dynamic, so each member is resolved at run time, and a missing member throws
        /// then rather than failing the build.
        /// </summary>
        public ClubHomePage(dynamic TempObj)
		{
            vm.ImageSource = TempObj.ImageURL;

            vm.ClubName = TempObj.ClubName;

            vm.ClubID = "Club ID: " + TempObj.ClubId.ToString();

            vm.CurrentClubID = TempObj.ClubId;

            vm.IsMyClub = TempObj.IsMyClub;

            vm.IsShareVisible = TempObj.IsMyClub;

            vm.ShowClubNotice = TempObj.ClubNotice;

            // The displayed credit is rounded to two places, so 3.14159 shows as 3.14, while the
            // main user view model keeps the unrounded value.
            vm.ClubCredit = Math.Round(TempObj.ClubCredit, 2);

            App.objMainUserViewModel.ClubCredit = TempObj.ClubCredit;

            vm.IsClubAgent = TempObj.IsAgent;

            vm.IsClubManager = TempObj.IsManager;

            vm.IsNotification = TempObj.IsNotification;

            vm.IsNewMemRequest = TempObj.IsNewRequest;

            vm.ClubMemberListCount = TempObj.MemberCount;

            // Only type 1 sets the union icon flag; other types leave it at the view model's
            // starting value.
            if (TempObj.ClubType == 1)    // IsUnion
            {
                    vm.IsUnionIconAvailable = TempObj.IsMyClub;
            }

            vm.IsUnion = TempObj.IsUnion;

            ClubCommon.CurrentClubID = TempObj.ClubId;
            
            ClubCommon.ClubName = TempObj.ClubName;

            ClubCommon.ClubRatings = TempObj.ClubRatings;

            ClubCommon.ClubCredit = Math.Round(TempObj.ClubCredit, 2);

            ClubCommon.ClubProfileURL = TempObj.ImageURL;

            ClubCommon.ClubTotalMemberCount = TempObj.MemberCount;
            
            if (vm.IsUnion)
            {
                UnionCommon.MainClubID = TempObj.MainUnionClubId;

                UnionCommon.CurrentUnionID = TempObj.UnionId;

                UnionCommon.UnionName = ClubCommon.ClubName;
            }
            else
            {
                // Union state is cleared for a non-union club, so ids from a previously opened
                // union do not remain in the shared static values.
                UnionCommon.ClearValues();
            }
          

            // The flags are checked in order, so owner wins over agent and agent wins over
            // manager; only the fallback marks the user as a player.
            if (vm.IsMyClub)
            {
                vm.ClubAccess = "OWNER";

                ClubCommon.ClubAccess = "OWNER";

                UnionCommon.UnionAccess = "OWNER";
            }
            else if (vm.IsClubAgent)
            {
                vm.ClubAccess = "AGENT";

                ClubCommon.ClubAccess = "AGENT";

                UnionCommon.UnionAccess = "AGENT";

            }
            else if (vm.IsClubManager)
            {
                vm.ClubAccess = "MANAGER";

                ClubCommon.ClubAccess = "MANAGER";

                UnionCommon.UnionAccess = "MANAGER";

            }
            else
            {
                vm.ClubAccess = "PLAYER";

                ClubCommon.ClubAccess = "PLAYER";

                UnionCommon.UnionAccess = "PLAYER";

                vm.IsClubPlayer = true;
            }

            // The view model is fully populated before it is bound and the XAML is loaded, so the
            // controls start with these values.
            BindingContext = vm;

            InitializeComponent();
            
            vm.ActionShowIsPlayerClub += () =>
            {
                OnOpenPlayerAdmin();
            };
            
            GetNotificationData();


            if (TempObj.IsShowClubRatingNotification)
            {
                ShowLevelExpNotification(TempObj.ClubLevelExpDate);
            }


            if (vm.IsMyClub && vm.IsNewMemRequest)
            {
                NewRequestAnimation();
            }
        }
        #endregion
    }
	
}
