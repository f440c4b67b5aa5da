/*
 * Builds in code the list row used for each transaction entry: a four-column, three-row grid
 * holding a nickname, a narration line, an amount drawn over a background image and a date,
 * wrapped in a ClubListFrame inside a ViewCell. The labels bind by property name, so each row's
 * BindingContext needs NickName, Naration, Amount and CreditTransDate. The date's value converter
 * is looked up by key, first in the resources of the parentValues elements and then in the
 * application resources.
 */
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Animations;
using Plugin.SimpleAudioPlayer;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

using System.Net.Http;
using ModernHttpClient;
using Newtonsoft.Json;
using CocosSharp;
using Xamarin.Forms;
using Garmerel.NativeControls;

namespace Garmerel.Views.Club
{
    public partial class ClubAgentDetails : PopupPage
    {
        private sealed partial class TransactionCellTemplate
        {
            /// <summary>
            /// Elements searched in order for resources by FindConverter; when null, only
            /// application resources are searched.
            /// </summary>
            internal object[] parentValues;
            internal ClubAgentDetails root;
            /// <summary>
            /// Each call creates a new grid, new controls and a new ViewCell, so no two rows share
            /// views.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Star columns split the width 3:59:36:2, so a 300-unit row gives 9, 177, 108 and
                // 6 units; the fixed rows of 2, 40 and 2 put content in the middle row between
                // thin spacers.
                var grid = new Grid { Padding = new Thickness(0) };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(59, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(36, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });

                // Nickname and narration share row 1, column 1, one aligned to the top and the
                // other to the bottom, so they stack without a separate row.
                var nickNameLabel = new Label
                {
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Start,
                    Font = Font.SystemFontOfSize(18),
                    Margin = new Thickness(0, -3, 0, 0)
                };
                Grid.SetRow(nickNameLabel, 1);
                Grid.SetColumn(nickNameLabel, 1);
                nickNameLabel.SetBinding(Label.TextProperty, "NickName");
                grid.Children.Add(nickNameLabel);

                var narrationLabel = new Label
                {
                    TextColor = Color.FromHex("#ADAFAE"),
                    FontSize = 10,
                    VerticalTextAlignment = TextAlignment.End
                };
                Grid.SetRow(narrationLabel, 1);
                Grid.SetColumn(narrationLabel, 1);
                narrationLabel.SetBinding(Label.TextProperty, "Naration");
                grid.Children.Add(narrationLabel);

                // Added before the amount label in the same cell, so it is drawn beneath it; both
                // use the same margin to stay aligned.
                var amountBackground = new Image
                {
                    Source = "ControlField3",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Aspect = Aspect.Fill,
                    Margin = new Thickness(0, -3, 0, 3)
                };
                Grid.SetRow(amountBackground, 1);
                Grid.SetColumn(amountBackground, 2);
                grid.Children.Add(amountBackground);

                var amountLabel = new Label
                {
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    Margin = new Thickness(0, -3, 0, 3)
                };
                Grid.SetRow(amountLabel, 1);
                Grid.SetColumn(amountLabel, 2);
                // F2 always shows two decimals, so 5 becomes "5.00" and 12.5 becomes "12.50".
                amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0:F2}"));
                grid.Children.Add(amountLabel);

                var dateLabel = new Label
                {
                    TextColor = Color.FromHex("#ADAFAE"),
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(0, 0, 0, 3)
                };
                // Spanning rows 1 and 2 with end alignment lets the date sit at the bottom right,
                // reaching into the 2-unit spacer row.
                Grid.SetRow(dateLabel, 1);
                Grid.SetRowSpan(dateLabel, 2);
                Grid.SetColumn(dateLabel, 2);
                // The converter is resolved once per cell; if the key is not found, the binding
                // gets a null converter and shows the raw value.
                dateLabel.SetBinding(Label.TextProperty, new Binding("CreditTransDate", converter: FindConverter("LocalDateTimeConverter")));
                grid.Children.Add(dateLabel);

                var frame = new ClubListFrame
                {
                    CornerRadius = 0f,
                    Padding = new Thickness(0),
                    Margin = new Thickness(4, 0, 4, 4),
                    BgPlain = true,
                    Content = grid
                };

                return new ViewCell { View = frame };
            }

            /// <summary>
            /// The first parentValues entry whose resources hold the key decides the result, even
            /// when that value is not a converter, in which case null is returned without searching
            /// further. Entries that are not VisualElements are skipped.
            /// </summary>
            private IValueConverter FindConverter(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        var element = parent as VisualElement;
                        object value;
                        if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
                            return value as IValueConverter;
                    }
                }

                object applicationValue = null;
                // Both the current application and its resource dictionary are checked, so a
                // missing one gives null rather than throwing.
                if (Application.Current != null && Application.Current.Resources != null)
                    Application.Current.Resources.TryGetValue(key, out applicationValue);
                return applicationValue as IValueConverter;
            }
        }

    }
}
