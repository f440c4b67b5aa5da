/*
 * Lists the items of AnimationCLS.objOwnEmojiSpriteBtn in a popup and reports the player's choice.
 * Tapping an item raises PopupCommand with "EMOJI", objEmoji and the item's Key, then PopupClose,
 * then pops the page. The close button raises only PopupClose before popping. Each handler logs
 * exceptions instead of rethrowing them.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class ShowOwnEmojiPopup : PopupPage
    {
        /// <summary>
        /// Set by the caller and passed through unchanged as the command's second element.
        /// Convert.ToString turns null into an empty string.
        /// </summary>
        public object objEmoji;

        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;

        public ShowOwnEmojiPopup()
        {
            try
            {
                InitializeComponent();

                // ToList copies the items once, so later changes to the source are not shown.
                OwnEmojiItemList.FlowItemsSource = AnimationCLS.objOwnEmojiSpriteBtn.ToList();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup ShowOwnEmojiPopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                OwnEmojiItemList.FlowScrollTo(0, ScrollToPosition.Start, false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnAppearing " + ex.Message + ex.StackTrace);
            }
        }

        void Handle_EmojiItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                dynamic objSelected = e.Item;

                // Key is resolved at runtime; an item without one throws here, skipping the close
                // event and pop.
                PopupCommand?.Invoke(new string[] { "EMOJI", Convert.ToString(objEmoji), Convert.ToString(objSelected.Key) });

                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup Handle_EmojiItemTapped " + ex.Message + ex.StackTrace);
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
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }

    }
}
