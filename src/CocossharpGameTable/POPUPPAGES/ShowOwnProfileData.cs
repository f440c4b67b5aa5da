/*
 * Builds the code side of a popup page that shows the player's own profile. The runtime loader
 * inflates the XAML and fetches each named element into its field. BindProfileData copies the
 * name, id, and remaining emoji and time-bank counts into vm. CreateEmojiItemView builds the
 * layout for each emoji item. The loader must run before any named field is used, since each field
 * stays unset until FindByName fills it.
 */
#pragma warning disable 1591

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES {
	public partial class ShowOwnProfileData : global::Rg.Plugins.Popup.Pages.PopupPage {

		private void
		__InitComponentRuntime ()
		{
			// LoadFromXaml has to come first, because FindByName can only find names in the scope
			// that loading the XAML creates.
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::Garmerel.Views.CocossharpGameTable.POPUPPAGES.ShowOwnProfileData));
			ImgHeaderBG = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image> (this, "ImgHeaderBG");
			ImgClosePopup = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image> (this, "ImgClosePopup");
			BG_PlayerAvatar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image> (this, "BG_PlayerAvatar");
			ImgPlayerAvatar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeProfileImage> (this, "ImgPlayerAvatar");
			zero = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "zero");
			text1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "text1");
			text2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "text2");
			text3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "text3");
			pro_one = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.VerticalProgressBar> (this, "pro_one");
			lblEmojiLeft = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "lblEmojiLeft");
			lblTimeBankLeft = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label> (this, "lblTimeBankLeft");
			OwnEmojiItemList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DLToolkit.Forms.Controls.FlowListView> (this, "OwnEmojiItemList");
		}

		private async void
		BindProfileData ()
		{
			// If any assignment throws, the catch swallows the exception and the later assignments
			// are skipped, so vm may be left partly updated.
			try
			{
				vm.lblUserName = PlayerName;
				vm.lblUserId = PlayerID;
				// Negative counts are shown as zero: an EmojiLeft of -3 gives 0, while 4 stays 4.
				vm.lblEmojiCount = EmojiLeft > 0 ? EmojiLeft : 0;
				vm.lblTimeBankCount = TimeBankLeft > 0 ? TimeBankLeft : 0;
			}
			catch (global::System.Exception)
			{
			}
		}

		private global::Xamarin.Forms.View
		CreateEmojiItemView ()
		{
			var grid = new global::Xamarin.Forms.Grid ();
			// The 60-unit row holds the tile and the empty 2-unit row below it adds spacing. The
			// 1-unit side columns pad the middle column, which is the only star column and so
			// takes all remaining width.
			grid.RowDefinitions.Add (new global::Xamarin.Forms.RowDefinition { Height = new global::Xamarin.Forms.GridLength (60) });
			grid.RowDefinitions.Add (new global::Xamarin.Forms.RowDefinition { Height = new global::Xamarin.Forms.GridLength (2) });
			grid.ColumnDefinitions.Add (new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength (1) });
			grid.ColumnDefinitions.Add (new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength (60, global::Xamarin.Forms.GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength (1) });

			var background = new global::Xamarin.Forms.Image { Source = "emojibg" };
			global::Xamarin.Forms.Grid.SetRow (background, 0);
			global::Xamarin.Forms.Grid.SetColumn (background, 1);
			grid.Children.Add (background);

			// The emoji sits in the same cell but is added after the background, so it draws on
			// top, and its 5-unit margin keeps it inside the tile's edge.
			var emoji = new global::Xamarin.Forms.Image { Margin = new global::Xamarin.Forms.Thickness (5) };
			global::Xamarin.Forms.Grid.SetRow (emoji, 0);
			global::Xamarin.Forms.Grid.SetColumn (emoji, 1);
			// Each item bound to the list must expose a Value property that the image source can
			// accept.
			emoji.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("Value"));
			grid.Children.Add (emoji);

			return grid;
		}
	}
}

#pragma warning restore 1591
