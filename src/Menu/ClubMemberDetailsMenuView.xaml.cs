/*
 * Shows a menu of three options, Rake, Winnings and Hands, each drawn as a pair of stacked images
 * whose opacities are swapped so that only the chosen option shows its second image. Each option
 * tap is passed on through its own public event, and list taps are forwarded through
 * ListItemClicked.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
namespace Garmerel.Views.Menu
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClubMemberDetailsMenuView : ContentView
	{
		List<MemberListViewItems> Items = new List<MemberListViewItems>();

		public event EventHandler ListItemClicked;
		public event EventHandler RakeItemClicked;
		public event EventHandler WinningItemClicked;
		public event EventHandler HandItemClicked;

		public ClubMemberDetailsMenuView()
		{
			InitializeComponent();
			BindingContext = this;
			// Items is still empty here, so the height works out to 120 + 0 + 4 = 124.
			HeightRequest = 120 + Items.Count + 4;
		}

		public void BindDataToListview()
		{
			// Each call appends three more entries rather than replacing them; only Rake starts
			// with RadioBtn2.
			Items.Add(new MemberListViewItems { Text = "Rake",Id="RAKE",RBImageSource="RadioBtn2" });
			Items.Add(new MemberListViewItems { Text = "Winnings", Id = "WINNINGS", RBImageSource = "RadioBtn1" });
			Items.Add(new MemberListViewItems { Text = "Hands", Id = "HANDS", RBImageSource = "RadioBtn1" });
		}

		void OnRakeClick(object sender, EventArgs args)
		{
			try
			{
				// A hidden second image means Rake is not marked yet: mark it and reset the other
				// two options to their first image. If Rake is already marked, the swap is skipped
				// but the event still fires.
				if (RB_RakeImage2.Opacity == 0)
				{
					RB_RakeImage2.Opacity = 1;
					RB_RakeImage1.Opacity = 0;

					RB_WinningsImage1.Opacity = 1;
					RB_WinningsImage2.Opacity = 0;

					RB_HandsImage1.Opacity = 1;
					RB_HandsImage2.Opacity = 0;
				}

				RakeItemClicked.Invoke(sender, args);
			}
			catch (Exception e)
			{
				// Exceptions, including any thrown by subscribers, are logged here and not
				// rethrown.
				ModCommon.TraceLog("Error Menus-OnBuyInClick " + e.Message.ToString());
			}
		}

		void OnWinningClick(object sender, EventArgs args)
		{
			try
			{
				if (RB_WinningsImage2.Opacity == 0)
				{
					RB_WinningsImage2.Opacity = 1;
					RB_WinningsImage1.Opacity = 0;

					RB_RakeImage1.Opacity = 1;
					RB_RakeImage2.Opacity = 0;

					RB_HandsImage1.Opacity = 1;
					RB_HandsImage2.Opacity = 0;
				}
				WinningItemClicked.Invoke(sender, args);
			}
			catch (Exception e)
			{
				ModCommon.TraceLog("Error Menus-OnWinningClick " + e.Message.ToString());
			}
		}
		void OnHandsClick(object sender, EventArgs args)
		{
			try
			{
				if (RB_HandsImage2.Opacity == 0)
				{
					RB_HandsImage2.Opacity = 1;
					RB_HandsImage1.Opacity = 0;

					RB_RakeImage1.Opacity = 1;
					RB_RakeImage2.Opacity = 0;

					RB_WinningsImage1.Opacity = 1;
					RB_WinningsImage2.Opacity = 0;
				}
				HandItemClicked.Invoke(sender, args);
			}
			catch (Exception e)
			{
				ModCommon.TraceLog("Error Menus-OnHandsClick " + e.Message.ToString());
			}
		}

		void Handle_ItemTapped(object obj, ItemTappedEventArgs args)
		{
			// ItemTappedEventArgs derives from EventArgs, so the tap arguments pass through
			// unchanged.
			ListItemClicked.Invoke(obj, args);
		}

	}
}
