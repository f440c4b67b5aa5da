/*
 * Draws a picture with centred white text on top of it inside a TouchView, so touch handling comes
 * from the base class and this class owns only what is drawn. The two bindable properties keep
 * nothing beyond the property store: their change callbacks copy each new value straight into the
 * private Image or Label.
 */
using TouchEffect;
using Xamarin.Forms;

namespace Garmerel.Views.ActionButton
{
    /// <summary>The app's image button: a picture with a caption over it that shrinks while pressed.</summary>
    public class SubmitImage : TouchView
    {
        public static readonly BindableProperty RegularSourceProperty =
            BindableProperty.Create(nameof(RegularSource), typeof(ImageSource), typeof(SubmitImage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SubmitImage)bindable).image.Source = (ImageSource)newValue);

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(SubmitImage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SubmitImage)bindable).label.Text = (string)newValue);

        readonly Image image = new Image { Aspect = Aspect.AspectFit };
        readonly Label label = new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public SubmitImage()
        {
            // A Grid with no row or column definitions puts both children in its single cell, and
            // the label, added second, is drawn over the image.
            Content = new Grid { Children = { image, label } };
        }

        public ImageSource RegularSource
        {
            get { return (ImageSource)GetValue(RegularSourceProperty); }
            set { SetValue(RegularSourceProperty, value); }
        }

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }
    }
}
