/*
 * Builds the list cells for a running-tournament popup: table rows show name, players and minimum
 * and maximum chips, and level rows show level number, blinds and ante. Each builder makes a
 * one-row grid of four equal columns, fills it with white, centred, 12-point labels bound to the
 * row's item, and wraps it in a ViewCell. Chip, blind and ante values go through a converter found
 * under the key "doubleToStringConverter". Table rows look for it in their parent elements'
 * resources and then the application's. Level rows look in the page's own resources and then the
 * application's.
 */
using Xamarin.Forms;
namespace Garmerel.Views.GlobalTournaments
{
	public partial class RunningTourneyInfo : global::Rg.Plugins.Popup.Pages.PopupPage
	{
		private sealed partial class TableRowTemplate
		{
			/// <summary>
			/// Searched in array order, so the first parent holding the key wins; it must be set
			/// before LoadDataTemplate runs, because FindResource iterates it without a null check.
			/// </summary>
			internal object[] parentValues;
			internal object LoadDataTemplate()
			{
				var grid = new Grid { Padding = new Thickness(0) };
				// Star weights are relative, so four columns of 25 each get a quarter of the width
				// apiece (25 / 100).
				for (int column = 0; column < 4; column++)
				{
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				}
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

				// Looked up once per cell and shared by both chip bindings; if no resource is
				// found it is null and those bindings get no converter.
				var doubleToStringConverter = FindResource("doubleToStringConverter") as IValueConverter;

				// TableName and Players bind without a converter.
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
				Grid.SetRow(label, 0);
				label.FontSize = 12;
				Grid.SetColumn(label, column);
				label.HorizontalOptions = LayoutOptions.CenterAndExpand;
				label.VerticalOptions = LayoutOptions.CenterAndExpand;
				return label;
			}

			/// <summary>
			/// Returns the first match from parentValues, then from the application, else null.
			/// </summary>
			private object FindResource(string key)
			{
				foreach (object parent in parentValues)
				{
					// Parents that are not VisualElements have no resources to search and are
					// skipped.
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
				return null;
			}
		}
		private sealed partial class PageDataTemplate
		{
			internal object[] parentValues;
			internal Garmerel.Views.GlobalTournaments.RunningTourneyInfo root;
		}

        /// <summary>
        /// Same layout and styling as TableRowTemplate, but bound to blind-level fields.
        /// </summary>
        private object LoadLevelItemTemplate()
        {
            // Resolved once per cell and shared by the three numeric columns.
            global::Xamarin.Forms.IValueConverter doubleToStringConverter = FindDoubleToStringConverter();
            
            global::Xamarin.Forms.Grid levelGrid = new global::Xamarin.Forms.Grid();
            levelGrid.Padding = new global::Xamarin.Forms.Thickness(0d);
            for (int columnIndex = 0; columnIndex < 4; columnIndex++)
            {
                levelGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(25, global::Xamarin.Forms.GridUnitType.Star) });
            }
            levelGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = new global::Xamarin.Forms.GridLength(25, global::Xamarin.Forms.GridUnitType.Star) });
            
            // LevelNo is bound without a converter; only the blind and ante columns convert.
            levelGrid.Children.Add(CreateLevelCellLabel("LevelNo", null, 0));
            levelGrid.Children.Add(CreateLevelCellLabel("SmallBlind", doubleToStringConverter, 1));
            levelGrid.Children.Add(CreateLevelCellLabel("BigBlind", doubleToStringConverter, 2));
            levelGrid.Children.Add(CreateLevelCellLabel("Ante", doubleToStringConverter, 3));
            
            global::Xamarin.Forms.ViewCell levelCell = new global::Xamarin.Forms.ViewCell();
            levelCell.View = levelGrid;
            return levelCell;
        }
        
        private static global::Xamarin.Forms.Label CreateLevelCellLabel(string bindingPath, global::Xamarin.Forms.IValueConverter converter, int column)
        {
            global::Xamarin.Forms.Label cellLabel = new global::Xamarin.Forms.Label();
            cellLabel.TextColor = global::Xamarin.Forms.Color.White;
            cellLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding(bindingPath, converter: converter));
            global::Xamarin.Forms.Grid.SetRow(cellLabel, 0);
            cellLabel.FontSize = 12d;
            global::Xamarin.Forms.Grid.SetColumn(cellLabel, column);
            cellLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
            cellLabel.VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
            return cellLabel;
        }
        
        /// <summary>
        /// Checks only this page's own Resources, not its parents, before the application. A
        /// resource under the key that is not an IValueConverter yields null and stops the search.
        /// </summary>
        private global::Xamarin.Forms.IValueConverter FindDoubleToStringConverter()
        {
            object converter;
            if (Resources != null && Resources.TryGetValue("doubleToStringConverter", out converter))
            {
                return converter as global::Xamarin.Forms.IValueConverter;
            }
            global::Xamarin.Forms.Application application = global::Xamarin.Forms.Application.Current;
            if (application != null && application.Resources != null && application.Resources.TryGetValue("doubleToStringConverter", out converter))
            {
                return converter as global::Xamarin.Forms.IValueConverter;
            }
            return null;
        }
	}
}
