/*
 * Builds a popup whose hand-history rows come from a data template made in code. Each item becomes
 * a one-row grid of small labels, with text and colour bound to the item's properties, so items
 * must expose the named paths and TextColor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
	public partial class HandHistoryBoxNew : Rg.Plugins.Popup.Pages.PopupPage
	{
		public HandHistoryBoxNew ()
		{
			// Loads the page's XAML layout.
			InitializeComponent ();
		}

        private static DataTemplate CreateHandHistoryItemTemplate()
        {
            // The lambda runs each time the list needs a new row view, so each row gets its own
            // grid and labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(4)
                };

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });

                // Star widths share the row 8:20:10:12:12 out of 62, so a 620-unit row gives this
                // column 80 units.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });

                grid.Children.Add(CreateHistoryLabel("Name", LayoutOptions.StartAndExpand), 0, 0);
                grid.Children.Add(CreateHistoryLabel("PlayerName", LayoutOptions.StartAndExpand), 1, 0);
                grid.Children.Add(CreateHistoryLabel("operstion", LayoutOptions.StartAndExpand), 2, 0);
                // Shares column 2 with the previous label; end alignment places it at the right
                // edge.
                grid.Children.Add(CreateHistoryLabel("batAmount", LayoutOptions.EndAndExpand), 2, 0);
                grid.Children.Add(CreateHistoryLabel("TotalAmount", LayoutOptions.EndAndExpand), 4, 0);

                return grid;
            });
        }

        private static Label CreateHistoryLabel(string textPath, LayoutOptions horizontalOptions)
        {
            var label = new Label
            {
                HorizontalOptions = horizontalOptions,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            label.SetBinding(Label.TextProperty, new Binding(textPath));
            // Each row item supplies its own text colour.
            label.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
            return label;
        }
    }
}
