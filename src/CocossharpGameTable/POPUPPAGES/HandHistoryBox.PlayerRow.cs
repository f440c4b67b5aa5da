/*
 * Builds in code a Xamarin.Forms ViewCell for one list row: a single fixed-height grid row with
 * seven star-sized columns, a rounded background panel, four bound card images and three labels.
 * LoadDataTemplate creates new controls on every call, so no two cells share a view. Only
 * PlayerName and MyCard1 to MyCard4 are bound, and they are read from whatever object becomes the
 * cell's BindingContext. Children are added in order, so where they overlap, later ones draw over
 * earlier ones.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBox : PopupPage
    {
        private sealed partial class PlayerRowTemplate
        {
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0)
                };
                // The star weights are 3, 12, 12, 20, 30, 30 and 3, which sum to 110, so each
                // column gets its weight over 110 of the row width; on a 330-wide row column 1 is
                // 36 units and column 4 is 90. Nothing but the background lands in column 3.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                // The height is fixed at 67. Because the background has a top margin of 10, its
                // visible panel is 57 high.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(67) });

                // The panel spans columns 1 to 5, leaving the edge columns 0 and 6 bare. It is
                // added first so the images and labels render on top of it.
                var background = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView();
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 1);
                Grid.SetColumnSpan(background, 5);
                background.HorizontalOptions = LayoutOptions.FillAndExpand;
                background.VerticalOptions = LayoutOptions.FillAndExpand;
                background.BackgroundColor = new Color(0.12941177189350128, 0.1411764770746231, 0.16078431904315948, 1);
                background.CornerRadius = 2;
                background.BorderColor = Color.Transparent;
                background.BorderThickness = 0;
                background.Margin = new Thickness(0, 10, 0, 0);
                grid.Children.Add(background);

                var card1Image = new Image();
                Grid.SetRow(card1Image, 0);
                Grid.SetColumn(card1Image, 1);
                card1Image.SetBinding(Image.SourceProperty, "MyCard1");
                card1Image.VerticalOptions = LayoutOptions.Center;
                card1Image.HorizontalOptions = LayoutOptions.Center;
                // Cards 1 to 3 share column 1. Each one's left margin is cancelled by an equal
                // negative right margin, which keeps its width and shifts it right instead: 10, 19
                // and 28 fan the cards 9 units apart. The top 5 and bottom -5 likewise shift each
                // card down by 5.
                card1Image.Margin = new Thickness(10, 5, -10, -5);
                grid.Children.Add(card1Image);

                var card2Image = new Image();
                Grid.SetRow(card2Image, 0);
                Grid.SetColumn(card2Image, 1);
                card2Image.SetBinding(Image.SourceProperty, "MyCard2");
                card2Image.VerticalOptions = LayoutOptions.Center;
                card2Image.HorizontalOptions = LayoutOptions.Center;
                card2Image.Margin = new Thickness(19, 5, -19, -5);
                card2Image.IsVisible = true;
                grid.Children.Add(card2Image);

                var card3Image = new Image();
                Grid.SetRow(card3Image, 0);
                Grid.SetColumn(card3Image, 1);
                card3Image.SetBinding(Image.SourceProperty, "MyCard3");
                card3Image.VerticalOptions = LayoutOptions.Center;
                card3Image.HorizontalOptions = LayoutOptions.Center;
                card3Image.Margin = new Thickness(28, 5, -28, -5);
                card3Image.IsVisible = true;
                grid.Children.Add(card3Image);

                var card4Image = new Image();
                Grid.SetRow(card4Image, 0);
                // Card 4 sits alone in column 2 with the same 10-unit shift as card 1.
                Grid.SetColumn(card4Image, 2);
                card4Image.SetBinding(Image.SourceProperty, "MyCard4");
                card4Image.VerticalOptions = LayoutOptions.Center;
                card4Image.HorizontalOptions = LayoutOptions.Center;
                card4Image.Margin = new Thickness(10, 5, -10, -5);
                grid.Children.Add(card4Image);

                var playerNameLabel = new Label();
                Grid.SetRow(playerNameLabel, 0);
                Grid.SetColumn(playerNameLabel, 4);
                Grid.SetColumnSpan(playerNameLabel, 6);
                playerNameLabel.SetBinding(Label.TextProperty, "PlayerName");
                playerNameLabel.TextColor = Color.White;
                playerNameLabel.FontSize = 15;
                playerNameLabel.VerticalOptions = LayoutOptions.Start;
                playerNameLabel.HorizontalOptions = LayoutOptions.Start;
                // The name is top-aligned 17 units down, while the caption below is bottom-aligned
                // in the same column, so the two stack vertically.
                playerNameLabel.Margin = new Thickness(0, 17, 0, 0);
                grid.Children.Add(playerNameLabel);

                var captionLabel = new Label();
                Grid.SetRow(captionLabel, 0);
                Grid.SetColumn(captionLabel, 4);
                // The caption and the highlight label both get fixed empty text and no binding, so
                // as built they occupy space but display nothing.
                captionLabel.Text = "";
                captionLabel.TextColor = Color.Gray;
                captionLabel.FontSize = 12;
                captionLabel.VerticalOptions = LayoutOptions.End;
                captionLabel.HorizontalOptions = LayoutOptions.Center;
                captionLabel.Margin = new Thickness(0, 0, 0, 10);
                grid.Children.Add(captionLabel);

                var highlightLabel = new Label();
                Grid.SetRow(highlightLabel, 0);
                Grid.SetColumn(highlightLabel, 5);
                highlightLabel.Text = "";
                highlightLabel.TextColor = new Color(0.7529411911964417, 0.24705882370471954, 0.3686274588108063, 1);
                highlightLabel.FontSize = 12;
                highlightLabel.VerticalOptions = LayoutOptions.End;
                highlightLabel.HorizontalOptions = LayoutOptions.End;
                // The bottom margin of 10 matches the caption's, so the two lower labels line up.
                // The right margin of 5 holds this label off the panel's edge.
                highlightLabel.Margin = new Thickness(0, 0, 5, 10);
                grid.Children.Add(highlightLabel);

                // The method returns object rather than ViewCell because a DataTemplate built from
                // a Func<object> expects that return type.
                cell.View = grid;
                return cell;
            }
        }
    }
}
