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

        /// <summary>The club page's header entry: the club page shows the union menu or opens UnionAdmin.</summary>
        void OnUnionTapped(object sender, System.EventArgs e)
        {
            MessagingCenter.Send(this, "TapOnUnion", "UNION");
        }
    }
}
