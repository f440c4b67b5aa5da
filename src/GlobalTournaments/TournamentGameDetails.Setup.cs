using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Win32.SafeHandles;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Tournament;

namespace Garmerel.Views.GlobalTournaments
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class TournamentGameDetails : ContentPage, IDisposable
	{
		TournamentViewModel tvm;
		TournamentInfo WatcherTourneyInfo;
		TourneyPlayersData playerDatas;
		TourneyTablesData tourneyTables;
		string ActiveTab;
		UnregisterTournament ObjUnregisterTournament;
		TournamentAlert ObjTournamentAlert;
		SharedTimer TournamentTimer;
		SharedTimer TournamentLobbyRefreshTimer;
		bool disposed;
		// Owns no descriptor: 0 is a valid one here (whatever socket reused it), which disposing the page would close.
		SafeHandle handle = new SafeFileHandle(IntPtr.Zero, false);

		/// <summary>
		/// Builds the page from its compiled XAML; table rows appear only once the list is given
		/// items. tourneyData is the tapped lobby or club row (it has TourID and Status); isSetting
		/// shows the club owner's administration button.
		/// </summary>
		public TournamentGameDetails (dynamic tourneyData, bool isSetting, bool isClub)
		{
			tvm = new TournamentViewModel(tourneyData.TourID);
			tvm.IsEnableButton = true;
			tvm.LevelID = tourneyData.LevelID;
			BindingContext = tvm;
			// Must run first, since the named row views exist only after this call.
			InitializeComponent ();
			EntryListView.ItemTemplate = new DataTemplate(CreatePlayerCell);
			Administation.IsVisible = isSetting;
			ObjTournamentAlert = new TournamentAlert(tourneyData, "TOURNEYDETAILS");
			ObjTournamentAlert.TournyRegisterCommand += () => RegisterShowHideButton(true);
			ObjUnregisterTournament = new UnregisterTournament(tvm.TourID);
			ObjUnregisterTournament.TournyRegisterCommand += () => RegisterShowHideButton(true);
			SetTab("Details");
			TournamentLobbyRefreshTimer = new SharedTimer(TimeSpan.FromSeconds(10), () => SetTab(ActiveTab), false).Start();
		}

		/// <summary>
		/// Counts down to the tournament's start (TourStart is UTC) once a second; after the start
		/// it shows the state instead.
		/// </summary>
		void SetTournamentTimeCounter()
		{
			StopTournamentTimer();
			DateTime startUtc;
			if (!DateTime.TryParse(tvm.TourStart, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out startUtc))
				return;
			TournamentTimer = new SharedTimer(TimeSpan.FromSeconds(1), () =>
			{
				TimeSpan left = startUtc - DateTime.UtcNow;
				tvm.TournamentTimeLeftShow = left.TotalSeconds > 0 ? left.ToString(@"d\.hh\:mm\:ss") : tvm.TournamentState;
			}, false).Start();
		}

		async void BindTableData()
		{
			try
			{
				tourneyTables = await tvm.BindTableTournamentData();
				TableListView.ItemsSource = tourneyTables;
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Tournament-BindTableData " + ex.Message);
			}
		}

		async void BindRewardData()
		{
			try
			{
				RewardsListView.ItemsSource = await tvm.BindRewardData();
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Tournament-BindRewardData " + ex.Message);
			}
		}

		void Handle_TableItemTapped(object sender, ItemTappedEventArgs e)
		{
			if (e.Item != null)
				OnTableListTap(e.Item);
		}

		/// <summary>
		/// Shows or hides the register/unregister/enter/observe button while its popup is open.
		/// </summary>
		void RegisterShowHideButton(bool show)
		{
			BtnObserveTable.IsVisible = show;
		}
	}
}
