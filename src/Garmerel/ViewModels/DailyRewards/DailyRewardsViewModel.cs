/*
 * Loads the daily login rewards and claims one day's reward through web service calls, using the
 * skin and user id from App.objMainUserViewModel. Both methods log and swallow their exceptions,
 * so a failed call reaches the caller as null or false.
 */
using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;

namespace Garmerel.ViewModels.DailyRewards
{
    /// <summary>The daily login reward: the rewards of the login days, and the claim of today's.</summary>
    public class DailyRewardsViewModel
    {
        public async Task<DailyLoginRewards> ShowDailyRewardsList()
        {
            // This stays null if the call or the parse throws, so callers must handle null.
            DailyLoginRewards objDailyLoginRewards = null;
            try
            {
                CommonFilter objCommonFilter = new CommonFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId
                };
                objDailyLoginRewards = JsonConvert.DeserializeObject<DailyLoginRewards>(await WebServiceCall.GetDataFromAPI("ShowDailyRewardsList", objCommonFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error DailyRewards-ShowDailyRewardsList " + ex.Message.ToString());
            }
            return objDailyLoginRewards;
        }

        /// <summary>Claims the reward of a login day; true when the server credited it.</summary>
        public async Task<bool> SaveDailyRewards(DailyLoginRewardsDetails objRewards)
        {
            try
            {
                SaveDailyLoginRewards objSaveDailyLoginRewards = new SaveDailyLoginRewards()
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    FromType = "ADMIN",
                    ToType = "PLAYER",
                    ToID = App.objMainUserViewModel.UserId,
                    TransType = "S",
                    CreditAmount = Convert.ToDouble(objRewards.Chips),
                    Details = "Daily Login Rewards",
                    IP = ModCommon.MyIPAddress,
                    ToCurrentCredit = App.objMainUserViewModel.PlayerChip,
                    LoginDay = objRewards.Day
                };
                // The reply is parsed as untyped JSON and turned back into text, so a bare 1 and a
                // quoted "1" both compare equal to "1".
                var Result = JsonConvert.DeserializeObject(await WebServiceCall.GetDataFromAPI("SaveDailyLoginRewards", objSaveDailyLoginRewards)).ToString();
                // Only a "1" reply sets the flag and sends CREDITINFO over the player's socket
                // client. Any other reply, or an exception, skips both and returns false.
                if (Result == "1")
                {
                    App.objMainUserViewModel.IsFreeChipsTaken = true;
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
                    return true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error DailyRewards-SaveDailyRewards " + ex.Message.ToString());
            }
            return false;
        }
    }
}
