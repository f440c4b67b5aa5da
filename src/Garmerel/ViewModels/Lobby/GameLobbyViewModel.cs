using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Lobby
{
    /// <summary>
    /// View model of the cash lobby (GameLobby): its three tab images raise ShowTexasTables,
    /// ShowOmahaTables and ShowAllTables, and GetLobbyTables loads the tables of one game.
    /// </summary>
    public class GameLobbyViewModel : ChangePropertyClass
    {
        public GameLobbyViewModel()
        {
            SubmitTexasCommand = new Command(() => ShowTexasTables?.Invoke());
            SubmitOmahaCommand = new Command(() => ShowOmahaTables?.Invoke());
            SubmitAllCommand = new Command(() => ShowAllTables?.Invoke());
        }

        public ICommand SubmitTexasCommand { get; protected set; }
        public ICommand SubmitOmahaCommand { get; protected set; }
        public ICommand SubmitAllCommand { get; protected set; }
        /// <summary>The page is pushed over the lobby: its header shows Back.</summary>
        public bool IsBackVisible { get; } = true;
        public event Action ShowTexasTables;
        public event Action ShowOmahaTables;
        public event Action ShowAllTables;

        /// <summary>
        /// The lobby's cash tables of one game: "TX" Hold'em or "OH" Omaha. Null when the call
        /// fails.
        /// </summary>
        public async Task<RingTables> GetLobbyTables(string GameType)
        {
            try
            {
                TableFilter objTableFilter = new TableFilter()
                {
                    GameSpeed = new String[] { "NT", "TT", "ST" },
                    PT = "False",
                    HE = "false",
                    HF = "false",
                    Limit = new String[] { "NL", "PL", "BL" },
                    MoneyType = "R",
                    Players = new String[] { "P9", "P8", "P6", "P4", "P2" },
                    SkinID = App.objMainUserViewModel.SkinID,
                    Stakes = new String[] { "MS", "LS", "ME", "HS" },
                    TableType = GameType,
                    PlayerName = App.objMainUserViewModel.UserEmail,
                    Anonym = "False",
                    BB = "False",
                };
                var response = await WebServiceCall.GetLobbyData(objTableFilter);
                if (response == null)
                    return null;
                return JsonConvert.DeserializeObject<RingTables>(response);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobbyViewModel-GetLobbyTables " + ex.Message);
                return null;
            }
        }
    }
}
