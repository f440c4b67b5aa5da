/*
 * Defines the tournament info page, whose layout is loaded from compiled XAML, and builds in code
 * a list row that shows one blind level. The row is a grid of three labels bound by name to
 * LevelNo, SmallBlind and BigBlind on whatever object is the cell's binding context, with a
 * separator image below, all wrapped in a ClubListFrame.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Garmerel.NativeControls;
using Garmerel.ViewModels;

namespace Garmerel.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentInfoPage : ContentPage
    {
        public TournamentInfoPage()
        {
            // InitializeComponent builds the elements declared in XAML; with
            // XamlCompilationOptions.Compile the markup is compiled at build time rather than
            // parsed at run time.
            InitializeComponent();
        }

        // Row template for the tournament's blind levels
        private ViewCell CreateLevelCell()
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            // Star weights sum to 100 (1+33+33+32+1), so on a 300-unit-wide row the columns are 3,
            // 99, 99, 96 and 3 units, and the outer two act as thin side gutters.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Rows are a 1-unit top spacer, the 50-unit content row that holds the labels, and a
            // 0.5-unit row for the separator line.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5) });

            var Levelcnt = new Label
            {
                FontSize = 16,
                TextColor = Color.FromRgb(96, 192, 112),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 5, 0)
            };
            Levelcnt.SetBinding(Label.TextProperty, "LevelNo");
            // Children.Add(view, left, top) places the level number in column 1, row 1; the blind
            // labels follow in columns 2 and 3 of the same row.
            grid.Children.Add(Levelcnt, 1, 1);

            var smlblntcnt = new Label
            {
                FontSize = 16,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            smlblntcnt.SetBinding(Label.TextProperty, "SmallBlind");
            grid.Children.Add(smlblntcnt, 2, 1);

            var bigblntcnt = new Label
            {
                FontSize = 16,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            bigblntcnt.SetBinding(Label.TextProperty, "BigBlind");
            grid.Children.Add(bigblntcnt, 3, 1);

            var Block6 = new Image
            {
                Aspect = Aspect.Fill,
                Source = ImageSource.FromFile("line")
            };
            // In this overload the right and bottom indices are exclusive, so the line spans
            // columns 0 to 4 of row 2, the full width including gutters.
            grid.Children.Add(Block6, 0, 5, 2, 3);

            var frame = new ClubListFrame
            {
                OutlineColor = Color.FromRgb(17, 34, 32),
                CornerRadius = 0f,
                Padding = new Thickness(0),
                Margin = new Thickness(5, 0, 5, 8),
                BgTournyPlain = true,
                Content = grid
            };

            return new ViewCell { View = frame };
        }
    }
}
