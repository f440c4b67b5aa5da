/*
 * Builds, in code, the row cell for a list on a popup page: a ViewCell wrapping a frame and a
 * five-column, three-row grid with an avatar, role badges, three text labels and two stacked radio
 * images, all bound to the row's data item. LoadDataTemplate creates each element, registers the
 * named ones in one shared NameScope, then attaches that scope to the cell, frame, grid and every
 * grid child. FindResource supplies the avatar's converter, searching parentValues first and
 * application resources second, so parentValues should be set before LoadDataTemplate runs if
 * page-level resources are wanted.
 */
#pragma warning disable 1591

using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Garmerel.Views.Club {
    public partial class ClubCounter : global::Rg.Plugins.Popup.Pages.PopupPage {

        private sealed partial class SendVipRowTemplate
        {
            /// <summary>
            /// Searched in order by FindResource; when null, only application resources are
            /// consulted.
            /// </summary>
            internal object[] parentValues;
            /// <summary>
            /// Returns a new cell tree on every call, so rows share no elements; only parentValues
            /// and resources are common to all rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var counterCell = new ViewCell();
                var frame = new global::Garmerel.NativeControls.ClubListFrame();
                var grid = new Grid();
                var nameScope = new NameScope();

                frame.CornerRadius = 0f;
                frame.Padding = new Thickness(0);
                frame.Margin = new Thickness(5, 0, 5, 5);
                frame.BgPlain = true;

                grid.Padding = new Thickness(0);
                // Star widths 2, 15, 70, 10 and 3 sum to 100, so each column takes that percentage
                // of the row width, e.g. the label column gets 70%. Only columns 1 to 3 receive
                // content; 0 and 4 act as side spacing.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                // Fixed heights of 2, 40 and 2 units put all content in the 40-unit middle row,
                // with thin rows above and below.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

                var avatarBackground = new Image
                {
                    Source = "AvatarBg",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(avatarBackground, 1);
                Grid.SetColumn(avatarBackground, 1);
                RegisterName(nameScope, "BG_PlayerAvatar", avatarBackground);
                // Children added later are drawn on top, so adding the background first keeps it
                // beneath the avatar in the same cell.
                grid.Children.Add(avatarBackground);

                var playerAvatar = new global::Garmerel.NativeControls.NativeProfileImage();
                Grid.SetRow(playerAvatar, 1);
                Grid.SetColumn(playerAvatar, 1);
                // The converter is resolved once, while the cell is built; if no resource matches,
                // the cast yields null and the binding runs without a converter.
                playerAvatar.SetBinding(Image.SourceProperty,
                    new Binding("ProfileImageURL", converter: FindResource("SetProfileImage") as IValueConverter));
                RegisterName(nameScope, "PlayerAvatar", playerAvatar);
                grid.Children.Add(playerAvatar);

                // All three badges occupy the same cell and show or hide by their own boolean, so
                // an item with several flags set shows overlapping badges.
                grid.Children.Add(CreateRoleIcon("IconMember", "IsClubOwner"));
                grid.Children.Add(CreateRoleIcon("IconAgent", "IsAgent"));
                grid.Children.Add(CreateRoleIcon("IconManager", "IsManager"));

                // Three labels share row 1, column 2 and are separated only by Start, Center and
                // End vertical alignment, with negative margins letting the top and bottom ones
                // reach past the 40-unit row.
                var nickNameLabel = new Label
                {
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Start,
                    FontSize = 18,
                    Margin = new Thickness(0, -5, 0, 0)
                };
                Grid.SetRow(nickNameLabel, 1);
                Grid.SetColumn(nickNameLabel, 2);
                nickNameLabel.SetBinding(Label.TextProperty, new Binding("NickName"));
                grid.Children.Add(nickNameLabel);

                var userIdLabel = new Label
                {
                    TextColor = Color.FromHex("#ADAFAE"),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 8, 0, 0)
                };
                Grid.SetRow(userIdLabel, 1);
                Grid.SetColumn(userIdLabel, 2);
                // For a UserId of 123 the label shows "ID: 123".
                userIdLabel.SetBinding(Label.TextProperty, new Binding("UserId", stringFormat: "ID: {0}"));
                grid.Children.Add(userIdLabel);

                var nameLabel = new Label
                {
                    TextColor = Color.FromHex("#ADAFAE"),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(0, 0, 0, -5)
                };
                Grid.SetRow(nameLabel, 1);
                Grid.SetColumn(nameLabel, 2);
                nameLabel.SetBinding(Label.TextProperty, new Binding("NickName", stringFormat: "Name: {0}"));
                grid.Children.Add(nameLabel);

                // Both radio images sit in the same cell; their bound opacities decide which one
                // is visible.
                var radioButton1 = new Image { Source = "RadioBtn1" };
                Grid.SetRow(radioButton1, 1);
                Grid.SetColumn(radioButton1, 3);
                radioButton1.SetBinding(VisualElement.OpacityProperty, new Binding("RBImageOpacity1"));
                RegisterName(nameScope, "Rb1", radioButton1);
                grid.Children.Add(radioButton1);

                var radioButton2 = new Image { Source = "RadioBtn2" };
                Grid.SetRow(radioButton2, 1);
                Grid.SetColumn(radioButton2, 3);
                radioButton2.SetBinding(VisualElement.OpacityProperty, new Binding("RBImageOpacity2"));
                RegisterName(nameScope, "Rb2", radioButton2);
                grid.Children.Add(radioButton2);

                // Runs after every child is added so the loop reaches all of them; a child added
                // after this point would not get the scope.
                NameScope.SetNameScope(counterCell, nameScope);
                NameScope.SetNameScope(frame, nameScope);
                NameScope.SetNameScope(grid, nameScope);
                foreach (var child in grid.Children)
                {
                    NameScope.SetNameScope(child, nameScope);
                }

                frame.Content = grid;
                counterCell.View = frame;
                return counterCell;
            }

            /// <summary>
            /// Scale 0.4 with End alignment and the offset margin places the badge at the lower
            /// right of the avatar, and the row span lets it extend into the bottom spacer row.
            /// </summary>
            private static Image CreateRoleIcon(string source, string visibilityPath)
            {
                var icon = new Image
                {
                    Source = source,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.End,
                    Margin = new Thickness(10, 5, -10, -5),
                    Scale = 0.4
                };
                Grid.SetRow(icon, 1);
                Grid.SetRowSpan(icon, 2);
                Grid.SetColumn(icon, 1);
                icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
                return icon;
            }

            /// <summary>
            /// A StyleId that is already set is kept; otherwise the registered name also becomes
            /// the element's StyleId.
            /// </summary>
            private static void RegisterName(NameScope nameScope, string name, Element element)
            {
                ((INameScope)nameScope).RegisterName(name, element);
                if (element.StyleId == null)
                {
                    element.StyleId = name;
                }
            }

            /// <summary>
            /// Returns the first match found, with parent elements taking precedence over
            /// application resources, and null when no source holds the key.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var element in parentValues.OfType<VisualElement>())
                    {
                        if (element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }
                // Each part of the chain is null-checked so the lookup also works when no
                // application instance or resource dictionary exists.
                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }
                return null;
            }
        }
    }
}
