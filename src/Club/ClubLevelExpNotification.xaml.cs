/*
 * Shows a popup telling the user when their club rating level expires, or that it has expired,
 * from an end-date string given to the constructor. Tapping the notification swaps this popup for
 * a ClubRating popup, and the close button just removes it.
 */
using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using Rg.Plugins.Popup.Pages;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubLevelExpNotification:Rg.Plugins.Popup.Pages.PopupPage
    {
        private string ObjEndDate = "";
        public ClubLevelExpNotification(string EndDate)
        {
           
            InitializeComponent();
            ObjEndDate = EndDate;
            // With an empty end date no text is set, so the label keeps its initial content.
            if (EndDate!="")
            {
                DateTime TempEndDate;
                // Parsed with the current culture, then shifted by ModCommon.TotalOffsetMinutes;
                // an offset of 330 turns 10:00 into 15:30.
                TempEndDate= System.DateTime.Parse(EndDate.ToString()).AddMinutes(ModCommon.TotalOffsetMinutes);
                // Day first, 12-hour clock with AM/PM.
                ObjEndDate = TempEndDate.ToString("dd/MM/yyyy hh:mm:ss tt");
                DateTime tempnow;
                tempnow = System.DateTime.Now;
                // Checked against local time; an end time equal to now counts as expired.
                if (TempEndDate> tempnow)
                {
                    NotificationContent.Text = "Your club rating level will expire on " + ObjEndDate + "\nPlease renew your club.";
                }
                else
                {
                    NotificationContent.Text = "Your club rating level is expired, Please renew your club.";
                }
                
            }
        }
        async void OnSeenNotification(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // This popup is removed first, so ClubRating replaces it rather than opening on
                // top of it.
                await Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
                ClubRating popup = new ClubRating();
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(popup, true);
            }

            catch (Exception)
            {

            }
        }

        void OnBtnClosePopup(System.Object sender, System.EventArgs args)
        {
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
        }
    }
}
