/*
 * Shows three jackpot reward tables in a popup. Each time the popup appears, it asks the view
 * model for the jackpot settings and gives the NLH, PLO and cooler collections to three lists as
 * their item sources. Rows are built in code, not markup. The NLH and PLO lists share one
 * six-column level layout, and the cooler list uses its own three-column layout. Every row is a
 * single fixed 30-unit grid row of white 12-point labels, bound by property name to its list item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using Garmerel.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Garmerel.ViewModels.Club;

namespace Garmerel.Views.Club
{
    public partial class ClubJackpotPopup : PopupPage
    {
        /// <summary>
        /// One view model instance lives as long as the page, so every appearance reuses it for the
        /// settings request.
        /// </summary>
        ClubAdminViewModel vm = new ClubAdminViewModel();

        /// <summary>
        /// async void lets the override await the fetch. The lists are filled only after the
        /// request completes, so until then they keep whatever they held from an earlier
        /// appearance.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var settings = await vm.ShowJackpotSettings();
            // A null result leaves all three lists as they were instead of clearing them.
            if (settings == null) return;
            NLHList.ItemsSource = settings.NLHJackpot;
            PLOList.ItemsSource = settings.PLOJackpot;
            CoolerList.ItemsSource = settings.CoolerJackpot;
        }

        void OnBtnClosePopup(object sender, System.EventArgs args) { PopupNavigation.PopAsync(); }

        /// <summary>
        /// The explanation popup is pushed above this one, which stays open beneath it.
        /// </summary>
        async void OnIconInfo(object sender, System.EventArgs args) { await PopupNavigation.PushAsync(new JackpotExplaination()); }

        /// <summary>
        /// Each call builds a fresh template, and CreateContent runs its factory once, so every
        /// call returns a new ViewCell.
        /// </summary>
        object LoadNLHItemTemplate() => CreateJackpotLevelTemplate().CreateContent();

        object LoadPLOItemTemplate() => CreateJackpotLevelTemplate().CreateContent();

        /// <summary>
        /// A cooler row: the NLH and PLO rewards under the two column headers.
        /// </summary>
        object LoadCoolerItemTemplate()
        {
            // The star widths add up to 100 (60+20+20). Nothing is placed in the wide first
            // column, so the NLH value sits at 60–80% of the row width and the PLO value at
            // 80–100%.
            var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            // This uses the same fixed 30-unit height as the level rows, so cooler rows match the
            // other two tables.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            var nlh = new Label { TextColor = Color.White, FontSize = 12, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            nlh.SetBinding(Label.TextProperty, "NLH");
            grid.Children.Add(nlh, 1, 0);
            var plo = new Label { TextColor = Color.White, FontSize = 12, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            plo.SetBinding(Label.TextProperty, "PLO");
            grid.Children.Add(plo, 2, 0);
            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Builds the row template shared by the NLH and PLO lists. Each row item needs
        /// RewardLevel, Quads, StraightFlush and RoyalFlush properties for the labels to show text.
        /// </summary>
        private DataTemplate CreateJackpotLevelTemplate()
        {
            // The factory runs once per row the list realizes, so every row gets its own grid and
            // labels; sharing views across rows would leave only one row showing them.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0)
                };
                // Star widths 2+30+22+22+22+2 = 100, so each weight reads as a percentage: 2% side
                // gutters, 30% for the level, 22% per hand payout.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                // A fixed 30-unit row keeps every level the same height regardless of label
                // content.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // The level name is left-aligned with a 5-unit inset and does not wrap, so it
                // stays on one line inside the fixed row. The three payout labels are centred
                // instead.
                var rewardLevelLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = LineBreakMode.NoWrap
                };
                rewardLevelLabel.SetBinding(Label.TextProperty, "RewardLevel");
                // Column 0 is left empty as the left gutter; content starts at column 1 and column
                // 5 stays empty on the right.
                grid.Children.Add(rewardLevelLabel, 1, 0);

                // Payout labels go in columns 2, 3 and 4, each 22% wide, in the order Quads,
                // Straight Flush, Royal Flush.
                var quadsLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                quadsLabel.SetBinding(Label.TextProperty, "Quads");
                grid.Children.Add(quadsLabel, 2, 0);

                var straightFlushLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                straightFlushLabel.SetBinding(Label.TextProperty, "StraightFlush");
                grid.Children.Add(straightFlushLabel, 3, 0);

                var royalFlushLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                royalFlushLabel.SetBinding(Label.TextProperty, "RoyalFlush");
                grid.Children.Add(royalFlushLabel, 4, 0);

                // Returning a ViewCell makes this template fit a ListView's ItemTemplate.
                return new ViewCell { View = grid };
            });
        }
    }
}
