/*
 * Handles a confirm popup for club unions, branching on the mode string and club id given to the
 * constructor. Every branch first requires a club rating of at least 2. "CREATE" sends the club id
 * to the "UpdateClubToUnion" call; on exact success it broadcasts "ReloadClubList" and closes the
 * popup and modal page. "JOIN" opens club search, and any other mode opens union admin.
 */
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.Club;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Union
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewUnion
    {
        /// <summary>
        /// Only "CREATE" and "JOIN" are matched, case-sensitively; any other value leads to the
        /// admin popup.
        /// </summary>
        string UnionType = string.Empty;
        int ClubId;

        public NewUnion(string uniontype,int clubid)
        {
			InitializeComponent();
            UnionType = uniontype;
            ClubId = clubid;
		}

		private void ImgClosePopup_Tapped(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync(true);
        }

		private async void ImgConfirm_Tapped(object sender, EventArgs e)
        {
            try
            {
                // For example, a rating of 1 shows the toast and stops before any mode is checked.
                if(ClubCommon.ClubRatings <2)
                {
                    CustomToast.ShortMessage("Only Two-star Club or above are able to create or join a union.");
                    return;
                }

				if (UnionType == "CREATE")
                {
					var create = new CreateUnion();
					create.ClubId = ClubId;

					// The reply is read as a JSON string, which is both shown to the user and
					// compared below.
					string output = JsonConvert.DeserializeObject<string>(await WebServiceCall.GetDataFromAPI("UpdateClubToUnion", create));
					CustomToast.LongMessage(output);

					// Any other reply text leaves both the popup and the modal page open.
					if (output == "SUCCESSFULLY CREATED UNION")
					{
						MessagingCenter.Send<App>((App)Application.Current, "ReloadClubList");
						await PopupNavigation.PopAsync(true);
						await Application.Current.MainPage.Navigation.PopModalAsync();
					}
				}
				else if (UnionType == "JOIN")
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
					await PopupNavigation.PushAsync(new SearchClub(true), true);
				}
				else
				{
					PopupNavigation.PushAsync(new UnionAdmin(ClubId), true);
				}
			}
			catch (Exception)
            {
            }
        }
	}
}
