/*
 * Builds the per-item layout for the list `headlist` in a popup page. Each item becomes a padded
 * two-row grid. The top row holds a player-name label, an operation label and an amount label, all
 * bound to properties of the item. The second row holds a label bound to `Name` and seven images
 * that all show the same bound image source. The only setup order that matters is that the XAML
 * loads before the template is assigned.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// For binding in code
    /// https://stackoverflow.com/questions/41171717/binding-grid-to-collection-of-lists-in-the-code-behind
    /// https://stackoverflow.com/questions/48034890/dynamically-add-a-new-row-definitions-to-a-grid-using-code-behind-in-xamarin-fo
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : PopupPage
    {
        public PlayerHandHistory()
        {
            // Loads the XAML and assigns its named elements, including `headlist`, so it has to
            // run before `headlist` is used below.
            InitializeComponent();
            /////For binding in code-behind
            headlist.ItemTemplate = new DataTemplate(() =>
            {
                // The factory runs each time the list needs a new item view, so every item gets
                // its own labels, images and grid. Each binding path resolves against that item's
                // BindingContext.
                Label lblseatno = new Label()
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // All four labels also bind `TextColor`, so a single item property colours the
                // whole text of the row.
                lblseatno.SetBinding(Label.TextProperty, "Name");
                lblseatno.SetBinding(Label.TextColorProperty, "TextColor");
                Label lblPlayerName = new Label()
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                lblPlayerName.SetBinding(Label.TextProperty, "PlayerName");
                lblPlayerName.SetBinding(Label.TextColorProperty, "TextColor");
                Label lbloperation = new Label()
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Binding paths are matched by name at runtime. This string has to match the
                // item's property name exactly, because a mismatch raises no compile error and
                // just leaves the label blank.
                lbloperation.SetBinding(Label.TextProperty, "operstion");
                lbloperation.SetBinding(Label.TextColorProperty, "TextColor");
                Label lblAmount = new Label()
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 0, 5, 0)
                };
                // The page's own Resources are checked first, then the application's. The lookup
                // runs per created item, not once in the constructor.
                object doubleToStringConverter;
                if (!Resources.TryGetValue("doubleToStringConverter", out doubleToStringConverter))
                    Application.Current.Resources.TryGetValue("doubleToStringConverter", out doubleToStringConverter);
                // If neither dictionary holds the key, the out value is null. The cast then yields
                // a null converter and the amount binds without one.
                lblAmount.SetBinding(Label.TextProperty, "TotalAmount", converter: (IValueConverter)doubleToStringConverter);
                lblAmount.SetBinding(Label.TextColorProperty, "TextColor");
                // All seven images bind `ImagecardSource`, so for a given item they show the same
                // picture. They differ only in StyleId, column and horizontal alignment.
                Image imgcollect1 = new Image()
                {
                    StyleId = "OnClickHandHistoryImage",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.End
                };
                imgcollect1.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect2 = new Image()
                {
                    StyleId = "OnClickH",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                imgcollect2.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect3 = new Image()
                {
                    StyleId = "OnClick12",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                imgcollect3.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect4 = new Image()
                {
                    StyleId = "OnClick13",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                imgcollect4.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect5 = new Image()
                {
                    StyleId = "OnClick14",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                imgcollect5.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect6 = new Image()
                {
                    StyleId = "OnClick15",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                imgcollect6.SetBinding(Image.SourceProperty, "ImagecardSource");
                Image imgcollect7 = new Image()
                {
                    StyleId = "OnClick16",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.End
                };
                imgcollect7.SetBinding(Image.SourceProperty, "ImagecardSource");
                // Zero spacing plus a padding of 4 on every side means a cell is at least 20 + 40
                // + 8 = 68 units tall.
                var grid = new Grid()
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(4)
                };
                // Both rows have fixed heights: 20 for the text row and 40 for the image row.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLengthTypeConverter().ConvertFromInvariantString("40") });
                // The eleven star columns total 111 parts and split the width in proportion. For
                // example, column 0 gets 8/111 of the width, column 7 gets 3/111, and column 10
                // gets 14/111, the largest share.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("8*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("7*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("3*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("10*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("9*") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLengthTypeConverter().ConvertFromInvariantString("14*") });
                // This overload takes the column first, then the row. It puts the `Name` label in
                // column 0 of the second row, below the player-name label.
                grid.Children.Add(lblseatno, 0, 1);
                lblseatno.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                // This overload takes left, right, top and bottom, with the right and bottom edges
                // exclusive. The player name therefore spans columns 0–2 of row 0, and the
                // operation label below spans columns 3–5.
                grid.Children.Add(lblPlayerName, 0, 3, 0, 1);
                lblPlayerName.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                grid.Children.Add(lbloperation, 3, 6, 0, 1);
                lbloperation.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                // The amount sits alone in column 10 of row 0, the widest column. With
                // EndAndExpand and a right margin of 5, it lines up against the right edge.
                grid.Children.Add(lblAmount, 10, 0);
                lblAmount.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                // The images fill columns 1, 2, 4, 5, 6, 8 and 9 of the second row. Columns 3, 7
                // and 10 of that row stay empty.
                grid.Children.Add(imgcollect1, 1, 1);
                grid.Children.Add(imgcollect2, 2, 1);
                grid.Children.Add(imgcollect3, 4, 1);
                grid.Children.Add(imgcollect4, 5, 1);
                grid.Children.Add(imgcollect5, 6, 1);
                grid.Children.Add(imgcollect6, 8, 1);
                grid.Children.Add(imgcollect7, 9, 1);
                // The returned grid becomes the view for one list item.
                return grid;
            });
        }
    }
}
