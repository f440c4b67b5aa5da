/*
 * Picks a chat row template for each Message: rows whose IsIncoming is true get the start-aligned
 * dark bubble, and every other item, including null or a non-Message, gets the end-aligned green
 * one. Both templates are built once per selector and then reused for every row.
 */
using Garmerel.Models;
using Xamarin.Forms;

namespace Garmerel.CustomCells
{
    /// <summary>Chat rows: messages from others on the left, mine on the right.</summary>
    public class MyDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate incoming = MessageTemplate(LayoutOptions.Start, Color.FromHex("#363E4E"));
        readonly DataTemplate outgoing = MessageTemplate(LayoutOptions.End, Color.FromHex("#1E6B3A"));

        /// <summary>
        /// For a non-Message item the cast gives null, so IsIncoming reads as null, "== true" is
        /// false, and the row is treated as outgoing.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            (item as Message)?.IsIncoming == true ? incoming : outgoing;

        /// <summary>
        /// The lambda runs each time a cell is made, so every row gets its own labels bound to its
        /// own Message.
        /// </summary>
        static DataTemplate MessageTemplate(LayoutOptions side, Color background) => new DataTemplate(() =>
        {
            var name = new Label { FontSize = 10, TextColor = Color.Gray, HorizontalOptions = side };
            name.SetBinding(Label.TextProperty, nameof(Message.TimeNPlayerName));
            var text = new Label { TextColor = Color.White };
            text.SetBinding(Label.TextProperty, nameof(Message.Text));
            // The bubble uses the same side as the name label, so the name line and the bubble sit
            // on one edge.
            var bubble = new Frame { Padding = 6, CornerRadius = 6, HasShadow = false, BackgroundColor = background, HorizontalOptions = side, Content = text };
            return new ViewCell { View = new StackLayout { Padding = new Thickness(6, 2), Spacing = 1, Children = { name, bubble } } };
        });
    }
}
