/*
 * Builds in code a hand-history row: a ten-column grid holding a background image, four of the
 * player's card images, five board card images and white labels. The labels show the hand number
 * and the player name. LoadDataTemplate builds a new grid and ViewCell on each call, and every
 * binding in it resolves against that cell's binding context. The player's cards bind their image
 * source directly. The board cards go through a converter that FindConverter looks up first in the
 * owning page's resources, then in the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage
    {
        private sealed class HandHistoryCellTemplate
        {
            /// <summary>
            /// Owning page, searched first for converters; FindConverter tolerates it being null.
            /// </summary>
            private readonly PlayerHandHistory page;

            public HandHistoryCellTemplate(PlayerHandHistory page)
            {
                this.page = page;
            }

            internal object LoadDataTemplate()
            {
                // When no converter is found this is null, and the board card bindings then pass
                // their values through unchanged.
                var cardConverter = FindConverter("cardConverter");

                var clubGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0),
                    StyleId = "ClubGrid"
                };

                // The star widths add up to 100 (5+12+12+6+12×5+5), so each column takes that
                // percentage of the row width. Columns 0 and 9 are 5% edges, 1 and 2 hold the
                // player's cards, 3 is a 6% gap and 4 to 8 hold the board cards.
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                clubGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

                // Everything is placed in row 0, which is 82 units tall; nothing is added to the
                // 3-unit row 1, so it only leaves space below.
                clubGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(82) });
                clubGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });

                var background = new Image
                {
                    Aspect = Aspect.Fill,
                    Source = "HandCardsBG",
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(5, 5, 5, 5)
                };
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);
                // Spans all ten columns so the background sits under every card; it is added first
                // because later grid children are drawn over earlier ones.
                Grid.SetColumnSpan(background, 10);
                clubGrid.Children.Add(background);

                // Three cards share column 1, shifted right by 2, 13 and 23 units so they overlap.
                // Each negative right margin equals its left margin, so the image moves without
                // narrowing. The top 20 and bottom -20 likewise move it down 20 units without
                // shrinking it.
                AddCardImage(clubGrid, 1, "MyCard1", null, new Thickness(2, 20, -2, -20));
                AddCardImage(clubGrid, 1, "MyCard2", null, new Thickness(13, 20, -13, -20));
                AddCardImage(clubGrid, 1, "MyCard3", null, new Thickness(23, 20, -23, -20));
                AddCardImage(clubGrid, 2, "MyCard4", null, new Thickness(3.5, 20, -3.5, -20));

                // One board card per column, 4 to 8, all moved down by the same 20 units.
                AddCardImage(clubGrid, 4, "OpenCard1", cardConverter, new Thickness(0, 20, 0, -20));
                AddCardImage(clubGrid, 5, "OpenCard2", cardConverter, new Thickness(0, 20, 0, -20));
                AddCardImage(clubGrid, 6, "OpenCard3", cardConverter, new Thickness(0, 20, 0, -20));
                AddCardImage(clubGrid, 7, "OpenCard4", cardConverter, new Thickness(0, 20, 0, -20));
                AddCardImage(clubGrid, 8, "OpenCard5", cardConverter, new Thickness(0, 20, 0, -20));

                var handNumberLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 8,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 5, 0, 0)
                };
                // A HandNumber of 1234 shows as "Hands ID: 1234".
                handNumberLabel.SetBinding(Label.TextProperty, new Binding("HandNumber", stringFormat: "Hands ID: {0}"));
                Grid.SetRow(handNumberLabel, 0);
                Grid.SetColumn(handNumberLabel, 0);
                Grid.SetColumnSpan(handNumberLabel, 10);
                clubGrid.Children.Add(handNumberLabel);

                var playerNameLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 8,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10, 0, 0, 6)
                };
                playerNameLabel.SetBinding(Label.TextProperty, new Binding("PlayerName"));
                Grid.SetRow(playerNameLabel, 0);
                Grid.SetColumn(playerNameLabel, 0);
                // Spanning columns 0 to 5 keeps the name within the left 59% of the row
                // (5+12+12+6+12+12).
                Grid.SetColumnSpan(playerNameLabel, 6);
                clubGrid.Children.Add(playerNameLabel);

                var centerLabel = new Label
                {
                    Text = "",
                    TextColor = Color.White,
                    FontSize = 8,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(centerLabel, 0);
                Grid.SetColumn(centerLabel, 0);
                Grid.SetColumnSpan(centerLabel, 10);
                clubGrid.Children.Add(centerLabel);

                // Like the label above, it spans the full width but is pinned to the bottom-right
                // corner, 10 units from the edge.
                var rightLabel = new Label
                {
                    Text = "",
                    TextColor = Color.FromHex("#F56360"),
                    FontSize = 8,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, 10, 5)
                };
                Grid.SetRow(rightLabel, 0);
                Grid.SetColumn(rightLabel, 0);
                Grid.SetColumnSpan(rightLabel, 10);
                clubGrid.Children.Add(rightLabel);

                // The grid becomes the cell's content; the method's declared return type is
                // object.
                return new ViewCell { View = clubGrid };
            }

            /// <summary>
            /// Places the image in row 0 at the given column with no span. A null converter leaves
            /// the bound value unconverted.
            /// </summary>
            private static void AddCardImage(Grid grid, int column, string path, IValueConverter converter, Thickness margin)
            {
                var card = new Image
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Center,
                    Margin = margin,
                    IsVisible = true
                };
                // The path is resolved against the cell's binding context, for example "OpenCard3"
                // or "MyCard1".
                card.SetBinding(Image.SourceProperty, new Binding(path, converter: converter));
                Grid.SetRow(card, 0);
                Grid.SetColumn(card, column);
                grid.Children.Add(card);
            }

            /// <summary>
            /// Page resources take precedence over application resources. If the page has the key
            /// but its value is not an IValueConverter, the method returns null without checking
            /// the application resources.
            /// </summary>
            private IValueConverter FindConverter(string key)
            {
                object value;
                if (page != null && page.Resources != null && page.Resources.TryGetValue(key, out value))
                    return value as IValueConverter;
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value as IValueConverter;
                return null;
            }
        }
    }
}
