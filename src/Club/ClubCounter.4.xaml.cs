using Garmerel.Helpers;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.DJ;
using SkiaSharp;
using FormsChart = Microcharts.Forms.ChartView;
using Garmerel.Models;
using Garmerel.Converters;
using static Microcharts.Droid.Resources;
using TouchEffect.Effects;
using Android.App;
using Android.Content;

namespace Garmerel.Views.Club
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClubCounter : PopupPage
    {
    }
}
