// Stand-in for the TouchEffect package: TouchView, a view that raises Completed when it is tapped.
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace TouchEffect.EventArgs
{
    public class TouchCompletedEventArgs : System.EventArgs
    {
        public TouchCompletedEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }
}

namespace TouchEffect
{
    public delegate void TouchViewCompletedHandler(TouchView sender, TouchCompletedEventArgs args);

    public class TouchView : ContentView
    {
        public static readonly BindableProperty RegularScaleProperty =
            BindableProperty.Create(nameof(RegularScale), typeof(double), typeof(TouchView), 1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((TouchView)bindable).Scale = (double)newValue);

        /// <summary>
        /// Stored but never applied here; the package's TouchView scales the view to it while it is
        /// pressed.
        /// </summary>
        public static readonly BindableProperty PressedScaleProperty =
            BindableProperty.Create(nameof(PressedScale), typeof(double), typeof(TouchView), 1.0);

        public event TouchViewCompletedHandler Completed;

        public TouchView()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => SendTap();
            GestureRecognizers.Add(tap);
        }

        public double RegularScale
        {
            get { return (double)GetValue(RegularScaleProperty); }
            set { SetValue(RegularScaleProperty, value); }
        }

        public double PressedScale
        {
            get { return (double)GetValue(PressedScaleProperty); }
            set { SetValue(PressedScaleProperty, value); }
        }

        /// <summary>A whole tap (press then release): the view returns to its regular scale and Completed is raised.</summary>
        public void SendTap()
        {
            if (!IsEnabled)
                return;
            Scale = RegularScale;
            // The args always carry null, where the package passes the view's command parameter.
            Completed?.Invoke(this, new TouchCompletedEventArgs(null));
        }
    }
}
