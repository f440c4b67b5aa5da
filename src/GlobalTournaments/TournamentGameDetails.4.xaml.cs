using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ModernHttpClient;
using Newtonsoft.Json;
using Garmerel;
using Garmerel.UtilityClasses;
using Garmerel.Views;
using Plugin.ShareFile;

namespace Garmerel.Views.GlobalTournaments
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class TournamentGameDetails : ContentPage, IDisposable
	{
		/// <summary>
		/// Builds the page from its compiled XAML; table rows appear only once the list is given
		/// items.
		/// </summary>
		public TournamentGameDetails ()
		{
			// Must run first, since the named row views exist only after this call.
			InitializeComponent ();
		}
	}
}
