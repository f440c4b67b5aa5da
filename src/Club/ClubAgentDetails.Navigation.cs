/*
 * Handles navigation for the club agent details popup. Touches open send-out or claim-back popups
 * that share this page's view model, and the close button pops this popup. The back button shows
 * an exit prompt, and leaving the page drops its refresh subscription and releases its content.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TouchEffect;

using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;

namespace Garmerel.Views.Club
{
    public partial class ClubAgentDetails : Rg.Plugins.Popup.Pages.PopupPage
    {

		async void OnSendOutClick(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
		{	
			// No caller awaits this async void handler, so push failures are caught and logged
			// here.
			try
			{
				await PopupNavigation.PushAsync(new ClubAgent_SendOut(vm), true);
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Club-OnSendOutClick " + ex.Message.ToString());
			}			
        }

        async void OnClaimBackClick(TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
			try
			{
				await PopupNavigation.PushAsync(new ClubAgent_ClaimBack(vm), true);
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Club-OnClaimBackClick " + ex.Message.ToString());
			}			
        }

        void OnBtnClosePopup(object sender, System.EventArgs args)
        {
			// The pop is not awaited, so any failure from it goes unobserved.
			PopupNavigation.PopAsync(true);		
		}

		protected override bool OnBackButtonPressed()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				await PopupNavigation.PushAsync(new CloseApplicationPopup(), true);
			});

			// Returning true suppresses the default back navigation, leaving only the exit prompt.
			return true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MessagingCenter.Unsubscribe<App>((App)(Application.Current), "RefreshHistory"); // Don't forget to unsubscribe too! can't have this firing when I don't want it happening.

			Content = null;
		}
	}
}
