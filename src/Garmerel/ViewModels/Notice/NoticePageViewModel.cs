/*
 * Fetches the current skin's notice banners from the server and deserializes the JSON reply into a
 * ShowNoticeList.
 */
using System;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.WebCall;
using Newtonsoft.Json;

namespace Garmerel.ViewModels.Notice
{
    /// <summary>The NOTICE tab: the skin's notice banners.</summary>
    public class NoticePageViewModel
    {
        public async Task<ShowNoticeList> GetNotifyBannerData()
        {
            ShowNoticeList objShowNoticeList = null;
            try
            {
                // The filter carries only the skin ID from the app-wide user view model.
                NoticeTabFilter objNoticeTabFilter = new NoticeTabFilter()
                {
                    SkinId = App.objMainUserViewModel.SkinID
                };
                objShowNoticeList = JsonConvert.DeserializeObject<ShowNoticeList>(await WebServiceCall.GetDataFromAPI("GetNotifyBannerData", objNoticeTabFilter));
            }
            catch (Exception ex)
            {
                // Failures in the call or deserializing are logged and swallowed, so callers get
                // null rather than an exception.
                ModCommon.TraceLog("Error Notice-GetNotifyBannerData " + ex.Message.ToString());
            }
            return objShowNoticeList;
        }
    }
}
