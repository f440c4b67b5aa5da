/*
 * Builds, in code, the list cell for one community row of the hand-history popup: a two-row grid
 * whose top row shows a name, up to five card images and a value, and whose bottom row holds two
 * repeaters for the row's Persons and Users. Converters are looked up through the chain of parent
 * elements in parentValues, falling back to application resources. Each nested row template gets
 * the same root and a parent chain extended with this cell's elements, so its own lookups search
 * the nearest container first.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBoxNew : Rg.Plugins.Popup.Pages.PopupPage
    {
        private sealed partial class HandHistoryRowTemplate
        {
            /// <summary>
            /// Shared by the full-width header strip and the name-column strip so both top-row
            /// backgrounds match.
            /// </summary>
            private static readonly Color RowBackground = Color.FromRgb(38, 38, 50);

            /// <summary>
            /// Creates a fresh cell, grid and name scope on every call, so card names registered
            /// below never collide across cells.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                var grid = new Grid();
                // The cell and grid share one scope, and each card image joins it, so a name
                // registered by CreateCardImage is found from any of the three.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(cell, nameScope);
                NameScope.SetNameScope(grid, nameScope);

                grid.Padding = new Thickness(0);
                grid.ColumnSpacing = 0;
                grid.RowSpacing = 0;
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Twelve star columns whose weights sum to 100, so each weight is a percentage of
                // the row width. Columns 0 and 11 are 1% margins, column 1 (28%) holds the name,
                // columns 2, 3, 4, 6 and 8 hold the cards with 3% gaps at 5 and 7, and
                // column 10 (14%) holds the value.
                foreach (var width in new[] { 1, 28, 7, 7, 7, 3, 7, 3, 7, 15, 14, 1 })
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                // Both converters must be resolvable before any binding is built; FindResource
                // checks parentValues first and then application resources.
                var showdownUser = (IValueConverter)FindResource("ShowdownUser");
                var intToBool = (IValueConverter)FindResource("intToBool");

                // Persons and Users both sit in row 1 across columns 1 to 11. Persons is always
                // shown, while Users is shown or hidden by the ShowdownUser converter applied to
                // CommunityName with parameter "1".
                var personsView = new RepeaterView();
                Grid.SetRow(personsView, 1);
                Grid.SetColumn(personsView, 1);
                Grid.SetColumnSpan(personsView, 11);
                personsView.SetBinding(RepeaterView.ItemsSourceProperty, "Persons");
                personsView.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                personsView.IsVisible = true;
                // The child template's parent chain starts with its DataTemplate, repeater, grid
                // and cell, followed by this template's own parents, so its resource lookups try
                // the nearest elements first.
                var personRowTemplate = new PersonRowTemplate { root = root };
                var personsTemplate = new DataTemplate(personRowTemplate.LoadDataTemplate);
                personRowTemplate.parentValues = WithParents(personsTemplate, personsView, grid, cell);
                personsView.SetValue(RepeaterView.ItemTemplateProperty, personsTemplate);
                grid.Children.Add(personsView);

                var usersView = new RepeaterView();
                Grid.SetRow(usersView, 1);
                Grid.SetColumn(usersView, 1);
                Grid.SetColumnSpan(usersView, 11);
                usersView.SetBinding(RepeaterView.ItemsSourceProperty, "Users");
                usersView.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                usersView.SetBinding(VisualElement.IsVisibleProperty, new Binding("CommunityName", converter: showdownUser, converterParameter: "1"));
                var userRowTemplate = new UserRowTemplate { root = root };
                var usersTemplate = new DataTemplate(userRowTemplate.LoadDataTemplate);
                userRowTemplate.parentValues = WithParents(usersTemplate, usersView, grid, cell);
                usersView.SetValue(RepeaterView.ItemTemplateProperty, usersTemplate);
                grid.Children.Add(usersView);

                // Added after the repeaters and before the labels and cards, so it draws beneath
                // the row 0 content across columns 1 to 11.
                var headerBackground = new BoxView { BackgroundColor = RowBackground, IsVisible = true };
                Grid.SetRow(headerBackground, 0);
                Grid.SetColumn(headerBackground, 1);
                Grid.SetColumnSpan(headerBackground, 11);
                grid.Children.Add(headerBackground);

                // Covers only the name column and uses the same showdown condition as the Users
                // repeater and the showdown labels.
                var nameBackground = new BoxView { BackgroundColor = RowBackground };
                Grid.SetRow(nameBackground, 0);
                Grid.SetColumn(nameBackground, 1);
                nameBackground.SetBinding(VisualElement.IsVisibleProperty, new Binding("CommunityName", converter: showdownUser, converterParameter: "1"));
                grid.Children.Add(nameBackground);

                // Two labels bind CommunityName in the same cell: this one is always visible, the
                // next follows the showdown condition.
                var nameLabel = CreateLabel(1, "CommunityName", LayoutOptions.StartAndExpand, LayoutOptions.CenterAndExpand);
                nameLabel.IsVisible = true;
                grid.Children.Add(nameLabel);

                var showdownNameLabel = CreateLabel(1, "CommunityName", LayoutOptions.StartAndExpand, LayoutOptions.CenterAndExpand);
                showdownNameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CommunityName", converter: showdownUser, converterParameter: "1"));
                grid.Children.Add(showdownNameLabel);

                // Only the first card hides itself, via intToBool on its source; the other four
                // stay visible whatever their source. Columns 6 and 8 start-align, while 2 to 4
                // center.
                var firstCard = CreateCardImage(nameScope, "OnClickHandHistorystart", 2, "ImagecardSource", LayoutOptions.Center);
                firstCard.SetBinding(VisualElement.IsVisibleProperty, new Binding("ImagecardSource", converter: intToBool));
                grid.Children.Add(firstCard);
                grid.Children.Add(CreateCardImage(nameScope, "OnClickHandHistoryImage", 3, "ImagecardSource1", LayoutOptions.Center));
                grid.Children.Add(CreateCardImage(nameScope, "OnClickHandHistory", 4, "ImagecardSource2", LayoutOptions.Center));
                grid.Children.Add(CreateCardImage(nameScope, "OnClickHand12", 6, "ImagecardSource3", LayoutOptions.Start));
                grid.Children.Add(CreateCardImage(nameScope, "OnClick13", 8, "ImagecardSource4", LayoutOptions.Start));

                // Mirrors the name labels for Value in column 10: one label follows the showdown
                // condition, the other is always visible.
                var showdownValueLabel = CreateLabel(10, "Value", LayoutOptions.EndAndExpand, LayoutOptions.Center);
                showdownValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CommunityName", converter: showdownUser, converterParameter: "1"));
                grid.Children.Add(showdownValueLabel);

                var valueLabel = CreateLabel(10, "Value", LayoutOptions.EndAndExpand, LayoutOptions.Center);
                valueLabel.IsVisible = true;
                grid.Children.Add(valueLabel);

                cell.View = grid;
                return cell;
            }

            /// <summary>
            /// Returns the first match found among VisualElements in parentValues, in array order,
            /// skipping entries that are not VisualElements or have no Resources.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }
                return Application.Current.Resources[key];
            }

            /// <summary>
            /// Prepends items to parentValues. For example, 4 items and 3 parents give a 7-slot
            /// array with the items at 0 to 3 and the parents at 4 to 6.
            /// </summary>
            private object[] WithParents(params object[] items)
            {
                var values = new object[items.Length + parentValues.Length];
                items.CopyTo(values, 0);
                parentValues.CopyTo(values, items.Length);
                return values;
            }

            /// <summary>
            /// Every label sits in row 0 with white small-size text bound to textPath on the row's
            /// binding context.
            /// </summary>
            private static Label CreateLabel(int column, string textPath, LayoutOptions horizontalOptions, LayoutOptions verticalOptions)
            {
                var label = new Label
                {
                    HorizontalOptions = horizontalOptions,
                    VerticalOptions = verticalOptions,
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.SetBinding(Label.TextProperty, textPath);
                return label;
            }

            /// <summary>
            /// Registers the image under name in the shared scope. Each call in LoadDataTemplate
            /// passes a different name into a fresh scope, so no name repeats within one cell.
            /// </summary>
            private static Image CreateCardImage(INameScope nameScope, string name, int column, string sourcePath, LayoutOptions horizontalOptions)
            {
                var image = new Image();
                NameScope.SetNameScope(image, nameScope);
                nameScope.RegisterName(name, image);
                // Keeps any StyleId already present and otherwise reuses the registered name.
                if (image.StyleId == null)
                {
                    image.StyleId = name;
                }
                Grid.SetRow(image, 0);
                Grid.SetColumn(image, column);
                image.SetBinding(Image.SourceProperty, sourcePath);
                image.VerticalOptions = LayoutOptions.CenterAndExpand;
                image.HorizontalOptions = horizontalOptions;
                return image;
            }
        }
    }
}
