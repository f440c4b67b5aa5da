/*
 * Builds the item template for a hand-history list, where each bound item becomes a two-row Grid
 * with text labels on top and a name label plus card images below. The template factory uses the
 * two static helpers to place each child by row and column and bind it to a property of the item,
 * with every label taking its text color from "TextColor".
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBoxNew : PopupPage
    {
        /// <summary>
        /// These are star weights for the 11 columns and sum to 111. A 341-wide row leaves 333
        /// after the 4-unit padding on each side, so column 0 gets 24 and column 10 gets 42.
        /// </summary>
        private static readonly int[] HandHistoryColumnWidths = { 8, 10, 10, 7, 10, 10, 10, 3, 10, 9, 14 };

        private DataTemplate CreateHandHistoryCardItemTemplate()
        {
            // The lambda runs once for each created view, so every list item gets its own Grid and
            // children.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(4)
                };

                // The top row is 20 units high for text, and the bottom row is 40 units high for
                // card images.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                foreach (var width in HandHistoryColumnWidths)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                // This label sits in the bottom row, column 0. Columns 3 and 7 of that row stay
                // empty and separate the image groups.
                grid.Children.Add(CreateHandHistoryLabel("Name", 1, 0, 1, LayoutOptions.StartAndExpand));
                grid.Children.Add(CreateHandHistoryLabel("PlayerName", 0, 0, 3, LayoutOptions.StartAndExpand));
                grid.Children.Add(CreateHandHistoryLabel("operstion", 0, 3, 3, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateHandHistoryLabel("TotalAmount", 0, 10, 1, LayoutOptions.EndAndExpand));

                // All seven images bind to the same "ImagecardSource" path, so they show one
                // source from the item; only StyleId tells them apart.
                grid.Children.Add(CreateHandHistoryCardImage("OnClickHandHistoryImage", 1, LayoutOptions.End));
                grid.Children.Add(CreateHandHistoryCardImage("OnClickH", 2, LayoutOptions.Start));
                grid.Children.Add(CreateHandHistoryCardImage("OnClick12", 4, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateHandHistoryCardImage("OnClick13", 5, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateHandHistoryCardImage("OnClick14", 6, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateHandHistoryCardImage("OnClick15", 8, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateHandHistoryCardImage("OnClick16", 9, LayoutOptions.End));

                return grid;
            });
        }

        private static Label CreateHandHistoryLabel(string textPath, int row, int column, int columnSpan, LayoutOptions horizontalOptions)
        {
            var label = new Label
            {
                HorizontalOptions = horizontalOptions,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            // A span of 1 is the Grid default, so only wider spans are set.
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(label, columnSpan);
            }
            label.SetBinding(Label.TextProperty, textPath);
            label.SetBinding(Label.TextColorProperty, "TextColor");
            return label;
        }

        private static Image CreateHandHistoryCardImage(string styleId, int column, LayoutOptions horizontalOptions)
        {
            var image = new Image
            {
                StyleId = styleId,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = horizontalOptions
            };
            // Card images always go in the bottom row.
            Grid.SetRow(image, 1);
            Grid.SetColumn(image, column);
            image.SetBinding(Image.SourceProperty, "ImagecardSource");
            return image;
        }
    }
}
