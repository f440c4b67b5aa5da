/*
 * Builds a private cash table from the fields inherited from CreateTableViewModel and posts it
 * with WebServiceCall.CreateGameTable. The request matches the club cash table request except that
 * IsPrivateTable is true and it has no ClubId and no GPS or IP restriction. Success raises
 * PrivateTableCreated instead of the inherited GameTables.
 */
using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.NewTable;
using Garmerel.WebCall;
using Newtonsoft.Json;

namespace Garmerel.ViewModels.Home
{
    /// <summary>
    /// View model of CreatePrivateTable: the cash table fields of CreateTable's view model, the
    /// values its sliders bind to, and the submit of a private table (outside any club).
    /// </summary>
    public class CreatePrivateTableViewModel : CreateTableViewModel
    {
        /// <summary>
        /// Raised only on a "1" reply, after the success toast.
        /// </summary>
        public event Action PrivateTableCreated;

        string _Blinds;
        public string Blinds { get { return _Blinds; } set { SetProperty(ref _Blinds, value); } }
        float _BlindMaxCount;
        public float BlindMaxCount { get { return _BlindMaxCount; } set { SetProperty(ref _BlindMaxCount, value); } }
        float _BuyInLower;
        public float BuyInLower { get { return _BuyInLower; } set { SetProperty(ref _BuyInLower, value); } }
        float _BuyInUpper;
        public float BuyInUpper { get { return _BuyInUpper; } set { SetProperty(ref _BuyInUpper, value); } }

        /// <summary>
        /// Creates the player's private table; raises PrivateTableCreated once the server answers
        /// "1".
        /// </summary>
        public async Task OnSubmitPrivateTable()
        {
            try
            {
                // A blank or whitespace-only name stops here with a toast and no server call.
                // Otherwise the name is trimmed before it is sent.
                if (string.IsNullOrWhiteSpace(TbleName))
                {
                    CustomToast.ShortMessage("Please enter table name");
                    return;
                }
                // Mode "Insert" with the inherited blind, limit, rake, insurance, buy-in
                // authorisation and show-time values, exactly as the page last set them.
                CreateGamesTable objTable = new CreateGamesTable()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    tableName = TbleName.Trim(),
                    gameid = GameId,
                    MaxPlayers = MaxPlayer,
                    timetoact = TimeToAct,
                    TableGameType = GameType,
                    smallblind = MinBlind,
                    bigblind = MaxBlind,
                    minlimit = MinLimit,
                    maxlimit = MaxLimit,
                    RakePercent = Rakepercent,
                    MaxRake = Maxrake,
                    Insurance = Insurance,
                    AuthorizedToBuyIn = AuthorizedTobuyIn,
                    TableShowTime = Tableshowtime,
                    Mode = "Insert",
                    IsPrivateTable = true,
                };
                var response = await WebServiceCall.CreateGameTable("CreateGamesTable", objTable);
                // A null response counts as failure. Otherwise the JSON reply is turned to text,
                // so both 1 and "1" mean success.
                if (response != null && JsonConvert.DeserializeObject(response).ToString() == "1")
                {
                    CustomToast.ShortMessage("Created successfully");
                    PrivateTableCreated?.Invoke();
                }
                else
                {
                    CustomToast.ShortMessage("Creation failed");
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed parse, are only logged: no toast is shown and the
                // event is not raised.
                ModCommon.TraceLog("Error HomeGames-OnSubmitPrivateTable " + ex.Message);
            }
        }
    }
}
