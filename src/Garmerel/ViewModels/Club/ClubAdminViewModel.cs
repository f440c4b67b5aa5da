/*
 * Drives the club admin popup: it buys club chips with diamonds, loads the club rating list and
 * jackpot settings, and buys a club rating. Each write call checks for success by deserializing
 * the response as untyped JSON and comparing its text to "1". On success it broadcasts
 * MessagingCenter notices, sends CREDITINFO over the socket client, shows a toast and invokes
 * ClosePopup, so the owner must assign ClosePopup before any write method runs. Exceptions are
 * logged through TraceLog and swallowed, so failures give the user no message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Garmerel.WebCall;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;

namespace Garmerel.ViewModels.Club
{
    class ClubAdminViewModel : ChangePropertyClass
    {
        public Action ClosePopup;

        #region Properties
        public int CurrentClubID { get; set; }
        public bool IsMyClub { get; set; }
        public bool IsClubAgent { get; set; }
        public double clubCredit;
        public double ClubCredit
        {
            get => clubCredit;
            set => SetProperty(ref clubCredit, value);
        }
        public string ClubAccess { get; set; }
        public string _DiamondExchange;
        public string DiamondExchange
        {
            get => _DiamondExchange;
            set => SetProperty(ref _DiamondExchange, value);
        }
        public string _TotalChipsBuy;
        public string TotalChipsBuy
        {
            get => _TotalChipsBuy;
            set => SetProperty(ref _TotalChipsBuy, value);
        }
        public string _ChipsFor100;
        public string ChipsFor100
        {
            get => _ChipsFor100;
            set => SetProperty(ref _ChipsFor100, value);
        }
        #endregion
        public ClubAdminViewModel()
        {
            DiamondExchange = "0";
            TotalChipsBuy = "0";
        }

        #region Credit chips
        public async void BuyClubChips()
        {
            try
            {
                // Describes an ADMIN-to-OWNER transfer to the current user of TotalChipsBuy chips
                // for DiamondExchange diamonds. Both strings are parsed here with the current
                // culture, before any network call.
                BuyClubChips ObjBuyClubChipsFilter = new BuyClubChips
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    ClubId = CurrentClubID,
                    FromType = "ADMIN",
                    ToType = "OWNER",
                    ToID = App.objMainUserViewModel.UserId,
                    TransType = "S",
                    CreditChips = Convert.ToDouble(TotalChipsBuy),
                    Details = "Credit from club Admin",
                    IP = ModCommon.MyIPAddress,
                    DeductDiamonds = Convert.ToDouble(DiamondExchange)
                };
                var s = await WebServiceCall.GetDataFromAPI("BuyClubChips", ObjBuyClubChipsFilter);
                // Both a JSON number 1 and a JSON string "1" give the text "1". Any other reply
                // leaves the popup open and shows nothing.
                if (JsonConvert.DeserializeObject(s.ToString()).ToString() == "1")
                {
                    MessagingCenter.Send((App)Application.Current, "RefreshClubCredit");
                    MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                    // The trailing newline is part of the CREDITINFO command text handed to the
                    // socket client.
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                    CustomToast.ShortMessage("Transaction successfull!!");
                    ClosePopup();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubAdmin-BuyClubChips " + ex.Message.ToString());
            }
        }
        #endregion
        #region Club ratings
        /// <summary>
        /// Holds the last successful fetch, so ShowClubRatingList can return it even when a later
        /// fetch throws.
        /// </summary>
        private ClubRatingData ObjClubRatings;
        public int ClubRatings { get; set; }
        public async Task<ClubRatingData> ShowClubRatingList()
        {
            try
            {
                CommonFilter ObjRatingFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                // The rating list comes through the CreateGameTable helper, with "GetClubRatings"
                // as the method name and only the skin id as filter.
                ObjClubRatings = JsonConvert.DeserializeObject<ClubRatingData>(await WebServiceCall.CreateGameTable("GetClubRatings", ObjRatingFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-ShowClubRatingList " + ex.Message.ToString());
            }
            // After an exception this returns the previous result, or null if no fetch has ever
            // succeeded, so callers must handle null.
            return ObjClubRatings;
        }
        /// <summary>
        /// RatingsData is dynamic, so Diamonds, ClubRatingId and Validity are resolved at run time.
        /// A missing member throws RuntimeBinderException, which the catch below logs.
        /// </summary>
        public async Task OnSubmitClubRatings(dynamic RatingsData)
        {
            try
            {
                // CREDITINFO is sent before validation, so it goes out even when the purchase is
                // then refused.
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                // On refusal the validation method has already shown a toast and closed the popup,
                // so this only returns.
                if (!PurchaseClubRatingsValidations(RatingsData.Diamonds)) return;
                ClubRatingsFilter ObjRatingFilter = new ClubRatingsFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    ClubId = CurrentClubID,
                    ClubRatingsId = RatingsData.ClubRatingId,
                    Validity = RatingsData.Validity,
                    Prize = RatingsData.Diamonds,
                    CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds
                };
                var s = await WebServiceCall.CreateGameTable("SubmitClubRatings", ObjRatingFilter);
                if (JsonConvert.DeserializeObject(s.ToString()).ToString() == "1")
                {
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                    CustomToast.ShortMessage("Transaction successfull!!");
                    // The chosen rating id is stored in the shared ClubCommon state, where other
                    // club screens can read it. The ClubRatings property of this class is not
                    // changed.
                    ClubCommon.ClubRatings = RatingsData.ClubRatingId;
                    MessagingCenter.Send((App)Application.Current, "RefreshClubAdminList");
                    MessagingCenter.Send((App)Application.Current, "ReloadClubList");
                    ClosePopup();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Club-OnSubmitClubRatings " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// A purchase passes when the balance is at least the price. For example, with 50 diamonds
        /// a price of 50 passes, while a price of 51 fails, shows a toast and closes the popup.
        /// </summary>
        public bool PurchaseClubRatingsValidations(double Pur_Amount)
        {
            var Result = true;
            if (App.objMainUserViewModel.PlayerDiamonds < Pur_Amount)
            {
                Result = false;
                CustomToast.LongMessage("Not enough diamonds,please purchase in the shop");
                ClosePopup();
            }
            return Result;
        }
        #endregion
        #region Jackpot
        private JackpotSettingsData ObjJackpotSettings;
        public async Task<JackpotSettingsData> ShowJackpotSettings()
        {
            try
            {
                CommonFilter ObjJackPotFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                // Same pattern as the rating fetch, with "GetJackpotSettings" as the method name.
                ObjJackpotSettings = JsonConvert.DeserializeObject<JackpotSettingsData>(await WebServiceCall.CreateGameTable("GetJackpotSettings", ObjJackPotFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Jackpot-ShowJackpotSettings " + ex.Message.ToString());
            }
            // Returns the cached value, or null if no fetch has succeeded yet.
            return ObjJackpotSettings;
        }
        #endregion
    }
}
