/*
 * Builds, in code, the list cell for one round of a hand history. The cell is a two-row grid: the
 * top row holds a status label, five card images and an amount, and the second row holds two
 * nested repeaters bound to "GHH" and "Users". Converters are looked up by key in the page's
 * resources, then the application's. Each nested row template is handed its chain of parent
 * objects through WithParents. The DataTemplate calls LoadDataTemplate once per cell, so root and
 * parentValues must already be set when the first cell is built.
 */
using System;
using Garmerel.CustomControls;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES {
    
    
    /// <summary>
    /// PlayerHandHistory
    /// </summary>
    public partial class PlayerHandHistory : global::Rg.Plugins.Popup.Pages.PopupPage {
        private sealed partial class RoundRowTemplate {
            
            internal object LoadDataTemplate() {
                var cell = new ViewCell();
                var grid = new Grid { Padding = new Thickness(0), ColumnSpacing = 0, RowSpacing = 0 };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The weights add up to 100, so each one is a percentage of the row width; for
                // example, column 1 gets 28%. Content starts at column 1, so column 0 stays empty
                // as a 1% left margin.
                foreach (var width in new[] { 1, 28, 10, 10, 10, 2, 10, 2, 10, 8, 8, 1 })
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });

                var roundsView = new RepeaterView();
                // Both repeaters use the same cell (row 1, columns 1 to 11). The users repeater is
                // added later, so the grid draws it above this one.
                Grid.SetRow(roundsView, 1);
                Grid.SetColumn(roundsView, 1);
                Grid.SetColumnSpan(roundsView, 11);
                roundsView.SetBinding(RepeaterView.ItemsSourceProperty, "GHH");
                roundsView.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                roundsView.SetValue(VisualElement.IsVisibleProperty, true);
                var roundLoader = new ActionRowTemplate { root = root };
                var roundTemplate = new DataTemplate(roundLoader.LoadDataTemplate);
                // Called after the DataTemplate exists but before it is assigned, so the nested
                // loader's parents list starts with this template, this repeater, the grid and the
                // cell, followed by this row's own parents.
                roundLoader.parentValues = WithParents(roundTemplate, roundsView, grid, cell);
                roundsView.SetValue(RepeaterView.ItemTemplateProperty, roundTemplate);
                grid.Children.Add(roundsView);

                var usersView = new RepeaterView();
                Grid.SetRow(usersView, 1);
                Grid.SetColumn(usersView, 1);
                Grid.SetColumnSpan(usersView, 11);
                usersView.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));
                usersView.SetBinding(RepeaterView.ItemsSourceProperty, "Users");
                usersView.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                // Whether the showdown users are visible is decided by the "ShowdownUser"
                // converter applied to CommunityName, with parameter "1".
                usersView.SetBinding(VisualElement.IsVisibleProperty, new Binding("CommunityName", converter: FindConverter("ShowdownUser"), converterParameter: "1"));
                var userLoader = new ShowdownRowTemplate { root = root };
                var userTemplate = new DataTemplate(userLoader.LoadDataTemplate);
                userLoader.parentValues = WithParents(userTemplate, usersView, grid, cell);
                usersView.SetValue(RepeaterView.ItemTemplateProperty, userTemplate);
                grid.Children.Add(usersView);

                var header = new BoxView { BackgroundColor = Color.FromHex("#262632") };
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 1);
                Grid.SetColumnSpan(header, 11);
                // The header strip and the amount label share this binding, so the HHHidePreflop
                // converter shows or hides both together.
                header.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: FindConverter("HHHidePreflop"), converterParameter: "0"));
                grid.Children.Add(header);

                var statusLabel = new Label();
                Grid.SetRow(statusLabel, 0);
                Grid.SetColumn(statusLabel, 1);
                Grid.SetColumnSpan(statusLabel, 3);
                statusLabel.SetBinding(Label.TextProperty, new Binding("GameStatus", converter: FindConverter("HHGameStatus")));
                statusLabel.IsVisible = true;
                statusLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                statusLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                statusLabel.TextColor = Color.White;
                statusLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                statusLabel.Margin = new Thickness(5, 0, 0, 0);
                grid.Children.Add(statusLabel);

                // Card slots 0 to 4 go in columns 2, 3, 4, 6 and 8. The 2% columns 5 and 7 leave
                // gaps between them, and the last two cards are aligned to the start of their
                // columns.
                grid.Children.Add(CreateCardImage(2, "0", LayoutOptions.Center));
                grid.Children.Add(CreateCardImage(3, "1", LayoutOptions.Center));
                grid.Children.Add(CreateCardImage(4, "2", LayoutOptions.Center));
                grid.Children.Add(CreateCardImage(6, "3", LayoutOptions.Start));
                grid.Children.Add(CreateCardImage(8, "4", LayoutOptions.Start));

                var amountLabel = new Label();
                Grid.SetRow(amountLabel, 0);
                Grid.SetColumn(amountLabel, 9);
                Grid.SetColumnSpan(amountLabel, 2);
                // StringFormat is applied to whatever the converter returns, so "F2" only changes
                // that output if it is numeric; for example, 12.5 becomes "12.50".
                amountLabel.SetBinding(Label.TextProperty, new Binding("ActionAmount", converter: FindConverter("doubleToStringConverter"), stringFormat: "{0:F2}"));
                amountLabel.Margin = new Thickness(0, 0, 5, 0);
                amountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: FindConverter("HHHidePreflop"), converterParameter: "0"));
                amountLabel.VerticalOptions = LayoutOptions.Center;
                amountLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                amountLabel.TextColor = Color.White;
                amountLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                grid.Children.Add(amountLabel);

                cell.View = grid;
                return cell;
            }

            /// <summary>
            /// All five card images are built the same way; only the column and the index string
            /// passed to HHFaceCards differ, and the converter uses that index to pick the card.
            /// </summary>
            private Image CreateCardImage(int column, string cardIndex, LayoutOptions horizontalOptions) {
                var image = new Image { HeightRequest = 35, WidthRequest = 30 };
                Grid.SetRow(image, 0);
                Grid.SetColumn(image, column);
                image.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: FindConverter("HHFaceCards"), converterParameter: cardIndex));
                image.VerticalOptions = LayoutOptions.CenterAndExpand;
                image.HorizontalOptions = horizontalOptions;
                return image;
            }

            /// <summary>
            /// The page's resources are checked before the application's. A missing key throws when
            /// a cell is first built, and a resource that is not an IValueConverter fails the cast.
            /// </summary>
            private IValueConverter FindConverter(string key) {
                object value;
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out value))
                    return (IValueConverter)value;
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return (IValueConverter)value;
                throw new InvalidOperationException("StaticResource not found for key " + key);
            }

            /// <summary>
            /// Returns the given values followed by parentValues; for example, 4 values plus 3
            /// parents gives an array of 7. parentValues must be set before this is called.
            /// </summary>
            private object[] WithParents(params object[] values) {
                var result = new object[values.Length + parentValues.Length];
                values.CopyTo(result, 0);
                parentValues.CopyTo(result, values.Length);
                return result;
            }
        }
    }
}
