/*
 * Builds a collapsible menu in code as a four-column grid of seven auto-height rows: a header row
 * for Club, Lobby Game and Tournament at rows 1, 3 and 5, and each section's sub-menu grid of
 * radio options at rows 2, 4 and 6. Small factory helpers create each label, image, separator and
 * tap box and attach a tap recognizer for the matching handler. Place sets a view's cell and spans
 * before adding it to a grid. Arrow pairs, radio pairs, sub-menu grids and one separator are kept
 * in fields, while all other views are placed and then dropped.
 */
using System;
using Xamarin.Forms;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace Garmerel.Views.Menu
{
    public partial class CareerMainMenu : ContentView
    {
        Grid CareerAllMainMenu, ClubMenu, LobbyMenu, GlobalMenu;
        /// <summary>
        /// Down and right arrow per section. At start only Club shows its down arrow (opacity 1),
        /// while Lobby and Tournament show the right arrow.
        /// </summary>
        Image DownClub, UpClub, DownLG, UpLG, DownGT, UpGT;
        /// <summary>
        /// Image1 fields use RadioBtn1 and Image2 fields use RadioBtn2. At start Club NLH shows
        /// RadioBtn2, and every other option in all three sections shows RadioBtn1.
        /// </summary>
        Image RB_NLHImage1, RB_NLHImage2, RB_PLOImage1, RB_PLOImage2, RB_SNGImage1, RB_SNGImage2, RB_MTTImage1, RB_MTTImage2;
        Image RB_NLHImageLB, RB_NLHImageLB1, RB_PLOImageLB, RB_PLOImageLB1, RB_SNGGTImage, RB_SNGGTImage1, RB_MTTGTImage, RB_MTTGTImage1;
        /// <summary>
        /// Separator under the Tournament header. It is the only line created hidden and the only
        /// one kept in a field.
        /// </summary>
        RoundedBox tornament;

        /// <summary>
        /// Columns are star-sized 0.5/15/84/0.5, so they share 100 parts: the arrow column gets 15%
        /// of the width and the text column 84%. The background frame is placed first and spans all
        /// 7 rows and 4 columns, so it draws beneath everything else.
        /// </summary>
        private void InitializeComponent()
        {
            CareerAllMainMenu = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            for (int row = 0; row < 7; row++)
                CareerAllMainMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(84, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });

            var frame = new RoundedBox
            {
                BackgroundColor = Color.FromHex("#2F363E"),
                BorderColor = Color.FromHex("#1670C3"),
                BorderThickness = 1,
                CornerRadius = 1,
                Margin = new Thickness(0, 2, 0, 13)
            };
            Place(CareerAllMainMenu, frame, 0, 0, 4, 7);

            // Club section
            DownClub = CreateArrow("IconDownArrow", 1, OnClubClick);
            DownClub.Margin = new Thickness(0, 10, 0, 0);
            Place(CareerAllMainMenu, DownClub, 1, 1);

            UpClub = CreateArrow("IconrightArrow", 0, OnClubClick);
            UpClub.Scale = 0.7;
            UpClub.Margin = new Thickness(0, 0, 0, -5);
            Place(CareerAllMainMenu, UpClub, 1, 1);

            Place(CareerAllMainMenu, CreateHeader("Club", new Thickness(5, 10, 0, 0), OnClubClick), 1, 2);
            Place(CareerAllMainMenu, CreateLine(LayoutOptions.End, new Thickness(1, 0, 1, 10)), 1, 0, 4);
            Place(CareerAllMainMenu, CreateTapArea(OnClubClick), 1, 0, 4);

            ClubMenu = CreateSubMenu(4);

            RB_NLHImage1 = CreateRadio("RadioBtn1", 0, OnClubNLHClick);
            Place(ClubMenu, RB_NLHImage1, 0, 0);
            RB_NLHImage2 = CreateRadio("RadioBtn2", 1, OnClubNLHClick);
            Place(ClubMenu, RB_NLHImage2, 0, 0);
            Place(ClubMenu, CreateOption("NLH", OnClubNLHClick), 0, 1);
            Place(ClubMenu, CreateLine(LayoutOptions.Center, new Thickness(1, 0, 1, 0)), 0, 0, 4, 2);
            Place(ClubMenu, CreateTapArea(OnClubNLHClick), 0, 0, 4);

            RB_PLOImage1 = CreateRadio("RadioBtn1", 1, OnClubPLOClick);
            Place(ClubMenu, RB_PLOImage1, 1, 0);
            RB_PLOImage2 = CreateRadio("RadioBtn2", 0, OnClubPLOClick);
            Place(ClubMenu, RB_PLOImage2, 1, 0);
            Place(ClubMenu, CreateOption("PLO", OnClubPLOClick), 1, 1);
            Place(ClubMenu, CreateLine(LayoutOptions.Center, new Thickness(1, 0, 1, 0)), 1, 0, 4, 2);
            Place(ClubMenu, CreateTapArea(OnClubPLOClick), 1, 0, 4);

            RB_SNGImage1 = CreateRadio("RadioBtn1", 1, OnClubSNGClick);
            Place(ClubMenu, RB_SNGImage1, 2, 0);
            RB_SNGImage2 = CreateRadio("RadioBtn2", 0, OnClubSNGClick);
            Place(ClubMenu, RB_SNGImage2, 2, 0);
            Place(ClubMenu, CreateOption("SNG", OnClubSNGClick), 2, 1);
            Place(ClubMenu, CreateLine(LayoutOptions.Center, new Thickness(1, 0, 1, 0)), 2, 0, 4, 2);
            Place(ClubMenu, CreateTapArea(OnClubSNGClick), 2, 0, 4);

            RB_MTTImage1 = CreateRadio("RadioBtn1", 1, OnClubMTTClick);
            Place(ClubMenu, RB_MTTImage1, 3, 0);
            RB_MTTImage2 = CreateRadio("RadioBtn2", 0, OnClubMTTClick);
            Place(ClubMenu, RB_MTTImage2, 3, 0);
            Place(ClubMenu, CreateOption("MTT", OnClubMTTClick), 3, 1);
            Place(ClubMenu, CreateLine(LayoutOptions.End, new Thickness(1, 0, 1, 0)), 3, 0, 4);
            Place(ClubMenu, CreateTapArea(OnClubMTTClick), 3, 0, 4);

            Place(CareerAllMainMenu, ClubMenu, 2, 1, 2);

            // Lobby section
            DownLG = CreateArrow("IconDownArrow", 0, OnLobbyClick);
            Place(CareerAllMainMenu, DownLG, 3, 1);

            UpLG = CreateArrow("IconrightArrow", 1, OnLobbyClick);
            UpLG.Scale = 0.7;
            UpLG.Margin = new Thickness(0, -7, 0, -5);
            Place(CareerAllMainMenu, UpLG, 3, 1);

            Place(CareerAllMainMenu, CreateHeader("Lobby Game", new Thickness(5, 0, 0, 0), OnLobbyClick), 3, 2);
            Place(CareerAllMainMenu, CreateLine(LayoutOptions.End, new Thickness(1, 0, 1, 10)), 3, 0, 4);
            Place(CareerAllMainMenu, CreateTapArea(OnLobbyClick), 3, 1, 4);

            LobbyMenu = CreateSubMenu(2);

            RB_NLHImageLB = CreateRadio("RadioBtn1", 1, OnLobbyNLHClick);
            Place(LobbyMenu, RB_NLHImageLB, 0, 0);
            RB_NLHImageLB1 = CreateRadio("RadioBtn2", 0, OnLobbyNLHClick);
            Place(LobbyMenu, RB_NLHImageLB1, 0, 0);
            Place(LobbyMenu, CreateOption("NLH", OnLobbyNLHClick), 0, 1);
            Place(LobbyMenu, CreateLine(LayoutOptions.Center, new Thickness(0)), 0, 0, 4, 2);
            Place(LobbyMenu, CreateTapArea(OnLobbyNLHClick), 0, 0, 4);

            RB_PLOImageLB = CreateRadio("RadioBtn1", 1, OnLobbyPLOClick);
            Place(LobbyMenu, RB_PLOImageLB, 1, 0);
            RB_PLOImageLB1 = CreateRadio("RadioBtn2", 0, OnLobbyPLOClick);
            Place(LobbyMenu, RB_PLOImageLB1, 1, 0);
            Place(LobbyMenu, CreateOption("PLO", OnLobbyPLOClick), 1, 1);
            Place(LobbyMenu, CreateLine(LayoutOptions.End, new Thickness(0)), 1, 0, 4);
            Place(LobbyMenu, CreateTapArea(OnLobbyPLOClick), 1, 0, 4);

            Place(CareerAllMainMenu, LobbyMenu, 4, 1, 2);

            // Tournament section
            DownGT = CreateArrow("IconDownArrow", 0, OnGlobalClick);
            Place(CareerAllMainMenu, DownGT, 5, 1);

            UpGT = CreateArrow("IconrightArrow", 1, OnGlobalClick);
            UpGT.Scale = 0.7;
            UpGT.Margin = new Thickness(0, -7, 0, -5);
            Place(CareerAllMainMenu, UpGT, 5, 1);

            Place(CareerAllMainMenu, CreateHeader("Tournament", new Thickness(5, 0, 0, 0), OnGlobalClick), 5, 2);

            tornament = CreateLine(LayoutOptions.End, new Thickness(1, 0, 1, 10));
            tornament.IsVisible = false;
            Place(CareerAllMainMenu, tornament, 5, 0, 4);

            Place(CareerAllMainMenu, CreateTapArea(OnGlobalClick), 5, 1, 3);

            GlobalMenu = CreateSubMenu(2);

            RB_SNGGTImage = CreateRadio("RadioBtn1", 1, OnGlobalSNGClick);
            Place(GlobalMenu, RB_SNGGTImage, 0, 0);
            RB_SNGGTImage1 = CreateRadio("RadioBtn2", 0, OnGlobalSNGClick);
            Place(GlobalMenu, RB_SNGGTImage1, 0, 0);
            Place(GlobalMenu, CreateOption("SNG", OnGlobalSNGClick), 0, 1);
            Place(GlobalMenu, CreateLine(LayoutOptions.Center, new Thickness(0)), 0, 0, 4, 2);
            Place(GlobalMenu, CreateTapArea(OnGlobalSNGClick), 0, 0, 2);

            RB_MTTGTImage = CreateRadio("RadioBtn1", 1, OnGlobalMTTClick);
            Place(GlobalMenu, RB_MTTGTImage, 1, 0);
            RB_MTTGTImage1 = CreateRadio("RadioBtn2", 0, OnGlobalMTTClick);
            Place(GlobalMenu, RB_MTTGTImage1, 1, 0);
            Place(GlobalMenu, CreateOption("MTT", OnGlobalMTTClick), 1, 1);
            Place(GlobalMenu, CreateTapArea(OnGlobalMTTClick), 1, 0, 2);

            Place(CareerAllMainMenu, GlobalMenu, 6, 1, 2);

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Spacing = 0,
                Children = { CareerAllMainMenu }
            };
        }

        /// <summary>
        /// Children added later draw above earlier ones in the same cell, so the tap area added
        /// last in a row covers that row's label and images.
        /// </summary>
        private static void Place(Grid grid, View view, int row, int column, int columnSpan = 1, int rowSpan = 1)
        {
            // Spans default to 1, so callers pass only a span they widen. For example, Place(grid,
            // line, 1, 0, 4) covers all four columns of row 1.
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetColumnSpan(view, columnSpan);
            Grid.SetRowSpan(view, rowSpan);
            grid.Children.Add(view);
        }

        private static void AddTap(View view, EventHandler tapped)
        {
            // A new recognizer is made on each call, so a view that passed through AddTap twice
            // would run the handler twice per tap.
            var recognizer = new TapGestureRecognizer();
            recognizer.Tapped += tapped;
            view.GestureRecognizers.Add(recognizer);
        }

        /// <summary>
        /// The top margin of -10 pulls the sub menu 10 units up, under its section header row.
        /// </summary>
        private static Grid CreateSubMenu(int rows)
        {
            var grid = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, -10, 0, 10)
            };
            // One auto-height row per option; the caller's row indexes must stay below this count.
            for (int row = 0; row < rows; row++)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            return grid;
        }

        /// <summary>
        /// Each section's down and right arrows share one cell. Opacity 1 or 0 decides which of the
        /// pair shows, so the two must always be set as opposites.
        /// </summary>
        private static Image CreateArrow(string source, double opacity, EventHandler tapped)
        {
            // Start alignment pins both images of a pair to the same top-left corner of their
            // shared cell, so they overlap exactly.
            var image = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Source = source,
                Opacity = opacity
            };
            AddTap(image, tapped);
            return image;
        }

        /// <summary>
        /// The margin is passed in because the Club header needs a top margin of 10 to line up with
        /// DownClub, which has the same top margin. The other headers use 0.
        /// </summary>
        private static Label CreateHeader(string text, Thickness margin, EventHandler tapped)
        {
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.White,
                Text = text,
                FontSize = 15,
                Margin = margin
            };
            AddTap(label, tapped);
            return label;
        }

        /// <summary>
        /// Radio state works the same way: RadioBtn1 and RadioBtn2 sit in one cell, and only the
        /// one with opacity 1 is seen. Scale 0.5 halves the drawn size but leaves the laid-out size
        /// unchanged.
        /// </summary>
        private static Image CreateRadio(string source, double opacity, EventHandler tapped)
        {
            // Centered vertically like the option label beside it, so the radio and its text share
            // one line.
            var image = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = source,
                Opacity = opacity,
                Scale = 0.5
            };
            AddTap(image, tapped);
            return image;
        }

        private static Label CreateOption(string text, EventHandler tapped)
        {
            // Font size 14 keeps options one step smaller than the size-15 section headers.
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White,
                Text = text,
                FontSize = 14
            };
            AddTap(label, tapped);
            return label;
        }

        /// <summary>
        /// A 1-unit-high black bar used as a row separator; the vertical option sets which edge of
        /// the row it sits on.
        /// </summary>
        private static RoundedBox CreateLine(LayoutOptions verticalOptions, Thickness margin)
        {
            // CornerRadius 0 keeps the bar square-edged.
            return new RoundedBox
            {
                HeightRequest = 1,
                VerticalOptions = verticalOptions,
                Margin = margin,
                BackgroundColor = Color.Black,
                CornerRadius = 0
            };
        }

        /// <summary>
        /// A transparent box stretched across a row so a tap anywhere in it reaches the handler,
        /// not just on the text or image.
        /// </summary>
        private static BoxView CreateTapArea(EventHandler tapped)
        {
            // The background is transparent, but the box stays visible and accepts input, so it
            // still receives taps.
            var area = new BoxView { BackgroundColor = Color.Transparent };
            AddTap(area, tapped);
            return area;
        }
    }
}
