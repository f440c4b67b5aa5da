/*
 * Shows a popup that asks the player whether to leave the game table. The exit button raises
 * PopupCommand with the single string "EXITTABLE", then PopupClose, and then removes the popup
 * from the popup stack. The cancel and close handlers raise only PopupClose before removing it.
 * Each handler logs any exception instead of throwing it.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
using System.Diagnostics;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Garmerel.Views.ActionButton;
namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableExitPopup : PopupPage
    {
        public event PopupCloseDelegate PopupClose;
        public event PopupCommandDelegate PopupCommand;
        public TableExitPopup()
        {
            InitializeComponent();
        }
        void OnBtnExit(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The command is raised before PopupClose. With no subscribers, the
                // null-conditional calls skip the events, but the popup still closes.
                PopupCommand?.Invoke(new string[] { "EXITTABLE" });
                PopupClose?.Invoke();                
                // The returned task is not awaited, so the catch only sees exceptions thrown
                // before the first await.
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup OnBtnExit " + ex.Message.ToString() + ex.StackTrace);
            }
        }
        void OnBtnCancel(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup OnBtnCancel " + ex.Message.ToString() + ex.StackTrace);
            }
        }       
        /// <summary>
        /// This uses the plain EventArgs signature, unlike the touch handlers, but does the same as
        /// cancel.
        /// </summary>
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupClose?.Invoke();
                PopupNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup OnBtnClosePopup " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
