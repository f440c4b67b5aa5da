using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Pages;
using Garmerel.Views.Common;
using System.Net.Http;
using FlowListView;
using Plugin.CurrentActivity;
using System.Net.NetworkInformation;
using Plugin.Settings;
using Garmerel.Library;
using Garmerel.Helpers;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Garmerel.ViewModels.SettingsPage;
using Garmerel.Views.MainMenu;
using Garmerel.Services;
using Plugin.SimpleAudioPlayer;
using Garmerel.Views.OnlineDealersPages;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage
    {
    }
}
