/*
 * Xamarin.Forms view holding a bindable double, with itself as binding context so its XAML can
 * bind to that value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Chip
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerChip : ContentView
    {
        /// <summary>
        /// Registered as "PlayerChipValue", defaulting to 0, one-way.
        /// </summary>
        public static readonly BindableProperty PlayerChipProperty =
       BindableProperty.Create("PlayerChipValue", typeof(double), typeof(PlayerChip), default(double), BindingMode.OneWay);

        public double PlayerChipValue
        {
            get { return (double)GetValue(PlayerChipProperty); }
            set { SetValue(PlayerChipProperty, value); }
        }

        public PlayerChip()
        {
            InitializeComponent();
            // XAML bindings then resolve against this view's own properties.
            BindingContext = this;
            PlayerChipValue = 0;
        }
    }
}
