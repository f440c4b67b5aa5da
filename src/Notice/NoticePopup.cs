/*
 * Popup that shows a notice's web page: a WebView loading the item's NoticeURL, placed in
 * ProfileLayout's titled box with a Close button.
 */
using Garmerel.Models;
using Garmerel.Views.ActionButton;
using Garmerel.Views.Profile;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Garmerel.Views.Notice
{
    /// <summary>A notice opened from its banner: the page at its NoticeURL.</summary>
    public class NoticePopup : PopupPage
    {
        readonly WebView NoticeWebView;
        readonly SubmitImage ImgClose = ProfileLayout.Close();

        public NoticePopup(NoticeMemberListDetails item)
        {
            // The height is fixed at 400 whatever the page's length.
            NoticeWebView = new WebView { Source = item.NoticeURL, HeightRequest = 400 };
            Content = ProfileLayout.Box("Notice", new View[] { NoticeWebView }, ImgClose);
        }
    }
}
