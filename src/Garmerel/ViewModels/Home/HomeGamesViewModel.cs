using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;

namespace Garmerel.ViewModels.Home
{
    /// <summary>
    /// View model of the home games page: join a private table by its number, or start one, or
    /// play the player's own running private table while its time lasts.
    /// </summary>
    public class HomeGamesViewModel : ChangePropertyClass
    {
        string _JoinTableId;
        public string JoinTableId { get { return _JoinTableId; } set { SetProperty(ref _JoinTableId, value); } }
        bool _JoinTableEnabled;
        public bool JoinTableEnabled { get { return _JoinTableEnabled; } set { SetProperty(ref _JoinTableEnabled, value); } }
        bool _PrivateTableEnabled;
        public bool PrivateTableEnabled { get { return _PrivateTableEnabled; } set { SetProperty(ref _PrivateTableEnabled, value); } }
        bool _IsCreateTable;
        public bool IsCreateTable { get { return _IsCreateTable; } set { SetProperty(ref _IsCreateTable, value); } }
        bool _IsExistsTable;
        public bool IsExistsTable { get { return _IsExistsTable; } set { SetProperty(ref _IsExistsTable, value); } }
        string _ExistGameId;
        public string ExistGameId { get { return _ExistGameId; } set { SetProperty(ref _ExistGameId, value); } }
        /// <summary>
        /// The time the own table has left; only its time of day is used.
        /// </summary>
        public DateTime TimeLeft { get; set; }
        string _TimeLeftShow;
        public string TimeLeftShow { get { return _TimeLeftShow; } set { SetProperty(ref _TimeLeftShow, value); } }
        /// <summary>The page is pushed over the lobby: its header shows Back.</summary>
        public bool IsBackVisible { get; } = true;

        /// <summary>
        /// The player's own private table that is still running; null when there is none.
        /// </summary>
        public async Task<HomeTable> GetHomeGamesData()
        {
            try
            {
                HomeGamesFilter objFilter = new HomeGamesFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                };
                var response = await WebServiceCall.GetDataFromAPI("GetHomeGamesData", objFilter);
                if (response == null)
                    return null;
                return JsonConvert.DeserializeObject<HomeTable>(response);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGamesViewModel-GetHomeGamesData " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The private table whose number is in JoinTableId; null when there is none.
        /// </summary>
        public async Task<Table> GetJoinPrivateTableData()
        {
            try
            {
                HomeGamesFilter objFilter = new HomeGamesFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    TableId = JoinTableId.Trim(),
                };
                var response = await WebServiceCall.GetDataFromAPI("GetJoinPrivateTableData", objFilter);
                if (response == null)
                    return null;
                return JsonConvert.DeserializeObject<Table>(response);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGamesViewModel-GetJoinPrivateTableData " + ex.Message);
                return null;
            }
        }
    }
}
