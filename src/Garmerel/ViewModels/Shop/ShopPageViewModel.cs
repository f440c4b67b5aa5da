/*
 * Drives a shop screen backed by a remote game service. Loaders fetch shop tabs, sendable VIP
 * cards and the VIP privilege table as JSON and deserialize it, and GetPrivilegeList turns the
 * three-tier table into one row per feature for display. The purchase methods read the Pur_* and
 * SelectedVIP properties the view fills in, check the diamond balance, post a request, and treat a
 * reply of "1" as success, after which they ask the socket connection for fresh credit info and
 * close the popup. PurchaseVIPCard reads ObjPrivilegeList, so GetPrivilegeList must have run
 * before it.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;
using Xamarin.Forms;

namespace Garmerel.ViewModels.Shop
{
    /// <summary>
    /// Bindable view model; SetProperty from the ChangePropertyClass base raises change
    /// notification for Pur_Amount, SelectedVIP and RowHeight1, while the other Pur_* properties
    /// are plain auto-properties set by the view before a purchase.
    /// </summary>
    internal class ShopPageViewModel : ChangePropertyClass
    {
        /// <summary>
        /// Rows for the privilege comparison grid, one per feature with a value for each of the
        /// three card tiers; stays null until GetPrivilegeList receives exactly three tiers, and
        /// its plain setter raises no notification here.
        /// </summary>
        public ObservableCollection<VIPCardItems> PrivilegeMenuList { get; private set; }
        public string Pur_ImageName { get; set; }
        public string Pur_Count { get; set; }
        public string Pur_Text { get; set; }
        /// <summary>
        /// Backing field for Pur_Amount, the diamond price that PurchaseChipValidations compares
        /// against the player's balance.
        /// </summary>
        public string _Pur_Amount;
        public string Pur_Amount
        {
            get { return _Pur_Amount; }
            set
            {
                SetProperty(ref _Pur_Amount, value, "Pur_Amount");
            }
        }

        public string Pur_Validity { get; set; }
        public string Pur_ShopType { get; set; }

        public string Pur_HeaderName { get; set; }
        public string Pur_Quantity { get; set; }

        /// <summary>
        /// Backing field for SelectedVIP; PurchaseVIPCard maps "SilverCard", "GoldCard" and
        /// "PlatinumCard" to tier indexes 0, 1 and 2.
        /// </summary>
        public string _SelectedVIP;
        public string SelectedVIP
        {
            get { return _SelectedVIP; }
            set
            {
                SetProperty(ref _SelectedVIP, value, "SelectedVIP");
            }
        }

        /// <summary>
        /// Last privilege table received by GetPrivilegeList; PurchaseVIPCard indexes its
        /// VIPPrivilegeList by tier, so it must be loaded first.
        /// </summary>
        public VipPrivilegeData ObjPrivilegeList;

        /// <summary>
        /// Kept between calls so ShowShopDetails returns the previous result, first an empty
        /// instance, when a request fails.
        /// </summary>
        ShopItemsData ShopItemsObj = new ShopItemsData();
        ShopItems ObjShopItems = new ShopItems();

        public ShopPageViewModel()
        {
            // Default row height is 0.1 and becomes 140 only on phones, so the row is shown on
            // phones and almost collapsed elsewhere.
            RowHeight1 = 0.1;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                RowHeight1 = 140;
            }
            // Set through the field, so no change notification is raised during construction.
            _IsBackVisible = false;
        }
        /// <summary>
        /// Fetches the shop tab data for the current skin and returns it; on any exception the
        /// error is traced and the previously held ShopItemsObj is returned instead of throwing.
        /// </summary>
        public async Task<ShopItemsData> ShowShopDetails()
        {
            try
            {
                CommonFilter objFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                ShopItemsObj = JsonConvert.DeserializeObject<ShopItemsData>(await WebServiceCall.CreateGameTable("GetShopTabData", objFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-ShowShopDetails " + ex.Message.ToString());
            }
            return ShopItemsObj;
        }
        /// <summary>
        /// Same pattern as ShowShopDetails for the list of VIP cards that can be sent to other
        /// players; a failure leaves ObjShopItems at its last value.
        /// </summary>
        public async Task<ShopItems> ShowClubSendVIPList()
        {
            try
            {
                CommonFilter objFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                ObjShopItems = JsonConvert.DeserializeObject<ShopItems>(await WebServiceCall.CreateGameTable("SendVIPCardList", objFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-ShowClubSendVIPList " + ex.Message.ToString());
            }
            return ObjShopItems;
        }
        /// <summary>
        /// Loads the privilege table for the validity chosen in Pur_Validity and pivots it: the
        /// server gives one entry per tier, the grid needs one row per feature with ImageCard1..3
        /// or PrivilegeText1..3 holding tiers 0..2.
        /// </summary>
        public async Task GetPrivilegeList()
        {
            try
            {
                ObservableCollection<VIPCardItems> PrivilegeList = new ObservableCollection<VIPCardItems>();

                // SkinId is sent as a string here, unlike the CommonFilter calls, and ValidityDays
                // comes from Pur_Validity, so the view must set it before calling.
                PrivilegeFilter objFilter = new PrivilegeFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID.ToString(),
                    ValidityDays = Pur_Validity
                };
                string serverData = await WebServiceCall.CreateGameTable("GetVIPPrivilegeList", objFilter);
                ObjPrivilegeList = JsonConvert.DeserializeObject<VipPrivilegeData>(serverData);
                // The pivot addresses indexes 0, 1 and 2 directly, so it runs only when exactly
                // three tiers arrive; with a null reply or any other count, PrivilegeMenuList
                // keeps its previous value.
                if (ObjPrivilegeList != null && ObjPrivilegeList.VIPPrivilegeList != null && ObjPrivilegeList.VIPPrivilegeList.Count == 3)
                {
                    // The first five features are on/off flags shown through the ImageCard
                    // columns.
                    VIPCardItems ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Rabbit hunting",
                        ImageCard1 = ObjPrivilegeList.VIPPrivilegeList[0].RabbitHunting,
                        ImageCard2 = ObjPrivilegeList.VIPPrivilegeList[1].RabbitHunting,
                        ImageCard3 = ObjPrivilegeList.VIPPrivilegeList[2].RabbitHunting
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Exculsive logo",
                        ImageCard1 = ObjPrivilegeList.VIPPrivilegeList[0].ExculsiveLogo,
                        ImageCard2 = ObjPrivilegeList.VIPPrivilegeList[1].ExculsiveLogo,
                        ImageCard3 = ObjPrivilegeList.VIPPrivilegeList[2].ExculsiveLogo
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "More login reward",
                        ImageCard1 = ObjPrivilegeList.VIPPrivilegeList[0].MoreLoginReward,
                        ImageCard2 = ObjPrivilegeList.VIPPrivilegeList[1].MoreLoginReward,
                        ImageCard3 = ObjPrivilegeList.VIPPrivilegeList[2].MoreLoginReward
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Report detail",
                        ImageCard1 = ObjPrivilegeList.VIPPrivilegeList[0].ReportDetail,
                        ImageCard2 = ObjPrivilegeList.VIPPrivilegeList[1].ReportDetail,
                        ImageCard3 = ObjPrivilegeList.VIPPrivilegeList[2].ReportDetail
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Rival data display",
                        ImageCard1 = ObjPrivilegeList.VIPPrivilegeList[0].RivalDataDisplay,
                        ImageCard2 = ObjPrivilegeList.VIPPrivilegeList[1].RivalDataDisplay,
                        ImageCard3 = ObjPrivilegeList.VIPPrivilegeList[2].RivalDataDisplay
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    // The remaining features carry text values per tier, so their ImageCard flags
                    // are forced false and the text goes in PrivilegeText1..3.
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Exclusive emoji",
                        ImageCard1 = false,
                        ImageCard2 = false,
                        ImageCard3 = false,
                        PrivilegeText1 = ObjPrivilegeList.VIPPrivilegeList[0].ExclusiveEmoji,
                        PrivilegeText2 = ObjPrivilegeList.VIPPrivilegeList[1].ExclusiveEmoji,
                        PrivilegeText3 = ObjPrivilegeList.VIPPrivilegeList[2].ExclusiveEmoji
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Club creation limit",
                        ImageCard1 = false,
                        ImageCard2 = false,
                        ImageCard3 = false,
                        PrivilegeText1 = ObjPrivilegeList.VIPPrivilegeList[0].ClubCreationLimit,
                        PrivilegeText2 = ObjPrivilegeList.VIPPrivilegeList[1].ClubCreationLimit,
                        PrivilegeText3 = ObjPrivilegeList.VIPPrivilegeList[2].ClubCreationLimit
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Free emoji",
                        ImageCard1 = false,
                        ImageCard2 = false,
                        ImageCard3 = false,
                        PrivilegeText1 = ObjPrivilegeList.VIPPrivilegeList[0].FreeEmoji,
                        PrivilegeText2 = ObjPrivilegeList.VIPPrivilegeList[1].FreeEmoji,
                        PrivilegeText3 = ObjPrivilegeList.VIPPrivilegeList[2].FreeEmoji
                    };
                    PrivilegeList.Add(ObjPrivilege);
                    ObjPrivilege = new VIPCardItems
                    {
                        FeatureName = "Free time bank",
                        ImageCard1 = false,
                        ImageCard2 = false,
                        ImageCard3 = false,
                        PrivilegeText1 = ObjPrivilegeList.VIPPrivilegeList[0].FreeTimeBank,
                        PrivilegeText2 = ObjPrivilegeList.VIPPrivilegeList[1].FreeTimeBank,
                        PrivilegeText3 = ObjPrivilegeList.VIPPrivilegeList[2].FreeTimeBank
                    };
                    PrivilegeList.Add(ObjPrivilege);

                    // Replaces the whole collection in one assignment once every row is built,
                    // rather than adding to the bound list item by item.
                    PrivilegeMenuList = PrivilegeList;
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-GetPrivilegeList " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Buys a shop item with diamonds and returns the deserialized server reply, or "" when
        /// validation fails or an exception is caught.
        /// </summary>
        public async Task<Object> PurchaseShopItem()
        {
            Object Result = "";
            try
            {
                // Asks the socket server for the current credit info before the balance check that
                // reads PlayerDiamonds.
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                if (PurchaseChipValidations())
                {
                    PurchaseItem objPurchaseItem = new PurchaseItem
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        FromType = "ADMIN",
                        ToType = "PLAYER",
                        ToID = App.objMainUserViewModel.UserId,
                        TransType = "S",
                        CreditAmount = Convert.ToDouble(Pur_Count), //chip count
                        Details = "Purchase Item from shop",
                        IP = ModCommon.MyIPAddress,
                        ToCurrentCredit = App.objMainUserViewModel.PlayerChip,
                        TotalDiamonds = Convert.ToDouble(Pur_Amount),
                        CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds,
                        OperationType = Pur_ShopType,
                        ShopType = Pur_HeaderName,
                        Quantity = Pur_Quantity
                    };
                    string ServerData = await WebServiceCall.CreateGameTable("PurchaseItem", objPurchaseItem);
                    // JsonConvert.DeserializeObject yields a long for a bare 1 and a string for
                    // "1"; both give "1" from ToString, which is why the check below compares
                    // text.
                    Result = JsonConvert.DeserializeObject(ServerData.ToString());

                    if (Result != null && Result.ToString() == "1")
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                        CustomToast.ShortMessage("Transaction successfull!!");
                        // ClosePopup must be assigned by the view before any purchase; it is
                        // invoked on success here and on a failed balance check.
                        ClosePopup.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-PurchaseShopItem " + ex.Message.ToString());
            }
            return Result;
        }
        /// <summary>
        /// Returns false, shows a toast and closes the popup when the balance is below Pur_Amount;
        /// for example 50 diamonds against "80" gives 50 &lt; 80, so the purchase is refused. A
        /// null Pur_Amount converts to 0 and passes.
        /// </summary>
        public Boolean PurchaseChipValidations()
        {
            bool purchasechip = true;
            if (App.objMainUserViewModel.PlayerDiamonds < Convert.ToDouble(Pur_Amount))
            {
                purchasechip = false;
                CustomToast.LongMessage("Not enough diamonds,please purchase in the shop");
                ClosePopup.Invoke();
            }
            return purchasechip;
        }
        /// <summary>
        /// Gets a transaction id from the server for an in-app purchase; returns "" when the call
        /// or parsing fails.
        /// </summary>
        public async Task<string> GetTransId()
        {
            string TransId = "";
            try
            {
                CommonFilter ObjCommonFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                };
                object serverData = await WebServiceCall.CreateGameTable("GetInAppPurchaseTransId", ObjCommonFilter);
                object Data = JsonConvert.DeserializeObject(serverData.ToString());
                TransId = Data.ToString();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-GetTransId " + ex.Message.ToString());
            }
            return TransId;
        }
        /// <summary>
        /// Reports a completed store purchase so the server can credit diamonds; ObjDiamondData is
        /// dynamic and must expose Value (diamond count) and Amount (money paid), resolved at run
        /// time.
        /// </summary>
        public async Task<Object> PurchaseDiamonds(dynamic ObjDiamondData, InAppBillingPurchase PurchaseDetails, string ProductId, string TransactionId)
        {
            Object Result = "";
            try
            {
                // Details and PurchaseId both take the store's purchase Id, and TokenId and State
                // come from the billing result so the server can match the store record.
                SubmitInappPurchaseDetails objSubmitInappPurchaseDetails = new SubmitInappPurchaseDetails
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    Diamonds = Convert.ToDouble(ObjDiamondData.Value),
                    Reason = "Purchase Diamonds",
                    Details = "Purchase Diamonds ID " + PurchaseDetails.Id,
                    CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds,
                    TransactionAmount = ObjDiamondData.Amount,
                    TransId = TransactionId,
                    ProductId = ProductId,
                    PurchaseId = PurchaseDetails.Id,
                    Status = "",
                    TokenId = PurchaseDetails.PurchaseToken,
                    State = PurchaseDetails.State.ToString(),
                    Device = (Device.RuntimePlatform).ToString(),
                    IP = ModCommon.MyIPAddress
                };
                string ServerData = await WebServiceCall.CreateGameTable("PurchaseDiamondsDetails", objSubmitInappPurchaseDetails);
                Result = JsonConvert.DeserializeObject(ServerData.ToString());
                // No balance check or popup here; on a reply of "1" only a credit refresh is
                // requested, and showing the outcome is left to the caller.
                if (Result != null && Result.ToString() == "1")
                {
                    App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-PurchaseDiamonds " + ex.Message.ToString());
            }
            return Result;
        }
        /// <summary>
        /// Buys the VIP card in SelectedVIP for the validity in Pur_Validity, sending the selected
        /// tier's privileges taken from ObjPrivilegeList.
        /// </summary>
        public async Task<Object> PurchaseVIPCard()
        {
            Object Result = "";
            try
            {
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                if (PurchaseChipValidations())
                {
                    int count = 0;
                    // The index follows the tier order used for ImageCard1..3 in GetPrivilegeList;
                    // any other SelectedVIP value keeps index 0, the silver tier.
                    if (SelectedVIP == "SilverCard")
                    {
                        count = 0;
                    }
                    else if (SelectedVIP == "GoldCard")
                    {
                        count = 1;
                    }
                    else if (SelectedVIP == "PlatinumCard")
                    {
                        count = 2;
                    }
                    // If GetPrivilegeList has not filled ObjPrivilegeList, reading
                    // VIPPrivilegeList throws here, the catch traces it and the method returns "".
                    PurchaseVIPCard ObjPurchaseVIPCard = new PurchaseVIPCard
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        UserId = App.objMainUserViewModel.UserId,
                        VIPCard_Type = SelectedVIP,
                        Validity = Pur_Validity,
                        RabbitHunting = ObjPrivilegeList.VIPPrivilegeList[count].RabbitHunting,
                        ExculsiveLogo = ObjPrivilegeList.VIPPrivilegeList[count].ExculsiveLogo,
                        MoreLoginReward = ObjPrivilegeList.VIPPrivilegeList[count].MoreLoginReward,
                        ReportDetail = ObjPrivilegeList.VIPPrivilegeList[count].ReportDetail,
                        RivalDataDisplay = ObjPrivilegeList.VIPPrivilegeList[count].RivalDataDisplay,
                        ExclusiveEmoji = ObjPrivilegeList.VIPPrivilegeList[count].ExclusiveEmoji,
                        ClubCreationLimit = ObjPrivilegeList.VIPPrivilegeList[count].ClubCreationLimit,
                        FreeEmoji = ObjPrivilegeList.VIPPrivilegeList[count].FreeEmoji,
                        FreeTimeBank = ObjPrivilegeList.VIPPrivilegeList[count].FreeTimeBank,
                        Prize = ObjPrivilegeList.VIPPrivilegeList[count].Prize,
                        CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds

                    };
                    string ServerData = await WebServiceCall.CreateGameTable("SubmitVIPPrivilege", ObjPurchaseVIPCard);
                    Result = JsonConvert.DeserializeObject(ServerData.ToString());

                    if (Result != null && Result.ToString() == "1")
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                        CustomToast.ShortMessage("Transaction successfull!!");
                        // On success the player's VIP title is set locally to the card name just
                        // bought.
                        App.objMainUserViewModel.VIPTitle = SelectedVIP;
                        ClosePopup.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-PurchaseVIPCard " + ex.Message.ToString());
            }
            return Result;
        }

        /// <summary>
        /// Sends a VIP card to another player, paid from the sender's diamonds; CardData is dynamic
        /// and must expose Amount, ChipImage and Validity_Value.
        /// </summary>
        public async Task<Object> SendVIPCardToPlayer(long ToUserId, dynamic CardData, string ToPlayerName)
        {
            Object Result = "";
            try
            {
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                // Overwrites Pur_Amount with the card's price so PurchaseChipValidations checks
                // this card, and it also raises a change notification for Pur_Amount.
                Pur_Amount = CardData.Amount.ToString();
                if (PurchaseChipValidations())
                {
                    SendVIPCardToPlayer ObjSendVIPCardToPlayer = new SendVIPCardToPlayer
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        FromUserId = App.objMainUserViewModel.UserId,
                        ToUserId = ToUserId,
                        VIPCard_Type = CardData.ChipImage,
                        Validity = CardData.Validity_Value,
                        Prize = Pur_Amount,
                        CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds
                    };
                    string ServerData = await WebServiceCall.CreateGameTable("SendVIPCardToPlayer", ObjSendVIPCardToPlayer);
                    Result = JsonConvert.DeserializeObject(ServerData.ToString());

                    if (Result != null && Result.ToString() == "1")
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                        // Tells the socket server to refresh data, with tab-separated fields:
                        // "REFRESHDATA", "HOMEVIP", the sender's email, the recipient's name and
                        // text built as ChipImage-ClubName(ClubID), ending with a newline.
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("REFRESHDATA\t{0}\t{1}\t{2}\t{3}\n", "HOMEVIP", App.objMainUserViewModel.UserEmail, ToPlayerName, CardData.ChipImage + "-" + Garmerel.UtilityClasses.ClubCommon.ClubName + "(" + Garmerel.UtilityClasses.ClubCommon.CurrentClubID.ToString() + ")"));
                        CustomToast.ShortMessage("Transaction successfull!!");
                        ClosePopup.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-PurchaseVIPCard " + ex.Message.ToString());
            }
            return Result;
        }

        /// <summary>
        /// Callback the view supplies to close the purchase popup; the purchase and validation
        /// methods invoke it without a null check, so a missing callback throws and the calling
        /// method's catch traces it.
        /// </summary>
        public Action ClosePopup;

        private bool _IsBackVisible;
        /// <summary>
        /// The setter writes the field directly and raises no change notification, so a later
        /// change is not pushed to bindings.
        /// </summary>
        public bool IsBackVisible
        {
            get { return _IsBackVisible; }
            set { _IsBackVisible = value; }
        }

        /// <summary>
        /// Backing field for RowHeight1, set in the constructor to 140 on phones and 0.1 elsewhere.
        /// </summary>
        public double _RowHeight1;
        public double RowHeight1
        {
            get { return _RowHeight1; }
            set { SetProperty(ref _RowHeight1, value, "RowHeight1"); }
        }
    }
}
