/*
 * Emails an export of club data. OnExportClubData first checks that the player's diamonds cover
 * TotalDiamonds, then turns the From and To dates into a month-first range and posts
 * ExportClubData. The club id and name come from shared ClubCommon state, not from this class. A
 * reply of "1" triggers a credit refresh, a toast and ClosePopup, which the owner must assign
 * first.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Garmerel.ViewModels.Club
{
    class ClubDataViewModel : ChangePropertyClass
    {
        public Action ClosePopup;

        #region Properties
        public string _ExportMailId;
        public string _TotalDiamonds;
        public string cD_FromDate;
        public string cD_ToDate;

        public bool IsTradeList { get; set; }
        public bool IsDiamondHistory { get; set; }
        public string ExportMailId
        {
            get => _ExportMailId;
            set => SetProperty(ref _ExportMailId, value);
        }
        public string TotalDiamonds
        {
            get => _TotalDiamonds;
            set => SetProperty(ref _TotalDiamonds, value);
        }
        public string CD_FromDate
        {
            get => cD_FromDate;
            set => SetProperty(ref cD_FromDate, value);
        }

        public string CD_ToDate
        {
            get => cD_ToDate;
            set => SetProperty(ref cD_ToDate, value);
        }

        #endregion

        public ClubDataViewModel()
        {
        }

        public async Task OnExportClubData()
        {
            try
            {
                // CREDITINFO is sent before validation and again after a successful export.
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                if (ExportDataValidations())
                {
                    // DateTime.Parse uses the device culture. A null or unparsable date throws,
                    // which the catch logs, and no email is requested.
                    DateTime startdate = DateTime.Parse(CD_FromDate);
                    // Formatting with the invariant culture makes the server always receive
                    // MM/dd/yyyy, whatever the device locale, and it drops any time part.
                    string StartDate = startdate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    DateTime endate = DateTime.Parse(CD_ToDate);
                    // Moving the end forward one day sends the day after the chosen To date as the
                    // end. If From and To are the same day, the range spans that one day up to the
                    // next midnight.
                    endate = endate.AddDays(1);
                    string EndDate = endate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    ExportClubDataFilter objExcelFilter = new ExportClubDataFilter
                    {
                        SkinId = App.objMainUserViewModel.SkinID,
                        ClubId = ClubCommon.CurrentClubID,
                        UserId = App.objMainUserViewModel.UserId,
                        EmailId = ExportMailId,
                        IsTradeList = IsTradeList,
                        IsDiamondList = IsDiamondHistory,
                        TotalPrize = TotalDiamonds,
                        StartDate = StartDate,
                        EndDate = EndDate,
                        UserName = App.objMainUserViewModel.UserEmail,
                        CurrentDiamonds = App.objMainUserViewModel.PlayerDiamonds,
                        ClubName = ClubCommon.ClubName
                    };
                    var response = await WebServiceCall.CreateGameTable("ExportClubData", objExcelFilter);
                    if (JsonConvert.DeserializeObject(response.ToString()).ToString() == "1")
                    {
                        App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CREDITINFO\n"));
                        CustomToast.ShortMessage("Email send successfully!!");
                        ClosePopup();
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubDataExport-OnExportClubData " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// A null TotalDiamonds converts to 0 and passes. An empty or non-numeric value throws
        /// FormatException, which is caught in OnExportClubData. A shortfall shows a toast and
        /// closes the popup before any request is made.
        /// </summary>
        public bool ExportDataValidations()
        {
            var Result = true;
            if (App.objMainUserViewModel.PlayerDiamonds < Convert.ToDouble(TotalDiamonds))
            {
                Result = false;
                CustomToast.LongMessage("Not enough diamonds,please purchase in the shop");
                ClosePopup();
            }
            return Result;
        }
    }
}
