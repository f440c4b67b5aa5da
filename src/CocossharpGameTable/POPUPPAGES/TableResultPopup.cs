/*
 * Builds two ListViews from the caller's sequences. Player rows show name, buy-in and winnings,
 * and watcher rows show only the name, both built by Row. The close icon pops the popup, and every
 * disappearance raises PopupClose so the owner hears of it however the popup went away.
 */
using System;
using System.Collections;
using Garmerel.UtilityClasses;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// The cash table's results (the rank icon): each player's buy-in and winnings, and the watchers,
    /// as the layer keeps them from TABLEINFOPLAYER and TABLEINFOWATCHER (rows of TableResult).
    /// </summary>
    public class TableResultPopup : PopupPage
    {
        public event PopupCloseDelegate PopupClose;
        ListView PlayerList, WatcherList;
        Image ImgClosePopup;

        /// <summary>
        /// Both sequences are non-generic, so items are matched only by property name. Player items
        /// need PlayerName, BuyIn and Winnings; watcher items need PlayerName.
        /// </summary>
        public TableResultPopup(IEnumerable players, IEnumerable watchers)
        {
            CloseWhenBackgroundIsClicked = false;
            // The DataTemplate calls its factory for each cell, so every row gets its own labels
            // from Row.
            PlayerList = new ListView { ItemsSource = players, ItemTemplate = new DataTemplate(() => Row("PlayerName", "BuyIn", "Winnings")) };
            WatcherList = new ListView { ItemsSource = watchers, ItemTemplate = new DataTemplate(() => Row("PlayerName")) };
            ImgClosePopup = new Image { Source = "PopupClose1", HorizontalOptions = LayoutOptions.End };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#292D33"),
                Padding = 10,
                Children =
                {
                    ImgClosePopup,
                    new Label { Text = "Player / Buy-in / Winnings", TextColor = Color.White },
                    PlayerList,
                    new Label { Text = "Watchers", TextColor = Color.White },
                    WatcherList
                }
            };
        }

        /// <summary>
        /// Adds one white label per path, left to right in argument order, and binds each to that
        /// path on the cell's item. For example, Row("PlayerName", "BuyIn", "Winnings") yields
        /// three labels in that order.
        /// </summary>
        static ViewCell Row(params string[] paths)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var path in paths)
            {
                var label = new Label { TextColor = Color.White };
                label.SetBinding(Label.TextProperty, new Binding(path));
                row.Children.Add(label);
            }
            return new ViewCell { View = row };
        }

        void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableResultPopup OnBtnClosePopup " + ex.Message + ex.StackTrace);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This is raised after the base handler on every disappearance, whether from the close
            // icon or any other pop; with no subscriber, nothing happens.
            PopupClose?.Invoke();
        }
    }
}
