/*
 * Builds a vertical stack of views, one per item of ItemsSource, from ItemTemplate. Refill runs
 * whenever either property is set. It clears the stack and builds every child again, so a swapped
 * collection shows at once. Items later added to or removed from the same collection do not
 * appear, because only setting the property triggers Refill.
 */
using System.Collections;
using Xamarin.Forms;

namespace Garmerel.CustomControls
{
    /// <summary>Repeats ItemTemplate for each of ItemsSource, one under the other.</summary>
    public class RepeaterView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterView), null, propertyChanged: Refill);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView), null, propertyChanged: Refill);

        public static readonly BindableProperty NoOfColumnsProperty =
            BindableProperty.Create(nameof(NoOfColumns), typeof(string), typeof(RepeaterView), "1");

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public string NoOfColumns
        {
            get { return (string)GetValue(NoOfColumnsProperty); }
            set { SetValue(NoOfColumnsProperty, value); }
        }

        /// <summary>
        /// Both properties call this handler, so setting them in either order works. The first call
        /// returns early while the other property is still null.
        /// </summary>
        static void Refill(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (RepeaterView)bindable;
            // The stack is cleared before the null check. Setting either property to null
            // therefore empties the view instead of leaving the old rows.
            view.Children.Clear();
            if (view.ItemsSource == null || view.ItemTemplate == null)
                return;
            foreach (var item in view.ItemsSource)
            {
                // A DataTemplateSelector is asked once per item, so one repeater can mix rows, as
                // MyDataTemplateSelector does for chat.
                var template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, view) : view.ItemTemplate;
                var content = template.CreateContent();
                // ViewCell templates made for ListView are unwrapped to their View so they can sit
                // in a StackLayout. Any other content is cast to View, and that cast throws if the
                // content is not a View.
                var child = content is ViewCell cell ? cell.View : (View)content;
                // The context is set by hand because no ListView is present to give each row its
                // item.
                child.BindingContext = item;
                view.Children.Add(child);
            }
        }
    }
}
