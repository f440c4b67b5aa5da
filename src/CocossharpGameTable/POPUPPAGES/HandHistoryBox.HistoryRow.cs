/*
 * Builds the visual row for one entry of a hand history list as a ViewCell holding a single grid.
 * The grid has ten star-sized columns whose weights add up to 100, so each unit is one percent of
 * the row width. Its rows are a fixed 82-unit content row and a 3-unit row that no child is placed
 * in. Bind attaches data bindings inline, so player cards, community cards, hand number and player
 * name come from the item's properties. The community card images pass their values through a
 * converter looked up in resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using Garmerel.UtilityClasses;
namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class HandHistoryBox : PopupPage
    {
        /// <summary>
        /// Being generic, it returns the same concrete view type it receives, so a bound view can
        /// be created and added inside a collection initializer in one expression.
        /// </summary>
        private static T Bind<T>(T target, BindableProperty property, BindingBase binding) where T : BindableObject
        {
            // The binding path is resolved against the view's BindingContext, which for a list row
            // is normally the item that the cell shows.
            target.SetBinding(property, binding);
            return target;
        }

        /// <summary>
        /// Each call builds a new ViewCell with its own views and bindings, so rows never share
        /// view instances.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Stays null if the key is found in neither resource dictionary.
            object cardConverterResource;
            // The page's own resources are searched first; application resources are only a
            // fallback, and only when an Application instance exists.
            if (!Resources.TryGetValue("cardConverter", out cardConverterResource) && Application.Current != null)
                Application.Current.Resources.TryGetValue("cardConverter", out cardConverterResource);
            // A missing resource or one that is not an IValueConverter both give null here; the
            // community card bindings then pass their raw values to Image.Source.
            var cardConverter = cardConverterResource as IValueConverter;

            // Grid children added with four numbers use left, right, top and bottom, so "0, 10, 0,
            // 1" spans columns 0 to 9 in row 0. Children added with two numbers use column and
            // row. The three MyCard images share column 1 and differ only in margin: a left margin
            // of 2, 13 or 23 is matched by the same negative right margin, and a top of 20 by a
            // bottom of -20. This shifts each card sideways and down by those amounts, so the
            // cards overlap in a stagger. The two labels with empty Text carry no binding.
            return new ViewCell()
            {
                View=new Grid()
                {
                    StyleId="ClubGrid",
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("5*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("6*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("12*")},
                        new ColumnDefinition(){ Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("5*")}
                        },
                        RowDefinitions =
                        {
                            new RowDefinition(){ Height= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("82")},
                            new RowDefinition(){ Height= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("3")}
                        },
                        Children =
                        {
                           { new Image(){ Source="HandCardsBG",Aspect= Aspect.Fill,VerticalOptions= LayoutOptions.StartAndExpand,HorizontalOptions= LayoutOptions.StartAndExpand,Margin=new Thickness(5,5,5,5)}, 0, 10, 0, 1 },
                           { Bind(new Image(){ Margin=new Thickness(2,20,-2,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("MyCard1")), 1, 0 },
                           { Bind(new Image(){ Margin=new Thickness(13,20,-13,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center,IsVisible=true}, Image.SourceProperty, new Binding("MyCard2")), 1, 0 },
                         { Bind(new Image(){ Margin=new Thickness(23,20,-23,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center,IsVisible=true}, Image.SourceProperty, new Binding("MyCard3")), 1, 0 },
                         { Bind(new Image(){ Margin=new Thickness(3.5,20,-3.5,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("MyCard4")), 2, 0 },
                            { Bind(new Image(){ Margin=new Thickness(0,20,0,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("OpenCard1", converter: cardConverter)), 4, 0 },
                            { Bind(new Image(){ Margin=new Thickness(0,20,0,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("OpenCard2", converter: cardConverter)), 5, 0 },
                           { Bind(new Image(){ Margin=new Thickness(0,20,0,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("OpenCard3", converter: cardConverter)), 6, 0 },
                           { Bind(new Image(){ Margin=new Thickness(0,20,0,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("OpenCard4", converter: cardConverter)), 7, 0 },
                         { Bind(new Image(){ Margin=new Thickness(0,20,0,-20),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Center}, Image.SourceProperty, new Binding("OpenCard5", converter: cardConverter)), 8, 0 },
                             { Bind(new Label(){ Margin=new Thickness(10,5,0,0),VerticalOptions= LayoutOptions.Start,HorizontalOptions= LayoutOptions.Start,FontSize= 8,TextColor= Color.White}, Label.TextProperty, new Binding("HandNumber", stringFormat: "Hands ID: {0}")), 0, 10, 0, 1 },
                           { Bind(new Label(){ Margin=new Thickness(10,0,0,6),VerticalOptions= LayoutOptions.End,HorizontalOptions= LayoutOptions.Start,FontSize= 8,TextColor= Color.White}, Label.TextProperty, new Binding("PlayerName")), 0, 6, 0, 1 },
                             { new Label(){ Margin=new Thickness(0,0,0,5),VerticalOptions= LayoutOptions.End,HorizontalOptions= LayoutOptions.Center,Text="",FontSize= 8,TextColor= Color.White}, 0, 10, 0, 1 },
                            { new Label(){ Margin=new Thickness(0,0,10,5),VerticalOptions= LayoutOptions.End,HorizontalOptions= LayoutOptions.End,Text="",FontSize= 8,TextColor=new Color(245.0/ 255,99.0/255,96.0/255,1)}, 0, 10, 0, 1 }
                        },
                        RowSpacing=0,
                        ColumnSpacing=0,
                        Padding=new Thickness(0)
                                }
};
        }
    }
}
