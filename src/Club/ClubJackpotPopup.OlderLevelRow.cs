/*
 * Builds one row of a jackpot table as a ViewCell holding a one-row grid of four white, 12-point
 * labels. The labels bind to RewardLevel, Quads, StraightFlush and RoyalFlush on whatever item
 * becomes the cell's binding context. Until such an item is set, every label shows no text. The
 * cell comes back typed as object, so the caller must treat it as a ViewCell.
 */
using Garmerel.NativeControls;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmerel.Views.Club
{
    public partial class ClubJackpotPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        private object LoadDataTemplate()
		{
			var __section2 = new ViewCell();
			// The columns are proportional stars that add up to 100 (2+30+22+22+22+2). On a
			// 300-unit-wide cell the level column gets 90 units and each value column gets 66.
			// Columns 0 and 5 get no child and stay as 6-unit side gutters. The row height is
			// fixed at 30 units.
			var __section3 = new Grid{ColumnSpacing = 0, RowSpacing = 0, Padding = new Xamarin.Forms.Thickness(0,0,0,0), RowDefinitions = {  new RowDefinition  {    Height = Xamarin.Forms.GridLength.Parse ("30"  ) },}, ColumnDefinitions = {  new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("2*"  ) }, new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("30*"  ) }, new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("22*"  ) }, new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("22*"  ) }, new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("22*"  ) }, new ColumnDefinition  {    Width = Xamarin.Forms.GridLength.Parse ("2*"  ) },}};
			// NoWrap keeps a long level text on one line, so it is cut off instead of growing
			// taller than the fixed 30-unit row. The 5-unit left margin indents it from the
			// gutter.
			var __section1 = new Label{VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Start, Margin = new Xamarin.Forms.Thickness(5,0,0,0), LineBreakMode = LineBreakMode.NoWrap, TextColor = Xamarin.Forms.Color.FromHex("#FFFFFF"), FontSize = 12};
			__section1.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Xaml.BindingExtension{Path = "RewardLevel"}.ProvideValue(null));
			Xamarin.Forms.Grid.SetRow(__section1, 0);
			Xamarin.Forms.Grid.SetColumn(__section1, 1);
			__section3.Children.Add(__section1);
			// The three value labels are centred in their columns and have no margin, unlike the
			// left-aligned level label.
			var __section4 = new Label{VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Center, TextColor = Xamarin.Forms.Color.FromHex("#FFFFFF"), FontSize = 12};
			__section4.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Xaml.BindingExtension{Path = "Quads"}.ProvideValue(null));
			Xamarin.Forms.Grid.SetRow(__section4, 0);
			Xamarin.Forms.Grid.SetColumn(__section4, 2);
			__section3.Children.Add(__section4);
			var __section5 = new Label{VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Center, TextColor = Xamarin.Forms.Color.FromHex("#FFFFFF"), FontSize = 12};
			__section5.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Xaml.BindingExtension{Path = "StraightFlush"}.ProvideValue(null));
			Xamarin.Forms.Grid.SetRow(__section5, 0);
			Xamarin.Forms.Grid.SetColumn(__section5, 3);
			__section3.Children.Add(__section5);
			var __section6 = new Label{VerticalOptions = Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = Xamarin.Forms.LayoutOptions.Center, TextColor = Xamarin.Forms.Color.FromHex("#FFFFFF"), FontSize = 12};
			__section6.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Xaml.BindingExtension{Path = "RoyalFlush"}.ProvideValue(null));
			Xamarin.Forms.Grid.SetRow(__section6, 0);
			Xamarin.Forms.Grid.SetColumn(__section6, 4);
			__section3.Children.Add(__section6);
			// Setting the grid as the cell's View lets the grid pass on the cell's binding
			// context, which every label binding depends on.
			__section2.View = __section3;
			return __section2;
		}

    }
}
