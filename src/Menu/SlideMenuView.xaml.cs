/*
 * Shows a bound menu list over a drawn outline and passes item taps on to subscribers. The
 * constructor builds the outline ShapeView and puts it in the grid beneath the XAML menu element.
 * Setting MenuList resizes the view and the outline from the item count and rebuilds the outline's
 * points. Handle_ItemTapped re-raises list taps as ListItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFShapeView;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SlideMenuView : ContentView
    {
        ShapeView path;

        public static readonly BindableProperty MenuListProperty =
            BindableProperty.Create("MenuList", typeof(ObservableCollection<Item>), typeof(SlideMenuView), defaultValue: null,
                BindingMode.TwoWay, null, OnListValueChnaged);

        /// <summary>
        /// Height is 36 units per item plus 4, so 5 items give 5*35+5+4 = 184. The outline copies
        /// that height and the view's current WidthRequest, so its width follows whatever was set
        /// before MenuList.
        /// </summary>
        static void OnListValueChnaged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                ((SlideMenuView)bindable).HeightRequest = ((SlideMenuView)bindable).MenuList.Count * 35 + ((SlideMenuView)bindable).MenuList.Count + 4;
                ((SlideMenuView)bindable).path.HeightRequest = ((SlideMenuView)bindable).HeightRequest;
                ((SlideMenuView)bindable).path.WidthRequest = ((SlideMenuView)bindable).WidthRequest;

                ((SlideMenuView)bindable).path.Points = setPathValues(((SlideMenuView)bindable).path.WidthRequest, ((SlideMenuView)bindable).path.HeightRequest);
            }
        }

        /// <summary>
        /// This is a property for Bindable to get the items in Menu List
        /// </summary>
        public ObservableCollection<Item> MenuList
        {
            get { return (ObservableCollection<Item>)GetValue(MenuListProperty); }
            set { SetValue(MenuListProperty, value); }
        }

        /// <summary>
        /// This Event is triggered when the User taps any item in the ListMenu
        /// </summary>
        public event EventHandler ListItemClicked;

        public SlideMenuView()
        {
            InitializeComponent();

            // Bindings in the XAML resolve against this view's own properties, such as MenuList.
            BindingContext = this;

            path = new ShapeView()
            {
                ShapeType = ShapeType.Path,
                Color = Color.FromHex("#2F363E"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderWidth = 1,
                BorderColor = Color.FromHex("0056A8"),
                Margin = new Thickness(0, -6, 0, 0)
            };

            // The outline shares cell (0,0) with the menu. Because it is added after the menu,
            // RaiseChild is needed to bring the menu back on top.
            Grid.SetRow(path, 0);
            Grid.SetColumn(path, 0);

            GRDSlideMenu.Children.Add(path);
            GRDSlideMenu.RaiseChild(SlideMenu);
        }

        /// <summary>
        /// Traces a rectangle inset by 5 at the top, with a small upward triangle tipped at (20,0)
        /// near the left. For width 200 and height 184 the points are (0,5), (0,183), (198,183),
        /// (198,179), (198,5), (25,5), (20,0), (15,5).
        /// </summary>
        static ObservableCollection<Point> setPathValues(double width, double height)
        {
            ObservableCollection<Point> pointList = new ObservableCollection<Point>();
            pointList.Add(new Point(0, 5));
            pointList.Add(new Point(0, height - 1));
            pointList.Add(new Point(width - 2, height - 1));
            pointList.Add(new Point(width - 2, height - 5));
            pointList.Add(new Point(width - 2, 5));
            pointList.Add(new Point(25, 5));
            pointList.Add(new Point(20, 0));
            pointList.Add(new Point(15, 5));

            return pointList;
        }

        void Handle_ItemTapped(object obj, ItemTappedEventArgs args)
        {
            // Passes on the list's own sender and tap arguments unchanged.
            ListItemClicked?.Invoke(obj, args);
        }
    }
}
