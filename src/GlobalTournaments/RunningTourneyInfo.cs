using Xamarin.Forms;
namespace Garmerel.Views.GlobalTournaments
{
	public partial class RunningTourneyInfo : global::Rg.Plugins.Popup.Pages.PopupPage
	{
		private sealed partial class TableRowTemplate
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid { Padding = new Thickness(0) };
				for (int column = 0; column < 4; column++)
				{
					// Four equal star weights give each column a quarter of the row width,
					// whatever the absolute value.
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				}
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

				// The lookup happens once per template load and the same converter instance is
				// shared by both chip columns.
				var doubleToStringConverter = FindResource("doubleToStringConverter") as IValueConverter;

				grid.Children.Add(CreateLabel(new Binding("TableName"), 0));
				grid.Children.Add(CreateLabel(new Binding("Players"), 1));
				grid.Children.Add(CreateLabel(new Binding("MinChips", converter: doubleToStringConverter), 2));
				grid.Children.Add(CreateLabel(new Binding("MaxChips", converter: doubleToStringConverter), 3));

				return new ViewCell { View = grid };
			}

			private static Label CreateLabel(BindingBase textBinding, int column)
			{
				var label = new Label { TextColor = Color.White };
				label.SetBinding(Label.TextProperty, textBinding);
				// Every label sits in the single row defined above.
				Grid.SetRow(label, 0);
				label.FontSize = 12;
				Grid.SetColumn(label, column);
				label.HorizontalOptions = LayoutOptions.CenterAndExpand;
				label.VerticalOptions = LayoutOptions.CenterAndExpand;
				return label;
			}

			private object FindResource(string key)
			{
				// Ancestors are searched in order, so the first element whose own Resources holds
				// the key wins over the application-wide dictionary.
				foreach (object parent in parentValues)
				{
					var element = parent as VisualElement;
					if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out object value))
					{
						return value;
					}
				}
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
				{
					return appValue;
				}
				// Null here leaves the chip bindings without a converter rather than failing.
				return null;
			}
		}
		private sealed partial class PageDataTemplate
		{
			internal object[] parentValues;
			internal Garmerel.Views.GlobalTournaments.RunningTourneyInfo root;
		}
	}
}
