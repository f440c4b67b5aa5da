/*
 * Content view whose controls are declared in XAML, compiled when the project builds.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Chip {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameChipContainer : ContentView {

        public GameChipContainer() {
            // Creates the XAML-declared controls, which do not exist until this call.
            this.InitializeComponent();
        }
    }
}
