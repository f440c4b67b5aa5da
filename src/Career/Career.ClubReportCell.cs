/*
 * Builds the list row that shows one club report on the Career page, as a ViewCell whose controls
 * all bind to properties of the row's binding context. The row is a two-row, five-column grid
 * inside a ClubListFrame. The date and time labels, the balance colour and the details image each
 * take a value converter through FindResource, which checks the page's own resources before the
 * application's. The cell itself fixes no data; each value comes from bindings resolved against
 * the item the list assigns to the cell.
 */
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Career
{
    public partial class Career : ContentPage
    {
        /// <summary>
        /// Looks in the page dictionary first so a page-level resource with the same key takes
        /// precedence, and falls back to the application-wide dictionary when the page has none or
        /// lacks the key.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Spacing and padding are zeroed so the star columns split the full row width with no gaps
        /// between cells.
        /// </summary>
        private ViewCell CreateReportItemCell()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0)
            };
            // Star weights 25/25/25/10/15 sum to 100, so they act as percentages: on a
            // 400-unit-wide row the columns get 100, 100, 100, 40 and 60 units.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            // Two fixed 25-unit rows make every report cell 50 units tall, plus the frame's bottom
            // margin.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });

            var dateLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            // The date and time labels bind the same StartDate through the same converter; only
            // the converter parameter, "Date" here and "Time" below, differs between them.
            dateLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: (IValueConverter)FindResource("ReportDateAndTime"), converterParameter: "Date"));
            grid.Children.Add(dateLabel, 0, 0);

            var timeLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            timeLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: (IValueConverter)FindResource("ReportDateAndTime"), converterParameter: "Time"));
            grid.Children.Add(timeLabel, 0, 1);

            var clubNameLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14
            };
            clubNameLabel.SetBinding(Label.TextProperty, new Binding("ClubName"));
            grid.Children.Add(clubNameLabel, 1, 0);
            // Spanning columns 1 and 2 gives the club name the top row's middle half, above the
            // show-time and blinds cells.
            Grid.SetColumnSpan(clubNameLabel, 2);

            var clockImage = new Image
            {
                Source = "IconClock",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.7,
                Margin = new Thickness(10, 0, -10, 0)
            };
            // The clock icon and the show-time label share cell (1,1); the icon is start-aligned
            // and the label centred, so the icon sits at the left of the cell with the text in the
            // middle.
            grid.Children.Add(clockImage, 1, 1);

            var showTimeLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            // The format appends an hour suffix, so a TableShowTime of 3 shows as "3 h".
            showTimeLabel.SetBinding(Label.TextProperty, new Binding("TableShowTime", stringFormat: "{0} h"));
            grid.Children.Add(showTimeLabel, 1, 1);

            var blindsImage = new Image
            {
                Source = "icontopup",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.7,
                Margin = new Thickness(-5, 0, 5, 0)
            };
            // The blinds icon and label likewise share cell (2,1), icon at the left, text centred.
            grid.Children.Add(blindsImage, 2, 1);

            var blindsLabel = new Label
            {
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            blindsLabel.SetBinding(Label.TextProperty, new Binding("Blinds"));
            grid.Children.Add(blindsLabel, 2, 1);

            var balanceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 12
            };
            // F2 always shows two decimals, so a Balance of 3.5 reads "3.50"; the second binding
            // sets the text colour from the same value through a converter.
            balanceLabel.SetBinding(Label.TextProperty, new Binding("Balance", stringFormat: "{0:F2}"));
            balanceLabel.SetBinding(Label.TextColorProperty, new Binding("Balance", converter: (IValueConverter)FindResource("ReportChipsColor")));
            grid.Children.Add(balanceLabel, 3, 0);
            Grid.SetRowSpan(balanceLabel, 2);

            var detailsImage = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Scale = 0.6
            };
            // The image source is derived from TableName by a converter rather than set directly.
            detailsImage.SetBinding(Image.SourceProperty, new Binding("TableName", converter: (IValueConverter)FindResource("ReportDetailsImage")));
            grid.Children.Add(detailsImage, 4, 0);
            Grid.SetRowSpan(detailsImage, 2);

            // The 4-unit bottom margin keeps consecutive report rows visually separated.
            var frame = new ClubListFrame
            {
                CornerRadius = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 4),
                BgPlain = true,
                Content = grid
            };

            return new ViewCell { View = frame };
        }
    }
}
