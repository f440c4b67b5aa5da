/*
 * Loads a list of notices through the view model and shows it in a list view, opening a popup when
 * a tapped notice has a link. The view model becomes the binding context before the XAML loads.
 * OnAppearing fetches only while no member list is held, so coming back to the page reuses the
 * earlier result.
 */
using System;
using System.Net.Http;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Notice;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Notice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoticePage : ContentPage
    {
        NoticePageViewModel objNoticeViewModal = new NoticePageViewModel();
        ShowNoticeList ObjShowNoticeList;

        public NoticePage()
        {
            this.BindingContext = objNoticeViewModal;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // A missing result or a null member list both cause a new fetch, so an empty load
                // is retried the next time the page appears.
                if (ObjShowNoticeList == null)
                {
                    BindDataToListView();
                }
                else
                {
                    if (ObjShowNoticeList.ObjNoticeMemberList == null)
                    {
                        BindDataToListView();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Async void: OnAppearing cannot await it, so the list is set when the reply comes.
        /// </summary>
        public async void BindDataToListView()
        {
            try
            {
                // If this call throws, ObjShowNoticeList keeps its earlier value and the error is
                // only logged.
                ObjShowNoticeList = await objNoticeViewModal.GetNotifyBannerData();
                BannerListView.ItemsSource = ObjShowNoticeList.ObjNoticeMemberList;
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-BindDataToListView " + e.Message.ToString());
            }
        }

        void Handle_ImageItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                OnItemTapped(e.Item);
            }
        }

        private void OnItemTapped(dynamic obj)
        {
            try
            {
                // The item is dynamic, so an item without a NoticeURL member throws here and the
                // catch below logs it.
                if (!string.IsNullOrEmpty((string)obj.NoticeURL))
                {
                    PopupNavigation.PushAsync(new Views.Notice.NoticePopup(obj));
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnItemTapped " + e.Message.ToString());
            }
        }
    }
}
