/*
 * Builds in code the row template for a list of payout entries. Each row is a four-column grid of
 * small white labels showing Rank, PayoutPercentage, Payout and TicketValue from the row's item,
 * and Payout is passed through a converter looked up by key.
 */
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    public partial class RunningTourneyInfo : PopupPage
    {
        private DataTemplate CreatePayoutTemplate()
        {
            // Because the template is built from a factory function, each row created from it gets
            // its own grid and labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(0) };
                // Four equal star widths of 25 split the row into quarters, and the single star
                // row fills the cell's height.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

                // A null converter shows the bound value as it is.
                grid.Children.Add(CreatePayoutLabel("Rank", null, 0));
                grid.Children.Add(CreatePayoutLabel("PayoutPercentage", null, 1));
                // If the key is missing, or the resource is not an IValueConverter, the cast gives
                // null and Payout is shown unconverted.
                grid.Children.Add(CreatePayoutLabel("Payout", FindResource("doubleToStringConverter") as IValueConverter, 2));
                grid.Children.Add(CreatePayoutLabel("TicketValue", null, 3));

                return new ViewCell { View = grid };
            });
        }

        private Label CreatePayoutLabel(string path, IValueConverter converter, int column)
        {
            var label = new Label
            {
                TextColor = Color.White,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            label.SetBinding(Label.TextProperty, new Binding(path, converter: converter));
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            return label;
        }

        private object FindResource(string key)
        {
            object value;
            // Page resources are checked before application resources, so a page entry wins over
            // an application entry with the same key.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
