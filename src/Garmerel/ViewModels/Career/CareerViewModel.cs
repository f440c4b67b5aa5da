using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Garmerel.ViewModels.Career
{
    /// <summary>
    /// The CAREER tab: the game type and date range the page picked, and the report the server sends for them.
    /// </summary>
    public class CareerViewModel : ChangePropertyClass
    {
        string _HeaderText = "NLH";
        public string HeaderText
        {
            get { return _HeaderText; }
            set { SetProperty(ref _HeaderText, value, "HeaderText"); }
        }

        /// <summary>"C" club games, "LG" lobby games, "T" global tournaments.</summary>
        public string FilterMainType { get; set; } = "C";
        /// <summary>NLH, PLO, SNG or MTT.</summary>
        public string FilterSubType { get; set; } = "NLH";
        /// <summary>The report's first and last day, MM/dd/yyyy; the graph covers the same days.</summary>
        public string RptStartDate { get; set; }
        public string RptEndDate { get; set; }
        /// <summary>The graph's points: "D" one a day, "L" one a week, "M" one a month.</summary>
        public string ReportType { get; set; } = "D";

        GetCareerData _CareerData;
        /// <summary>The last report, for the figures the page shows.</summary>
        public GetCareerData CareerData
        {
            get { return _CareerData; }
            set { SetProperty(ref _CareerData, value, "CareerData"); }
        }

        public async Task<GetCareerData> GetCareerTabData()
        {
            try
            {
                CareerDataFilter objFilter = new CareerDataFilter
                {
                    SkinId = App.objMainUserViewModel.SkinID,
                    UserId = App.objMainUserViewModel.UserId,
                    Nickname = App.objMainUserViewModel.Nickname,
                    MainType = FilterMainType,
                    SubType = FilterSubType,
                    StartDate = RptStartDate,
                    EndDate = RptEndDate,
                    ReportType = ReportType,
                    GraphStartDate = RptStartDate,
                    GraphEndDate = RptEndDate
                };
                CareerData = JsonConvert.DeserializeObject<GetCareerData>(await WebServiceCall.GetDataFromAPI("GetCareerTabData", objFilter));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Career-GetCareerTabData " + ex.Message.ToString());
            }
            return CareerData;
        }
    }
}
