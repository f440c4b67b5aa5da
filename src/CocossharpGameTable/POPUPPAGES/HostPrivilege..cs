/*
 * Lets a table host switch authorised buy-in on or off for one table and open the extend-duration
 * and disband popups for it. The flag's state is shown by which of two buttons is visible. Closing
 * sends the flag to the server through the "UpdateClubTable" call, then raises PopupCommand so the
 * caller can apply the change.
 */
#pragma warning disable 1591

namespace Garmerel.Views.CocossharpGameTable.POPUPPAGES {
	[global::Xamarin.Forms.Xaml.XamlCompilation (global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class HostPrivilege : global::Rg.Plugins.Popup.Pages.PopupPage {
		/// <summary>
		/// Must be set before showing; used in the request and passed to both child popups.
		/// </summary>
		public long Tableid;
		public bool AuthorizedBuyIn;

		public event PopupCloseDelegate PopupClose;
		public event PopupCommandDelegate PopupCommand;

		public HostPrivilege ()
		{
			InitializeComponent ();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Opacity carries the state: the button at 1 is the current setting, the other is
			// hidden at 0.
			if (AuthorizedBuyIn) {
				BtnOff.Opacity = 0d;
				BtnOn.Opacity = 1d;
				return;
			}
			BtnOff.Opacity = 1d;
			BtnOn.Opacity = 0d;
		}

		public async global::System.Threading.Tasks.Task SubmitAuthoriseBuyIn ()
		{
			try {
				var filter = new global::Garmerel.Models.UpdateClubTableFilter {
					SkinId = App.objMainUserViewModel.SkinID,
					TableId = Tableid,
					IsAuthorisedBuyIn = AuthorizedBuyIn,
					OperationMode = "AUTHORISEDBUYIN",
				};
				object response = await global::Garmerel.WebCall.WebServiceCall.GetDataFromAPI ("UpdateClubTable", filter);
				global::Newtonsoft.Json.JsonConvert.DeserializeObject (response.ToString ());
				var command = PopupCommand;
				if (command == null)
					return;
				// For example, an authorised table sends {"AUTHORISETABLE", "1"}.
				command.Invoke (new string[] { "AUTHORISETABLE", AuthorizedBuyIn ? "1" : "0" });
			} catch (global::System.Exception ex) {
				// Any failure, including a network or parse error, is only logged and no command
				// is raised.
				global::Garmerel.UtilityClasses.ModCommon.TraceLog (string.Format ("ERROR AT SubmitAuthoriseBuyIn MESSAGE : {0} STACK TRACE : {1}", ex.Message, ex.StackTrace));
			}
		}

		void OnBtnClosePopup (object sender, global::System.EventArgs args)
		{
			// Not awaited, so PopupClose fires and the popup closes before the server replies.
			SubmitAuthoriseBuyIn ();
			PopupClose?.Invoke ();
			global::Rg.Plugins.Popup.Services.PopupNavigation.PopAsync (true);
		}

		void OnBtnOn (object sender, global::System.EventArgs args)
		{
			// Both handlers act as one toggle: whichever button is visible flips the state.
			if (BtnOn.Opacity == 1d) {
				BtnOff.Opacity = 1d;
				BtnOn.Opacity = 0d;
				AuthorizedBuyIn = false;
				return;
			}
			if (BtnOff.Opacity == 1d) {
				BtnOff.Opacity = 0d;
				BtnOn.Opacity = 1d;
				AuthorizedBuyIn = true;
			}
		}

		void OnTapExtendTableDuration (object sender, global::System.EventArgs args)
		{
			global::Rg.Plugins.Popup.Services.PopupNavigation.PushAsync (new ExtendTableDuration (Tableid), true);
		}

		void OnTapDisbandTable (object sender, global::System.EventArgs args)
		{
			global::Rg.Plugins.Popup.Services.PopupNavigation.PushAsync (new DisableTablePopup (Tableid), true);
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			// Fires however the popup is dismissed, not only through the close button.
			PopupClose?.Invoke ();
		}
	}
}

#pragma warning restore 1591
