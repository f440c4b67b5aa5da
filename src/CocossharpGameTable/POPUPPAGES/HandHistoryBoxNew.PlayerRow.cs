/*
 * Builds the visual for one player's row in a hand-history popup: a seven-column, single-row grid
 * holding a green strip, a dark rounded panel, four card images and three labels, wrapped in a
 * ViewCell. Row content comes from bindings to the cell's BindingContext (card sources MyCard1 to
 * MyCard4 and PlayerName). HistoryRowTemplate's LoadDataTemplate returns that cell as object,
 * which fits a Func<object> DataTemplate factory. CreateCardImage supplies each card image already
 * bound and placed.
 */
using Garmerel.UtilityClasses;
using CocosSharp;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
	public partial class HandHistoryBoxNew : PopupPage
	{
		public HandHistoryBoxNew ()
		{
			InitializeComponent ();
		}

		private sealed class HistoryRowTemplate
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					ColumnSpacing = 0,
					RowSpacing = 0,
					Padding = new Thickness(0)
				};
				// Star widths total 110 (3+12+12+20+30+30+3), so the two 3-star edge columns act
				// as side gutters of about 2.7% each and columns 1 to 5 hold the content.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(67) });

				var highlight = new BoxView
				{
					BackgroundColor = Color.LightGreen
				};
				Grid.SetRow(highlight, 0);
				Grid.SetColumn(highlight, 1);
				Grid.SetColumnSpan(highlight, 5);
				grid.Children.Add(highlight);

				// The panel is added after the highlight on the same cells, so it draws on top;
				// its 10-unit top margin leaves only a 10-unit light green strip of the highlight
				// showing above it.
				var panel = new RoundedBox
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromHex("#212429"),
					CornerRadius = 2,
					BorderColor = Color.Transparent,
					BorderThickness = 0,
					Margin = new Thickness(0, 10, 0, 0)
				};
				Grid.SetRow(panel, 0);
				Grid.SetColumn(panel, 1);
				Grid.SetColumnSpan(panel, 5);
				grid.Children.Add(panel);

				// The first three cards share column 1 at offsets 10, 19 and 28, so each sits 9
				// units right of the one before and they overlap in a fan; the fourth starts a new
				// fan in column 2.
				grid.Children.Add(CreateCardImage("MyCard1", 1, 10));
				grid.Children.Add(CreateCardImage("MyCard2", 1, 19));
				grid.Children.Add(CreateCardImage("MyCard3", 1, 28));
				grid.Children.Add(CreateCardImage("MyCard4", 2, 10));

				var playerName = new Label
				{
					TextColor = Color.White,
					FontSize = 15,
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.Start,
					Margin = new Thickness(0, 17, 0, 0)
				};
				playerName.SetBinding(Label.TextProperty, "PlayerName");
				Grid.SetRow(playerName, 0);
				Grid.SetColumn(playerName, 4);
				Grid.SetColumnSpan(playerName, 6);
				grid.Children.Add(playerName);

				var firstAmount = new Label
				{
					Text = "",
					TextColor = Color.Gray,
					FontSize = 12,
					VerticalOptions = LayoutOptions.End,
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(0, 0, 0, 10)
				};
				Grid.SetRow(firstAmount, 0);
				Grid.SetColumn(firstAmount, 4);
				grid.Children.Add(firstAmount);

				var secondAmount = new Label
				{
					Text = "",
					TextColor = Color.FromHex("#C03F5E"),
					FontSize = 12,
					VerticalOptions = LayoutOptions.End,
					HorizontalOptions = LayoutOptions.End,
					Margin = new Thickness(0, 0, 5, 10)
				};
				Grid.SetRow(secondAmount, 0);
				Grid.SetColumn(secondAmount, 5);
				grid.Children.Add(secondAmount);

				return new ViewCell { View = grid };
			}

			private static Image CreateCardImage(string sourcePath, int column, double offset)
			{
				// Margin (offset, 5, -offset, -5) moves the image rather than shrinking it: with
				// offset 19 the left grows by 19 while the right shrinks by 19, so the width is
				// unchanged and the image shifts 19 units right and 5 down.
				var card = new Image
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(offset, 5, -offset, -5),
					IsVisible = true
				};
				// The source path is the name of the bound property, so each card shows whatever
				// image source that property holds on the row's BindingContext.
				card.SetBinding(Image.SourceProperty, sourcePath);
				Grid.SetRow(card, 0);
				Grid.SetColumn(card, column);
				return card;
			}
		}
	}
}
