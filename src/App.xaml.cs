using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }
    }
}
