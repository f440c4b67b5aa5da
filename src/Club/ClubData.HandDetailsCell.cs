/*
 * Builds the row layout that shows one hand's details in a list: a grid of labels and images
 * wrapped in a ViewCell. Each call to LoadDataTemplate creates a new, independent set of controls.
 * Text and image values come from bindings to the cell's BindingContext, using the property names
 * PlayInTime, PlayDate, RakePercent, GameType, Blinds and PlayerRake. The avatar pictures are
 * fixed sources rather than bound values.
 */
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Newtonsoft.Json;
using Plugin.Settings;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubData : PopupPage
    {
        private sealed partial class HandDetailsTemplateLoader
        {
            internal ClubData root;
            /// <summary>
            /// Returns the cell typed as object, which matches a template factory that returns
            /// object. Because nothing is cached, cells never share controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Zero spacing keeps the star weights below as the only thing that divides the
                // width.
                var grid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                // The seven weights sum to 100, so each is a percentage of the row width. For
                // example, 22 gives the game-type column 22% and the 2 and 4 at the ends act as
                // margins.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                // The row heights are fixed at 5, 25, 25 and 5, giving 60 units in total. The
                // outer rows are padding, and rows 1 and 2 hold the two text lines.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

                var playInTimeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.End,
                    FontSize = 16,
                    TextColor = Color.White
                };
                // The time sits at the bottom of row 1 and the date at the top of row 2, so the
                // pair reads as one centred block.
                Grid.SetRow(playInTimeLabel, 1);
                Grid.SetColumn(playInTimeLabel, 1);
                playInTimeLabel.SetBinding(Label.TextProperty, new Binding("PlayInTime"));
                grid.Children.Add(playInTimeLabel);

                var playDateLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    FontSize = 10,
                    TextColor = Color.White
                };
                Grid.SetRow(playDateLabel, 2);
                Grid.SetColumn(playDateLabel, 1);
                playDateLabel.SetBinding(Label.TextProperty, new Binding("PlayDate"));
                grid.Children.Add(playDateLabel);

                // Added before the profile image in the same cell and row span. Grid draws later
                // children on top, so this stays behind the avatar.
                var avatarBackground = new Image
                {
                    Source = "AvatarBg",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(avatarBackground, 1);
                Grid.SetRowSpan(avatarBackground, 2);
                Grid.SetColumn(avatarBackground, 2);
                grid.Children.Add(avatarBackground);

                var avatarImage = new NativeProfileImage
                {
                    Source = "Avatar_icon"
                };
                Grid.SetRow(avatarImage, 1);
                Grid.SetRowSpan(avatarImage, 2);
                Grid.SetColumn(avatarImage, 2);
                grid.Children.Add(avatarImage);

                var rakePercentLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.End,
                    TextColor = Color.White
                };
                Grid.SetRow(rakePercentLabel, 1);
                Grid.SetColumn(rakePercentLabel, 3);
                // The format appends a percent sign to the bound value, so a RakePercent of 5
                // shows as "5%".
                rakePercentLabel.SetBinding(Label.TextProperty, new Binding("RakePercent", stringFormat: "{0}%"));
                grid.Children.Add(rakePercentLabel);

                // Scale shrinks the drawn image to 60% without changing the space the grid
                // reserves for it.
                var gameTypeImage = new Image
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.End,
                    Scale = 0.6
                };
                Grid.SetRow(gameTypeImage, 1);
                Grid.SetColumn(gameTypeImage, 4);
                // The bound GameType value is used directly as the image source, so it must
                // resolve to an image.
                gameTypeImage.SetBinding(Image.SourceProperty, new Binding("GameType"));
                grid.Children.Add(gameTypeImage);

                var blindsLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start,
                    TextColor = Color.White
                };
                Grid.SetRow(blindsLabel, 2);
                Grid.SetColumn(blindsLabel, 3);
                // Spans columns 3 and 4 so the longer "Blinds: …" text can extend under the
                // game-type image in the row above.
                Grid.SetColumnSpan(blindsLabel, 2);
                blindsLabel.SetBinding(Label.TextProperty, new Binding("Blinds", stringFormat: "Blinds: {0}"));
                grid.Children.Add(blindsLabel);

                // NoWrap keeps the amount on one line within its 12% column, so a long value is
                // cut off rather than wrapped.
                var playerRakeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.FromRgb(230, 178, 49),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetRow(playerRakeLabel, 1);
                // Spanning both text rows with Center alignment puts the amount midway between the
                // two lines on the left.
                Grid.SetRowSpan(playerRakeLabel, 2);
                Grid.SetColumn(playerRakeLabel, 5);
                playerRakeLabel.SetBinding(Label.TextProperty, new Binding("PlayerRake"));
                grid.Children.Add(playerRakeLabel);

                // Wrapping the grid in a ViewCell is what lets it serve as a list item.
                var cell = new ViewCell
                {
                    View = grid
                };
                return cell;
            }
        }
    }
}
