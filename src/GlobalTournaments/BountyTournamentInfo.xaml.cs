/*
 * A popup page whose two handlers, a button click and a touch completion, both dismiss it by
 * popping the topmost popup with animation.
 */
using System.Runtime.CompilerServices;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BountyTournamentInfo : PopupPage
	{
		public BountyTournamentInfo()
		{
			InitializeComponent();
		}

		void OnBtnClosePopup(object sender, System.EventArgs args)
		{
			Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
		}

		void OnBtnOK(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
		{
			// The pop is not awaited, so the handler returns before the closing animation
			// finishes.
			Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
		}

	}
}
