/*
 * Popup page that lists the player's own emoji sprites and loads profile data through one view
 * model. Each time it appears, it refills the emoji list from AnimationCLS, scrolls to the top,
 * binds profile data and starts an asynchronous profile fetch. Tapping an emoji sends an "EMOJI"
 * command to PopupCommand subscribers, then raises PopupClose and pops the page. The close button
 * does the same without the command. Handler errors are logged, not rethrown.
 */
using Garmerel.Models;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.GameTables;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowOwnProfileData : PopupPage
    {
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        public dynamic objEmoji, PlayerName, PlayerID, EmojiLeft, TimeBankLeft;

        /// <summary>
        /// This instance is set as BindingContext in the constructor, so the XAML bindings and
        /// GetProfileData share it.
        /// </summary>
        GameTablePopupViewModel vm = new GameTablePopupViewModel();
        Models.GetProfileData ObjProfileData;

        public ShowOwnProfileData()
        {
            try
            {
                BindingContext = vm;
                InitializeComponent();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup ShowOwnEmojiPopup " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        /// <summary>
        /// OnAppearing does not wait for this call, so ObjProfileData is filled only once the view
        /// model call completes.
        /// </summary>
        public async void GetProfileData()
        {
            ObjProfileData = await vm.GetProfileTabData();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // ToList copies the sprites present when the popup appears.
                OwnEmojiItemList.FlowItemsSource = AnimationCLS.objOwnEmojiSpriteBtn.ToList();
                OwnEmojiItemList.FlowScrollTo(0, ScrollToPosition.Start);
                GetUserProfile();
                GetProfileData();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnAppearing " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        public async void GetUserProfile()
        {
            BindProfileData();
        }


        void Handle_EmojiItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Key is resolved at run time only when a PopupCommand subscriber exists. An item
                // without it throws; the error is logged and the popup stays open.
                dynamic EmojiDecodeType2 = e.Item;
                if (PopupCommand != null)
                {
                    // The command holds the "EMOJI" tag, then objEmoji as text, then the tapped
                    // item's key.
                    string[] command = { "EMOJI", Convert.ToString(objEmoji), Convert.ToString(EmojiDecodeType2.Key) };
                    PopupCommand(command);
                }
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup Handle_EmojiItemTapped " + ex.Message.ToString() + ex.StackTrace);
            }
        }


        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnBtnClosePopup " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // PopupClose is also raised in the tap and close handlers, so a subscriber can see it
            // more than once for one close.
            PopupClose?.Invoke();
        }

    }


}
