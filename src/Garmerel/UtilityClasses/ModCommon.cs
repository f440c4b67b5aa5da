using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CocosSharp;
using Garmerel.Models;
using Garmerel.WebCall;
using Newtonsoft.Json;

namespace Garmerel.UtilityClasses
{
    /// <summary>
    /// Shared helpers and settings: the server addresses, the club and diamond settings the server
    /// hands out, the device's IP and UTC offset, chip formatting and card images.
    /// </summary>
    public static class ModCommon
    {
        #region Server settings
        /// <summary>
        /// Lobby socket server.
        /// </summary>
        public static string IP_ADDRESS = "127.0.0.1";
        public static int PORT = 4510;

        /// <summary>
        /// Cash-table socket server, handed out by GetServerIPPort.
        /// </summary>
        public static string TABLE_IP_ADDRESS = "127.0.0.1";
        public static int TABLE_PORT = 4520;

        /// <summary>
        /// Base URL of the HTTP API, ending with "/".
        /// </summary>
        public static string ServerPath = "http://127.0.0.1:4500/";

        /// <summary>
        /// The table server for a game type as { ip, port }; every cash game type is played on the
        /// same table server.
        /// </summary>
        public static string[] GetServerIPPort(GameType gameType)
        {
            return new string[] { TABLE_IP_ADDRESS, TABLE_PORT.ToString() };
        }
        #endregion

        #region Settings from the server
        public static double ClubSendOutCommPer;
        public static double DiamondCreateClub;
        public static double DiamondChangeClubName;
        public static double ClubAddChipsMaxPlayerLimit;
        public static double ClubChipsPerDiamond;
        public static double ExportClubData;
        public static int ClubDefaultMemberCount;

        /// <summary>
        /// Clubs this player owns, and the clubs the VIP card still lets them create out of
        /// VIPTotalClub; filled where the club list is loaded.
        /// </summary>
        public static int MyClubCount;
        public static int VIPClubCount;
        public static int VIPTotalClub;

        public static string CurrentVersion;
        public static double AndroidVersion;
        public static double IOSVersion;

        public static string MyIPAddress = "";

        /// <summary>
        /// The device's offset from UTC in minutes, added to the server's UTC times.
        /// </summary>
        public static double TotalOffsetMinutes = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;

        /// <summary>
        /// Finds this device's IP address and loads the club, diamond and version settings
        /// (CommonSettings) from the server.
        /// </summary>
        public static async void SetDefaultValues()
        {
            try
            {
                IPAddress address = (await Dns.GetHostAddressesAsync(Dns.GetHostName())).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                MyIPAddress = (address ?? IPAddress.Loopback).ToString();

                CommonFilter tCommonFilter = new CommonFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                var strSettings = await WebServiceCall.GetDataFromAPI("GetCommonSettings", tCommonFilter);
                CommonSettings objSettings = JsonConvert.DeserializeObject<CommonSettings>(strSettings);
                if (objSettings != null)
                {
                    ClubSendOutCommPer = objSettings.ClubSendOutCommPer;
                    DiamondCreateClub = objSettings.DiamondCreateClub;
                    DiamondChangeClubName = objSettings.DiamondChangeClubName;
                    ClubAddChipsMaxPlayerLimit = objSettings.ClubAddChipsMaxPlayerLimit;
                    ClubChipsPerDiamond = objSettings.ClubChipsPerDiamond;
                    ExportClubData = objSettings.ExportClubData;
                    ClubDefaultMemberCount = objSettings.ClubDefaultMemberCount;
                    AndroidVersion = objSettings.AndroidVersion;
                    IOSVersion = objSettings.IOSVersion;
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error ModCommon-SetDefaultValues " + ex.Message);
            }
        }
        #endregion

        public static void TraceLog(string message)
        {
            try
            {
                System.Diagnostics.Debug.WriteLine(message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Short chip amount: 950 -> "950", 1500 -> "1.5K", 2000000 -> "2M", 3250000000 -> "3.25B",
        /// with at most two decimals.
        /// </summary>
        public static string ToKMB(double value)
        {
            double size = Math.Abs(value);
            if (size >= 1000000000)
            {
                return (value / 1000000000).ToString("0.##", CultureInfo.InvariantCulture) + "B";
            }
            if (size >= 1000000)
            {
                return (value / 1000000).ToString("0.##", CultureInfo.InvariantCulture) + "M";
            }
            if (size >= 1000)
            {
                return (value / 1000).ToString("0.##", CultureInfo.InvariantCulture) + "K";
            }
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Texture of card 0-51 from the deck chosen in the table settings (CARDDECK 2 is the
        /// second deck).
        /// </summary>
        public static CCTexture2D GetTexttureCard(int card)
        {
            if (SettingsImplementation.CARDDECK == 2)
            {
                return AnimationCLS.objCard2[card];
            }
            return AnimationCLS.objCard[card];
        }

        /// <summary>
        /// Image file of card 0-51 for the hand-history views.
        /// </summary>
        public static string GetCard(int card)
        {
            return "c_" + card + ".png";
        }
    }
}
