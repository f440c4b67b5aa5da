/*
 * Builds the row template for the hand-history popup: each row is a one-row, six-column grid whose
 * images and labels bind to one history entry's position, nickname, action type, action amount and
 * current credit. Converters are looked up by key through GetConverter, which checks the page's
 * own resources before the application's.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.ActionButton;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage
    {
        TapGestureRecognizer handHistorySubmit;
        TapGestureRecognizer headHistoryClose;

        /// <summary>
        /// The factory lambda runs each time the list creates a row, so every row gets its own grid
        /// and controls, and the bindings resolve against that row's item as BindingContext.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid gridLayout = new Grid() { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(4, 4, 4, 4) };
                // A single fixed row of 20 units; with 4 units of padding on each side the row is
                // 28 units tall.
                gridLayout.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                // The star widths 15, 35, 15, 15, 10 and 10 add up to 100, so each is a percentage
                // of the width inside the padding. For example, a 308-wide grid leaves 300, so the
                // name column gets 105 and each of the last two gets 30.
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("15*") });
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35*") });
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("15*") });
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("15*") });
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                gridLayout.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("10*") });

                Image imgPlayerPositon = new Image() { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(0, 0, 5, 0) };
                Grid.SetRow(imgPlayerPositon, 0);
                Grid.SetColumn(imgPlayerPositon, 0);
                // The image source comes from the PlayerPosition value passed through the
                // converter found under that key.
                imgPlayerPositon.SetBinding(Image.SourceProperty, new Binding("PlayerPosition", converter: GetConverter("HHPlayerPosition")));
                gridLayout.Children.Add(imgPlayerPositon);

                Label lblPlayerName = new Label() { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.White };
                Grid.SetRow(lblPlayerName, 0);
                Grid.SetColumn(lblPlayerName, 1);
                lblPlayerName.SetBinding(Label.TextProperty, new Binding("Nickname"));
                gridLayout.Children.Add(lblPlayerName);

                Image imgPlayerAction = new Image() { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(0, 0, 5, 0) };
                Grid.SetRow(imgPlayerAction, 0);
                Grid.SetColumn(imgPlayerAction, 2);
                imgPlayerAction.SetBinding(Image.SourceProperty, new Binding("ActionType", converter: GetConverter("HHPlayerAction")));
                gridLayout.Children.Add(imgPlayerAction);

                Label lblPlayerAction = new Label() { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.White };
                Grid.SetRow(lblPlayerAction, 0);
                Grid.SetColumn(lblPlayerAction, 3);
                Grid.SetColumnSpan(lblPlayerAction, 2);
                // The converter runs first, and the F2 format string is applied to its result.
                lblPlayerAction.SetBinding(Label.TextProperty, new Binding("ActionAmount", converter: GetConverter("doubleToStringConverter"), stringFormat: "{0:F2}"));
                gridLayout.Children.Add(lblPlayerAction);


                // End alignment pushes the credit amount to the right edge of the columns it
                // covers, starting at column 4.
                Label lblPlayerBalanceAmount = new Label() { HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.White };
                Grid.SetRow(lblPlayerBalanceAmount, 0);
                Grid.SetColumn(lblPlayerBalanceAmount, 4);
                Grid.SetColumnSpan(lblPlayerBalanceAmount, 2);
                lblPlayerBalanceAmount.SetBinding(Label.TextProperty, new Binding("PlayerCurrentCredit", converter: GetConverter("doubleToStringConverter"), stringFormat: "{0:F2}"));
                gridLayout.Children.Add(lblPlayerBalanceAmount);

                return gridLayout;
            });
        }

        /// <summary>
        /// The page's resources take precedence, so a page-level converter overrides an
        /// application-level one with the same key. The cast fails with an exception if the value
        /// stored under the key is not an IValueConverter.
        /// </summary>
        private IValueConverter GetConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (IValueConverter)value;
            // Used when the page has no resources or no entry for the key. The application
            // dictionary is indexed directly, so a key missing from both places is not caught
            // here.
            return (IValueConverter)Application.Current.Resources[key];
        }

        private async void ReloadData()
        {
        }
    }
}
