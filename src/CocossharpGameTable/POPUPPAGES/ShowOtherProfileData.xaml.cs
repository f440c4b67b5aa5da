/*
 * Popup page that shows another player's profile and lets the local player send them an emoji. The
 * caller sets PlayerName, PlayerID and objEmoji before showing it. On appearing it fills the emoji
 * grid, copies name and id into the view model, shows any saved tag, then loads the image and
 * profile data. Tapping an emoji reports it through PopupCommand and closes the page. A tag popup
 * opened from here calls back into OnSaveColorCode to refresh the label.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.GameTables;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Career;
using DLToolkit.Forms.Controls;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowOtherProfileData : PopupPage
    {
        #region "Variables"
        /// <summary>
        /// Created once per page and set as BindingContext before InitializeComponent, so XAML
        /// bindings resolve against this instance.
        /// </summary>
        GameTablePopupViewModel vm = new GameTablePopupViewModel();
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        /// <summary>
        /// Set by the caller after construction. objEmoji is only passed back as the second element
        /// of the emoji command.
        /// </summary>
        public dynamic objEmoji, PlayerName, PlayerID;
        GetProfileData ObjProfileData;
        #endregion
        public ShowOtherProfileData()
        {
            try
            {
                BindingContext = vm;
                InitializeComponent();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowEmojiPopup ShowEmojiPopup " + ex.Message + ex.StackTrace);
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // Rebuilt on every appearance and scrolled back to the first emoji without
                // animation.
                EmojiItemList.FlowItemsSource = AnimationCLS.objEmojiSpriteBtn.ToList();
                EmojiItemList.FlowScrollTo(0, ScrollToPosition.Start, false);
                // GetUserProfile sets the player's id that the stats request carries.
                GetUserProfile();
                // GetUserProfile runs synchronously up to its first await, so name, id and tag are
                // already set when this starts. Exceptions thrown after an await in these async
                // void methods are not caught by this try.
                GetProfileData();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowOwnEmojiPopup OnAppearing " + ex.Message + ex.StackTrace);
            }
        }
        #region "Methods"
        public async void GetProfileData()
        {
            ObjProfileData = await vm.GetProfileTabData();

        }
        public async void GetUserProfile()
        {
            vm.lblUserName = PlayerName;
            vm.lblUserId = PlayerID;
            OnSaveColorCode(null);
            await vm.GetProfileImage(); 
        }
        private void Handle_EmojiItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                dynamic value = e.Item;
                var EmojiKeyValue = value;
                // Command layout is ["EMOJI", objEmoji as string, tapped item's Key as string].
                PopupCommand?.Invoke(new string[] { "EMOJI", Convert.ToString(objEmoji), Convert.ToString(EmojiKeyValue.Key) });
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowEmojiPopup Handle_EmojiItemTapped " + ex.Message + ex.StackTrace);
            }
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error  ShowEmojiPopup OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }
        public async void OnTagTap(object sender, EventArgs args)
        {
            try
            {
                // The popup gets the player id. Its PopupCommand argument is ignored, because
                // OnSaveColorCode re-reads the saved note.
                var popup = new PlayerColorNotePopup(vm.lblUserId);
                popup.PopupCommand += OnSaveColorCode;
                await PopupNavigation.PushAsync(popup);

            }
            catch (Exception)
            { 
            }


        }
        /// <summary>
        /// Shows the note kept on this player (saved with PlayerColorNotePopup), in its colour.
        /// </summary>
        public void OnSaveColorCode(object objCommandParameter)
        { 
            PlayerNoteDetails note;
            // If there is no note for this id, or its text is empty, the label keeps its current
            // text and colour.
            if (SettingsImplementation.ObjPlayerNote.TryGetValue(vm.lblUserId, out note) && !string.IsNullOrEmpty(note.PlayerTagText))
            {
                lblTag.Text = note.PlayerTagText;
                // A null colour code falls back to white.
                lblTag.TextColor = Color.FromHex(note.PlayerColorCode ?? "#FFFFFF");
            }
        }
        public async void OpenTips(object sender, EventArgs args)
        {   
            await PopupNavigation.PushAsync(new DimondTips("APP")); 
        }
        #endregion
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Raised on every disappearance, including the close button.
            PopupClose?.Invoke();
        }
    }
}
