// Stand-in for XFShapeView: a view that holds a shape's outline and colours; nothing is drawn.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace XFShapeView
{
    public enum ShapeType
    {
        Box,
        Path
    }

    public class ShapeView : ContentView
    {
        public ShapeType ShapeType { get; set; }
        public Color Color { get; set; } = Color.Default;
        public Color BorderColor { get; set; } = Color.Default;
        public float BorderWidth { get; set; }
        public ObservableCollection<Point> Points { get; set; }
    }
}
