using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.ViewModels.Club;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCounter : Rg.Plugins.Popup.Pages.PopupPage
    {
    }
}
