/*
 * Runs a popup where the user picks one of six note colours and types a tag text for another
 * player. The constructor fills a shared view model with the swatch colours and any note already
 * stored for that player, then binds it. Each swatch tap goes through SetColors, which shows one
 * tick mark and records the chosen colour on the view model. Confirming awaits the view model's
 * submit, raises PopupCommand with the colour and closes the popup, while the other two handlers
 * close it without either step.
 */
using System;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.GameTables;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerColorNotePopup
    {
        /// <summary>
        /// One view model is created with the page and shared by the constructor, SetColors and
        /// OnConfirmTime, so all of them read and write the same NoteColorCode.
        /// </summary>
        GameTablePopupViewModel vm = new GameTablePopupViewModel();
        public PlayerColorNotePopup(object TempObj)
        {
            // These six values must match the codes SetColors assigns, e.g. FNoteColor and the
            // FirstColor branch are both "#FCE760".
            vm.FNoteColor = "#FCE760";
            vm.SNoteColor = "#F8AA25";
            vm.TNoteColor = "#F4322E";
            vm.FourNoteColor = "#F532BC";
            vm.FifthNoteColor = "#5E5CFF";
            vm.SixNoteColor = "#41C4D5";
            // The note saved on this player before, if any, is shown again.
            PlayerNoteDetails note;
            // When the dictionary has no entry for this id, note stays null, so the tag text
            // becomes "" and NoteColorCode becomes null.
            SettingsImplementation.ObjPlayerNote.TryGetValue(Convert.ToInt64(TempObj), out note);
            vm.TagText = note?.PlayerTagText ?? "";
            vm.NoteColorCode = note?.PlayerColorCode;
            // The id is stored as the original object, not the converted long used for the lookup.
            vm.OtherUserId = TempObj;                   
            // The binding context is set before InitializeComponent, so the XAML bindings find
            // these values already in place when they are created.
            BindingContext = vm;
            InitializeComponent();
        }
       
        #region  "Methods"
        void FirstTap(System.Object sender, System.EventArgs args)
        {
            SetColors("FirstColor");
        }

        void SecondTap(System.Object sender, System.EventArgs args)
        {
            SetColors("SecondColor");
        }

        void ThirdTap(System.Object sender, System.EventArgs args)
        {
            SetColors("ThirdColor");
        }

        void FourthTap(System.Object sender, System.EventArgs args)
        {
            SetColors("FourthColor");
        }

        void FifthTap(System.Object sender, System.EventArgs args)
        {
            SetColors("FifthColor");
        }

        void SixthTap(System.Object sender, System.EventArgs args)
        {
            SetColors("SixthColor");
        }

        /// <summary>
        /// Each branch makes one tick opaque, hides the other five and stores the matching colour
        /// code. A name that matches no branch changes nothing.
        /// </summary>
        void SetColors(string StrName)
        {
            try
            {
                if(StrName == "FirstColor")
                {
                    Tick1.Opacity = 1;
                    Tick2.Opacity = 0;
                    Tick3.Opacity = 0;
                    Tick4.Opacity = 0;
                    Tick5.Opacity = 0;
                    Tick6.Opacity = 0;
                    vm.NoteColorCode = "#FCE760";
                }else if(StrName == "SecondColor")
                {
                    Tick2.Opacity = 1;
                    Tick1.Opacity = 0;
                    Tick3.Opacity = 0;
                    Tick4.Opacity = 0;
                    Tick5.Opacity = 0;
                    Tick6.Opacity = 0;
                    vm.NoteColorCode = "#F8AA25";
                }else if (StrName == "ThirdColor")
                {
                    Tick3.Opacity = 1;
                    Tick1.Opacity = 0;
                    Tick2.Opacity = 0;
                    Tick4.Opacity = 0;
                    Tick5.Opacity = 0;
                    Tick6.Opacity = 0;
                    vm.NoteColorCode = "#F4322E";
                }
                else if (StrName == "FourthColor")
                {
                    Tick4.Opacity = 1;
                    Tick1.Opacity = 0;
                    Tick2.Opacity = 0;
                    Tick3.Opacity = 0;
                    Tick5.Opacity = 0;
                    Tick6.Opacity = 0;
                    vm.NoteColorCode = "#F532BC";
                }
                else if (StrName == "FifthColor")
                {
                    Tick5.Opacity = 1;
                    Tick1.Opacity = 0;
                    Tick2.Opacity = 0;
                    Tick3.Opacity = 0;
                    Tick4.Opacity = 0;
                    Tick6.Opacity = 0;
                    vm.NoteColorCode = "#5E5CFF";
                }
                else if (StrName == "SixthColor")
                {
                    Tick6.Opacity = 1;
                    Tick1.Opacity = 0;
                    Tick2.Opacity = 0;
                    Tick3.Opacity = 0;
                    Tick4.Opacity = 0;
                    Tick5.Opacity = 0;
                    vm.NoteColorCode = "#41C4D5";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable-SetColors " + ex.Message.ToString());
            }
        }
        #endregion

        private void ClubNotice_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // For example, pasting 120 characters makes Remove(100) keep characters 0 to 99.
                // Setting Text raises this handler again with 100 characters, which passes the
                // check and stops there.
                if (e.NewTextValue != null && e.NewTextValue.Length > 100)
                {
                    ColorNote.Text = ColorNote.Text.Remove(100);
                }             
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error EditClub-ClubNotice_TextChanged " + ex.Message.ToString());
            }
        }
        #region "Custom Events"
        /// <summary>
        /// Handlers receive the colour code held on the view model when the user confirms.
        /// </summary>
        public event ColorCodeCommandDelegate PopupCommand;
        #endregion

        #region "EventHandler"
        /// <summary>
        /// Closes without calling SubmitColorNote or raising PopupCommand.
        /// </summary>
        void OnBtnClosePopup(System.Object sender, System.EventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Like OnBtnClosePopup, this closes without submitting or raising PopupCommand.
        /// </summary>
        void OnCancel(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Because this is async void, errors are only seen by the catch below. If SubmitColorNote
        /// throws, PopupCommand is not raised and the popup stays open.
        /// </summary>
        async void OnConfirmTime(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {            
            try
            {
                // vm.NoteColorCode is the saved note's colour until a swatch is tapped (SetColors).
                // The popup closes even when no handler is attached.
                await vm.SubmitColorNote();
                PopupCommand?.Invoke(vm.NoteColorCode);               
                // PopAsync is not awaited, so this handler ends before the close animation
                // finishes.
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnConfirmTime " + ex.Message.ToString());
            }
        }
        #endregion
    }
}
