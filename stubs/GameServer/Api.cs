// Stand-in for the game server (a game's server is not rebuilt): the HTTP API. The client POSTs the JSON of a
// request model to /{FunctionName} and reads the reply body as JSON. Each handler takes the request as a JObject
// and answers from the Store. This file: login, register, profile and shop;
// Api.Club.cs: clubs and unions; Api.Tourney.cs: tables and tournaments; Api.Popups.cs: the table popups' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class Api
    {
        public readonly Dictionary<string, Func<JObject, JToken>> Handlers = new Dictionary<string, Func<JObject, JToken>>();
        readonly Store store;
        public string BaseUrl = "http://127.0.0.1:4500/";
        static readonly JToken One = "1", Zero = "0", Exists = "Exists";
        const double SendOutCommPer = 5;

        public Api(Store store)
        {
            this.store = store;
            AddHome();
            AddCore();
            AddClub();
            AddTourney();
            AddTournaments();
            AddPopups();
            AddCareer();
            AddProfile();
            AddClubs();
        }

        /// <summary>Answers one call; null when the function name is unknown.</summary>
        public JToken Call(string name, JObject request)
        {
            if (!Handlers.TryGetValue(name, out var handler)) return null;
            lock (store.Lock) return handler(request) ?? JValue.CreateNull();
        }

        // Field readers that ignore the case of the name (the models write SkinId and SkinID).
        static JToken F(JObject o, string name) => o.GetValue(name, StringComparison.OrdinalIgnoreCase);
        static string S(JObject o, string name) => F(o, name)?.Type == JTokenType.Null ? null : F(o, name)?.ToString();
        static long L(JObject o, string name) => long.TryParse(S(o, name), out var v) ? v : 0;
        static double D(JObject o, string name) => double.TryParse(S(o, name), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;
        static bool B(JObject o, string name) => bool.TryParse(S(o, name), out var v) && v;
        static JToken J(object o) => JToken.FromObject(o);
        static JArray Rows<T>(IEnumerable<T> items, Func<T, object> row) => new JArray(items.Select(i => J(row(i))));
        string ImageUrl(string key) => store.Images.ContainsKey(key) ? BaseUrl + "Image/" + key : "";

        string SaveImage(string key, JObject o)
        {
            var data = S(o, "ImageData") ?? S(o, "ImageSource");
            if (string.IsNullOrEmpty(data)) return ImageUrl(key);
            try { store.Images[key] = Convert.FromBase64String(data); } catch (FormatException) { return ImageUrl(key); }
            return ImageUrl(key);
        }

        void AddCore()
        {
            var h = Handlers;
            h["GetCommonSettings"] = o => J(new { ClubSendOutCommPer = SendOutCommPer, DiamondCreateClub = 10, DiamondChangeClubName = 5, ClubChipsPerDiamond = 100, ClubAddChipsMaxPlayerLimit = 50, ClubDefaultMemberCount = 50, AndroidVersion = double.Parse(store.AppVersion, System.Globalization.CultureInfo.InvariantCulture), IOSVersion = double.Parse(store.AppVersion, System.Globalization.CultureInfo.InvariantCulture) });
            h["GetAppVersion"] = o => J(new { AndroidVersion = store.AppVersion, IOSVersion = store.AppVersion, IsAndroidInReview = false, IsIOSInReview = false });

            // Register, forgotten password (LoginViewModel).
            h["RegisterUser"] = o =>
            {
                string name = S(o, "UserName") ?? S(o, "NickName"), email = S(o, "Email") ?? S(o, "EmailId");
                if (string.IsNullOrWhiteSpace(name) || string.IsNullOrEmpty(S(o, "Password"))) return Zero;
                if (store.FindUser(name) != null || store.FindUser(email) != null) return Exists;
                // A registration that carries a mailed code must carry the right one.
                if (S(o, "VerficationCode") != null && store.CheckCode(email, S(o, "VerficationCode"), true)["MainActive"].ToString() != "Y") return Zero;
                store.AddUser(name.Trim(), S(o, "Password"), email);
                return One;
            };
            h["SendVerificationCode"] = o =>
            {
                string email = S(o, "Email") ?? S(o, "EmailId");
                var user = store.FindUser(email) ?? store.FindUser(S(o, "UserName")) ?? store.User(L(o, "UserId"));
                bool forgot = (S(o, "Type") ?? "").IndexOf("FORG", StringComparison.OrdinalIgnoreCase) >= 0;
                if (forgot && user == null) return Zero;
                if ((S(o, "Type") ?? "").IndexOf("REG", StringComparison.OrdinalIgnoreCase) >= 0 && user != null) return Exists;
                if (string.IsNullOrEmpty(email)) email = user?.Email;
                if (string.IsNullOrEmpty(email)) return Zero;
                store.SendCode(email, email);
                return One;
            };
            h["CheckVerificationCodeValid"] = o =>
            {
                string email = S(o, "EmailId") ?? S(o, "Email");
                var r = store.CheckCode(email, S(o, "VerficationCode"), false);
                var user = store.FindUser(email);
                r["UserId"] = user?.Id ?? 0;
                r["Email"] = email;
                return r;
            };
            h["ChangeForgetPassword"] = o =>
            {
                var user = store.User(L(o, "UserId")) ?? store.FindUser(S(o, "EmailId"));
                if (user == null || string.IsNullOrEmpty(S(o, "Password"))) return Zero;
                user.Password = S(o, "Password");
                return One;
            };
            JToken Social(JObject o, string idField)
            {
                string email = S(o, "UserEmailId"), id = S(o, idField);
                var user = store.FindUser(email) ?? store.Users.FirstOrDefault(u => id != null && u.UserName == idField + id);
                if (user == null)
                {
                    if (string.IsNullOrEmpty(email) && string.IsNullOrEmpty(id)) return "N";
                    // The app sends UserName empty: the nickname is the first of the names and the e-mail it sends.
                    string nick = new[] { S(o, "UserName"), S(o, "UserFirstName"), S(o, "UserLastName"), email }.FirstOrDefault(n => !string.IsNullOrWhiteSpace(n))?.Trim() ?? idField + id;
                    if (store.FindUser(nick) != null) nick += id;
                    user = store.AddUser(idField + id, string.IsNullOrEmpty(S(o, "UserPassword")) ? Guid.NewGuid().ToString("N").Substring(0, 8) : S(o, "UserPassword"), email);
                    user.NickName = nick;
                }
                return user.UserName + "|" + user.Password;
            }
            h["SaveGmailUserDetails"] = o => Social(o, "GMId");
            h["SaveFBUserDetails"] = o => Social(o, "FBId");

            // Profile.
            h["GetProfileImage"] = h["GetProfileImage2"] = o => J(new { ImageSource = ImageUrl("user" + L(o, "UserId")) });
            h["UploadProfileImage"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null) return Zero;
                return user.ProfileImage = SaveImage("user" + user.Id, o);
            };
            h["ChangeUserPassword"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null || string.IsNullOrEmpty(S(o, "Password"))) return Zero;
                user.Password = S(o, "Password");
                return One;
            };
            h["ShowCountCost"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                int cost = NickCost(user);
                return J(new { Count = user?.NickChanges ?? 0, Cost = cost, CostMessage = cost == 0 ? "The first change is free" : $"A change costs {cost} diamonds", AvailableDiamonds = (int)(user?.Diamonds ?? 0) });
            };
            h["UpdateNickname"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                string name = S(o, "NewName")?.Trim();
                if (user == null || string.IsNullOrEmpty(name)) return Zero;
                var other = store.FindUser(name);
                if (other != null && other != user) return Exists;
                int cost = NickCost(user);
                if (user.Diamonds < cost) return Zero;
                user.Diamonds -= cost;
                user.NickChanges++;
                user.NickName = name;
                return One;
            };
            h["ShowSkinPromosText"] = o => J(new { PromosText = store.PromosText });
            h["CheckMailExists"] = o => store.Users.Any(u => u.Email != "" && string.Equals(u.Email, S(o, "Email"), StringComparison.OrdinalIgnoreCase)) ? Exists : "NotExists";
            h["BindMailBox"] = o =>
            {
                if (store.User(L(o, "UserId")) == null || string.IsNullOrEmpty(S(o, "Email"))) return Zero;
                store.SendCode("user" + L(o, "UserId"), S(o, "Email"));
                return One;
            };
            h["CheckValidCode"] = o => store.CheckCode("user" + L(o, "UserId"), S(o, "VerficationCode"), false);
            h["UpdateMailBoxToUser"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null || store.CheckCode("user" + user.Id, S(o, "ValidCode"), true)["MainActive"].ToString() != "Y") return Zero;
                user.Email = S(o, "Email");
                return One;
            };
            h["UnBindUserMail"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null) return Zero;
                user.Email = "";
                return One;
            };

            // Shop.
            h["GetShopTabData"] = o => J(new
            {
                // The items tab (and DimondTips' VIP tab) sell the VIP cards too: rows of ShopType CARD.
                ItemList = new[] { ShopRow("Emoji", "10", 5, 0, "FEATUREDITEM"), ShopRow("TimeBank", "10", 5, 0, "FEATUREDITEM"), VipRow("SilverCard", 100), VipRow("GoldCard", 300), VipRow("PlatinumCard", 500) },
                DiamondList = new[] { ShopRow("Diamond1", "100", 0.99, 0, "DIAMOND", "diamond_100"), ShopRow("Diamond2", "500", 4.99, 0, "DIAMOND", "diamond_500") },
                ChipList = new[] { ShopRow("Chip1", "10000", 10, 10000, "ITEM"), ShopRow("Chip2", "50000", 45, 50000, "ITEM") },
                VIPList = new[] { VipRow("SilverCard", 100), VipRow("GoldCard", 300), VipRow("PlatinumCard", 500) }
            });
            h["SendVIPCardList"] = o => J(new { ItemList = new object[0], DiamondList = new object[0], VIPList = new[] { VipRow("SilverCard", 100), VipRow("GoldCard", 300), VipRow("PlatinumCard", 500) } });
            h["GetVIPPrivilegeList"] = o => J(new
            {
                VIPPrivilegeList = new[] { Privilege(false, "1", 100), Privilege(true, "2", 300), Privilege(true, "3", 500) }
            });
            h["PurchaseItem"] = o =>
            {
                var user = store.User(L(o, "ToID"));
                double price = D(o, "TotalDiamonds");
                if (user == null || user.Diamonds < price) return Zero;
                user.Diamonds -= price;
                // A chip pack carries its chips in CreditAmount; a featured item (emoji, time bank) counts by Quantity.
                if (S(o, "OperationType") != "FEATUREDITEM") user.Chips += D(o, "CreditAmount");
                else
                {
                    string item = S(o, "ShopType") ?? S(o, "OperationType") ?? "ITEM";
                    user.Items[item] = (user.Items.TryGetValue(item, out var n) ? n : 0) + (int.TryParse(S(o, "Quantity"), out var q) ? q : 1);
                }
                return One;
            };
            h["GetInAppPurchaseTransId"] = o =>
            {
                string id = "T" + store.NextId() + DateTime.UtcNow.Ticks % 100000;
                store.TransIds.Add(id);
                return id;
            };
            h["PurchaseDiamondsDetails"] = o =>
            {
                // Credits only a purchase the store reports as bought, under a transaction id issued here, once.
                var user = store.User(L(o, "UserId"));
                if (user == null || S(o, "State") != "Purchased" || !store.TransIds.Remove(S(o, "TransId") ?? "")) return Zero;
                user.Diamonds += D(o, "Diamonds");
                return One;
            };
            h["SubmitVIPPrivilege"] = o =>
            {
                var user = store.User(L(o, "UserId"));
                if (user == null || user.Diamonds < D(o, "Prize")) return Zero;
                user.Diamonds -= D(o, "Prize");
                user.VIPTitle = S(o, "VIPCard_Type") ?? "";
                return One;
            };
            h["SendVIPCardToPlayer"] = o =>
            {
                User from = store.User(L(o, "FromUserId")), to = store.User(L(o, "ToUserId"));
                if (from == null || to == null || from.Diamonds < D(o, "Prize")) return Zero;
                from.Diamonds -= D(o, "Prize");
                to.VIPTitle = S(o, "VIPCard_Type") ?? "";
                return One;
            };
        }

        static int NickCost(User user) => user == null || user.NickChanges == 0 ? 0 : 50;

        static object ShopRow(string image, string value, double amount, long chips, string type, string pid = "") => new
        {
            ChipImage = image, Value = value, Amount = amount, Chip_Value = chips, Validity = "", Validity_Value = "", ShowValidity = false,
            ShopType = type, PidPlayStore = pid, PidAppStore = pid, ShowValue = value
        };

        static object VipRow(string card, double diamonds) => new
        {
            ChipImage = card, Value = card, Amount = diamonds, Chip_Value = 0, Validity = "30 Days", Validity_Value = "30", ShowValidity = true, ShopType = "CARD", ShowValue = card
        };

        static object Privilege(bool more, string clubs, double prize) => new
        {
            RabbitHunting = more, ExculsiveLogo = more, MoreLoginReward = more, ReportDetail = true, RivalDataDisplay = more,
            ExclusiveEmoji = more ? "Yes" : "No", ClubCreationLimit = clubs, FreeEmoji = clubs, FreeTimeBank = clubs, Prize = prize
        };
    }
}
