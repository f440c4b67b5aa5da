// Base of the club popups that no file of the first commit held (ClubChips, ClubRating, ClubSendVIP ...):
// each is written in its plainest form, a titled column of named views built in code.
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
    public abstract class ClubPlainPopup : PopupPage
    {
        /// <summary>
        /// Each Add call appends to this column, so views stack top to bottom in call order beneath
        /// the title label.
        /// </summary>
        protected readonly StackLayout Body = new StackLayout { Padding = new Thickness(10) };

        protected ClubPlainPopup(string title)
        {
            // An alpha of 153 out of 255 makes the dark backdrop about 60% opaque.
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            Body.Children.Add(new Label { Text = title, FontSize = 18, TextColor = Color.White });
            // The column sits in a ScrollView, so a long list of views can scroll.
            Content = new ScrollView { Content = Body };
        }

        protected T Add<T>(T view, string name) where T : View
        {
            // The view's name is stored in StyleId, for example "BtnClose".
            view.StyleId = name;
            Body.Children.Add(view);
            return view;
        }

        protected Label AddLabel(string name, string path, string format = null)
        {
            var label = Add(new Label { TextColor = Color.White }, name);
            // With a null format the raw value is shown; with "ID : {0}" and a value of 42, the
            // text reads "ID : 42".
            label.SetBinding(Label.TextProperty, path, stringFormat: format);
            return label;
        }

        protected Entry AddEntry(string name, string placeholder, string path)
        {
            var entry = Add(new Entry { Placeholder = placeholder }, name);
            // If path is null, the entry is unbound and its text stays only in the view.
            if (path != null)
                entry.SetBinding(Entry.TextProperty, path, BindingMode.TwoWay);
            return entry;
        }

        protected Button AddButton(string name, string text, Action onClick)
        {
            var button = Add(new Button { Text = text }, name);
            // The handler ignores the sender and the event args, and calls onClick on every click.
            button.Clicked += (s, e) => onClick();
            return button;
        }

        /// <summary>A list whose rows show the given members of each item, one label each.</summary>
        protected ListView AddList(string name, Action<object> onTap, params string[] paths)
        {
            // The template runs once for each row and builds one label for each path, side by side
            // in the order the paths were given.
            var list = Add(new ListView { HasUnevenRows = true, ItemTemplate = new DataTemplate(() =>
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                foreach (var path in paths)
                {
                    var cell = new Label { TextColor = Color.White };
                    cell.SetBinding(Label.TextProperty, path);
                    row.Children.Add(cell);
                }
                return new ViewCell { View = row };
            }) }, name);
            // Without onTap, taps do nothing; with it, a null item is skipped and otherwise the
            // tapped data item is passed on.
            if (onTap != null)
                list.ItemTapped += (s, e) => { if (e.Item != null) onTap(e.Item); };
            return list;
        }

        /// <summary>
        /// PopAsync removes whichever popup is on top of the popup stack.
        /// </summary>
        protected void AddClose() => AddButton("BtnClose", "Close", () => PopupNavigation.PopAsync());
    }
}
