using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FormsChart = Microcharts.Forms.ChartView;
using Garmerel.Models;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCounter : PopupPage
    {
    }
}
