using Garmerel.Models;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES
{
	public partial class HandHistoryBoxNew : PopupPage
	{
	}
}
