using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Pages;
using System.Net.Http;
using System.Net.NetworkInformation;
using Plugin.Settings;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Garmerel.Services;
using Plugin.SimpleAudioPlayer;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage
    {
    }
}
