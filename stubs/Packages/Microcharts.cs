// Stand-in for Microcharts and Microcharts.Forms: a chart holds its entries (LineChart, the kind MChartModels' modes belong to); ChartView shows one; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Microcharts
{
    public class Entry
    {
        public Entry(float value)
        {
            Value = value;
        }

        public float Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
    }

    public abstract class Chart
    {
        IEnumerable<Entry> entries = Enumerable.Empty<Entry>();

        public IEnumerable<Entry> Entries
        {
            get { return entries; }
            set { entries = value ?? Enumerable.Empty<Entry>(); }
        }
    }

    public class LineChart : Chart
    {
    }
}

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty =
            BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView));

        public Chart Chart
        {
            get { return (Chart)GetValue(ChartProperty); }
            set { SetValue(ChartProperty, value); }
        }
    }
}
