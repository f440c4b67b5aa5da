/*
 * Builds the row template for a tournament ranking list. Each row is a ViewCell holding a one-row,
 * four-column grid of labels bound to the item's PlayerRank, PlayerName, Chips and
 * RebuyAddonCount. The chips label takes a converter found by key, first in the page's resources
 * and then in the application's. CreateRankingLabel gives all four labels the same styling.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.UtilityClasses;
using Garmerel.Models;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace Garmerel.Views.GlobalTournaments
{
    public partial class RunningTourneyInfo : Rg.Plugins.Popup.Pages.PopupPage
    {
        private DataTemplate CreateRankingItemTemplate()
        {
            // The factory runs each time the list creates a cell, so the grid, the labels and the
            // converter lookup are repeated for every row.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(0) };
                // Four equal star weights split the width evenly: 25 of 100 parts, a quarter each.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });

                var lblRank = CreateRankingLabel();
                lblRank.SetBinding(Label.TextProperty, "PlayerRank");
                grid.Children.Add(lblRank, 0, 0);

                var lblName = CreateRankingLabel();
                lblName.SetBinding(Label.TextProperty, "PlayerName");
                grid.Children.Add(lblName, 1, 0);

                object converter;
                // If the key is in neither dictionary, or the value found is not an
                // IValueConverter, the cast below gives null and the binding shows Chips without a
                // converter.
                if (!Resources.TryGetValue("doubleToStringConverter", out converter) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("doubleToStringConverter", out converter);
                }
                var lblChips = CreateRankingLabel();
                lblChips.SetBinding(Label.TextProperty, new Binding("Chips", converter: converter as IValueConverter));
                grid.Children.Add(lblChips, 2, 0);

                var lblRebuy = CreateRankingLabel();
                lblRebuy.SetBinding(Label.TextProperty, "RebuyAddonCount");
                grid.Children.Add(lblRebuy, 3, 0);

                return new ViewCell { View = grid };
            });
        }

        private static Label CreateRankingLabel()
        {
            return new Label
            {
                TextColor = Color.White,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }
    }
}
