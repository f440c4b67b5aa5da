/*
 * Shows a club popup bound to one ClubViewModel; when the view model raises RenameClubPopup, this
 * popup closes and an EditClub popup opens on the same view model. Back presses open a
 * close-application prompt, and leaving the page broadcasts OnHomePageShow.
 */
using Garmerel.ViewModels.Club;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewClub : Rg.Plugins.Popup.Pages.PopupPage
	{
		ClubViewModel vm = new ClubViewModel();
		public NewClub()
		{
			BindingContext = vm;
		  
			vm.RenameClubPopup += () => OnRenameClubPopup();
			SaveClubToDB();
			InitializeComponent();
		}
		public async void SaveClubToDB()
		{
		}
		void OnBtnClosePopup(object sender, EventArgs args)
		{
			PopupNavigation.PopAsync(true);
		}

		private async void OnRenameClubPopup()
		{
			EditClub page = new EditClub("EDIT", vm);
			// Popping first makes the edit popup replace this one rather than stack above it.
			await PopupNavigation.PopAsync(true);
			await PopupNavigation.PushAsync(page, true);
			
		}
		protected override bool OnBackButtonPressed()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				await PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup());		
			});
			// True consumes the back press, so the page stays open.
			return true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MessagingCenter.Send<App>((App)Application.Current, "OnHomePageShow");
		}

	}
}
