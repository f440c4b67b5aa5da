using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Home
{
    /// <summary>
    /// View model of the HOME tab: the player's club list, the cash lobby button and Play Now
    /// (also used by the cash lobby's own Play Now button).
    /// </summary>
    public class HomePageViewModel : ChangePropertyClass
    {
        public HomePageViewModel()
        {
            OpenLobby = new Command(() => OpenGameLobby?.Invoke());
        }

        /// <summary>
        /// Bound to the lobby image's tap; raises OpenGameLobby, which the page answers by pushing
        /// the cash lobby.
        /// </summary>
        public ICommand OpenLobby { get; protected set; }
        public event Action OpenGameLobby;

        /// <summary>
        /// Loads the clubs the player belongs to, and keeps the counts that club creation checks:
        /// clubs owned (MyClubCount), clubs the VIP card still allows (VIPClubCount) and its total
        /// (VIPTotalClub). Null when the call fails.
        /// </summary>
        public async Task<ShowClub> GetClubList()
        {
            try
            {
                ClubFilter objClubFilter = new ClubFilter()
                {
                    SkinID = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    VIPTitle = App.objMainUserViewModel.VIPTitle,
                };
                var response = await WebServiceCall.GetDataFromAPI("GetClubList", objClubFilter);
                if (response == null)
                    return null;
                ShowClub objClub = JsonConvert.DeserializeObject<ShowClub>(response);
                if (objClub != null)
                {
                    ModCommon.MyClubCount = Convert.ToInt32(objClub.ClubCount);
                    ModCommon.VIPClubCount = Convert.ToInt32(objClub.VIPClubCount);
                    ModCommon.VIPTotalClub = Convert.ToInt32(objClub.TotalClub);
                }
                return objClub;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePageViewModel-GetClubList " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks the server to pick a cash table with a free seat for the player; null when there is
        /// none.
        /// </summary>
        public async Task<Table> GetPlayNowData()
        {
            try
            {
                TableFilter objTableFilter = new TableFilter()
                {
                    SkinID = App.objMainUserViewModel.SkinID,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    MoneyType = "R",
                    TableType = "AT",
                };
                var response = await WebServiceCall.GetDataFromAPI("GetPlayNowTable", objTableFilter);
                if (response == null)
                    return null;
                return JsonConvert.DeserializeObject<Table>(response);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomePageViewModel-GetPlayNowData " + ex.Message);
                return null;
            }
        }
    }
}
