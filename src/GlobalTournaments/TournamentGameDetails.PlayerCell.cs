/*
 * Builds, in code, the list cell that shows one tournament player's summary: an avatar, the player
 * name, payout, ranking, table, chips and bounty. The cell is a framed grid whose labels and image
 * are bound by property name to whatever binding context the list gives each cell. Converters for
 * those bindings are looked up by key through FindResource, which checks the page's own resources
 * before the application's.
 */
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Prism.Commands;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        /// <summary>
        /// The page dictionary is searched first so a page-level entry wins over an
        /// application-level one with the same key; a key found in neither reaches the application
        /// indexer, which throws rather than returning null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call creates a new, unshared view tree, so every cell gets its own controls and
        /// bindings.
        /// </summary>
        private ViewCell CreatePlayerCell()
        {
            var frame = new ClubListFrame
            {
                OutlineColor = Color.FromHex("#112220"),
                CornerRadius = 0f,
                Padding = new Thickness(0),
                Margin = new Thickness(5, 0, 5, 8),
                BgTournyPlain = true
            };

            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            // The star widths add up to 100 (2+15+38+44+1), so each reads as a percentage: 15% for
            // the avatar, 38% and 44% for the two text columns, and thin 2% and 1% edges.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(38, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(44, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // The fixed row heights total 65 units (30+15+15+5); the avatar spans all four rows,
            // while the labels use the first three.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

            var avatarBackground = new Image
            {
                StyleId = "BG_PlayerAvatar",
                Source = "AvatarBg",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The background goes in the same cell as the profile image and is added first, so the
            // profile image is drawn over it.
            Grid.SetRow(avatarBackground, 0);
            Grid.SetRowSpan(avatarBackground, 4);
            Grid.SetColumn(avatarBackground, 1);
            grid.Children.Add(avatarBackground);

            var profileImage = new NativeProfileImage();
            Grid.SetRow(profileImage, 0);
            Grid.SetRowSpan(profileImage, 4);
            Grid.SetColumn(profileImage, 1);
            // The converter turns ProfileImageURL into the image source, and its cast fails if the
            // resource under that key is not an IValueConverter.
            profileImage.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: (IValueConverter)FindResource("SetProfileImage")));
            grid.Children.Add(profileImage);

            var playerLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.End,
                FontSize = 15,
                Margin = new Thickness(5, 0, 0, 0),
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(playerLabel, 0);
            Grid.SetColumn(playerLabel, 2);
            // The name spans both text columns and does not wrap, so a long name stays on one line
            // in the top row.
            Grid.SetColumnSpan(playerLabel, 2);
            playerLabel.SetBinding(Label.TextProperty, new Binding("Players"));
            // The name's colour is derived from the Chips value rather than from the name itself.
            playerLabel.SetBinding(Label.TextColorProperty, new Binding("Chips", converter: (IValueConverter)FindResource("WinnerTextColor")));
            grid.Children.Add(playerLabel);

            var payoutLabel = new Label
            {
                TextColor = Color.FromHex("#ADAFAE"),
                FontSize = 11,
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(5, 0, 0, 0),
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetRow(payoutLabel, 0);
            Grid.SetColumn(payoutLabel, 3);
            // The format is applied to the bound value, so a TicketPayout of 50 shows as "Payout :
            // 50".
            payoutLabel.SetBinding(Label.TextProperty, new Binding("TicketPayout", stringFormat: "Payout : {0}"));
            grid.Children.Add(payoutLabel);

            var rankingLabel = new Label
            {
                TextColor = Color.FromHex("#ADAFAE"),
                FontSize = 11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(rankingLabel, 1);
            Grid.SetColumn(rankingLabel, 2);
            // The Sr value is shown as the ranking, so a value of 3 reads "Ranking: 3".
            rankingLabel.SetBinding(Label.TextProperty, new Binding("Sr", stringFormat: "Ranking: {0}"));
            grid.Children.Add(rankingLabel);

            var tableLabel = new Label
            {
                TextColor = Color.FromHex("#ADAFAE"),
                FontSize = 11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(tableLabel, 1);
            Grid.SetColumn(tableLabel, 3);
            tableLabel.SetBinding(Label.TextProperty, new Binding("ShowTableId", stringFormat: "Table ID : {0}"));
            grid.Children.Add(tableLabel);

            var chipsLabel = new Label
            {
                TextColor = Color.FromHex("#ADAFAE"),
                FontSize = 11,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(chipsLabel, 2);
            Grid.SetColumn(chipsLabel, 2);
            // The converter runs first and the format is applied to its result, so a Chips value
            // passes through doubleToStringConverter before being placed after "Chips: ".
            chipsLabel.SetBinding(Label.TextProperty, new Binding("Chips", converter: (IValueConverter)FindResource("doubleToStringConverter"), stringFormat: "Chips: {0}"));
            grid.Children.Add(chipsLabel);

            var bountyLabel = new Label
            {
                TextColor = Color.FromHex("#ADAFAE"),
                FontSize = 11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(bountyLabel, 2);
            Grid.SetColumn(bountyLabel, 3);
            bountyLabel.SetBinding(Label.TextProperty, new Binding("Bounty", stringFormat: "Bounty: {0}"));
            // The bounty text shows only while IsBounty is true, but its row keeps its fixed
            // 15-unit height either way.
            bountyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBounty"));
            grid.Children.Add(bountyLabel);

            frame.Content = grid;

            // The frame, with the grid as its content, becomes the cell's entire view.
            return new ViewCell { View = frame };
        }
    }
}
