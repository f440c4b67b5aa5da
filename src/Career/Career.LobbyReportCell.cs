/*
 * Builds the row template for lobby report list items: a grid of labels whose text and colour bind
 * to each item's StartDate, HandsCount and Balance. Converters are looked up by resource key,
 * first in the page's own resources and then in the application's.
 */
using Xamarin.Forms;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.Career
{
    public partial class Career : ContentPage
    {
        private ViewCell CreateLobbyReportItemCell()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0)
            };
            // Star widths are relative shares, so 25/50/15/10 splits the row width into 25%, 50%,
            // 15% and 10% columns.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            // Two fixed 25-unit rows give a 50-unit row height; each label spans both rows, so it
            // is centred vertically across the whole cell.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });

            var dateLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            // The converter gets "Date" as its parameter. If the key is not found, FindConverter
            // returns null and the binding applies no converter.
            dateLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: FindConverter("ReportDateAndTime"), converterParameter: "Date"));
            Grid.SetRow(dateLabel, 0);
            Grid.SetRowSpan(dateLabel, 2);
            Grid.SetColumn(dateLabel, 0);
            grid.Children.Add(dateLabel);

            var handsLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14
            };
            // A HandsCount of 12 displays as "Hands : 12".
            handsLabel.SetBinding(Label.TextProperty, new Binding("HandsCount", stringFormat: "Hands : {0}"));
            Grid.SetRow(handsLabel, 0);
            Grid.SetRowSpan(handsLabel, 2);
            Grid.SetColumn(handsLabel, 1);
            grid.Children.Add(handsLabel);

            var balanceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            // F2 always shows two decimals, so 3.5 becomes "3.50".
            balanceLabel.SetBinding(Label.TextProperty, new Binding("Balance", stringFormat: "{0:F2}"));
            // No fixed TextColor is set here because the colour comes from the Balance value
            // through the converter.
            balanceLabel.SetBinding(Label.TextColorProperty, new Binding("Balance", converter: FindConverter("ReportChipsColor")));
            Grid.SetRow(balanceLabel, 0);
            Grid.SetRowSpan(balanceLabel, 2);
            Grid.SetColumn(balanceLabel, 2);
            grid.Children.Add(balanceLabel);

            return new ViewCell { View = grid };
        }

        private IValueConverter FindConverter(string key)
        {
            object value;
            // Page resources are checked first, so a page-level entry overrides an
            // application-level one with the same key.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
