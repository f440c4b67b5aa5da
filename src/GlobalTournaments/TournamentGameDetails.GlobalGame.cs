/*
 * Shows the details of the global tournament the user has joined and routes the user onward as the
 * tournament status changes. The constructor wires tap handlers onto the children of gt_layout
 * (articles, prizes, about popup, memento image) and subscribes to app-wide MessagingCenter
 * messages. Those handlers read GlobalVariables.Instance.GtStatus to enter the game table or push
 * a result, seat assignment, registration extension, cancel or entry-full page. The tournament id
 * is re-read from Method.GetTournament("Global") at each use, so it must stay the same between
 * subscribing in the constructor and unsubscribing in OnDisappearing. OnDisappearing also releases
 * the audio player, exit timer and host setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using Plugin.InAppBilling;
using Garmerel.Views.CocossharpGameTable;
using Garmerel.ViewModels.Tournament;
using CocosSharp;
using Newtonsoft.Json;
using Plugin.Settings;
using System.Threading;
using Plugin.SimpleAudioPlayer;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Garmerel.Views.GlobalTournaments
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TournamentGameDetails : ContentPage, IDisposable
	{
		/// <summary>
		/// Holds the GameActivity pushed modally by gameEnter on non-Android platforms; gameEnter
		/// checks it so it resumes the existing table instead of opening a second one.
		/// </summary>
		dynamic _gameActivity;
		string gt_host = "", gt_status = "";
		/// <summary>
		/// Detached and cleared in OnDisappearing by nulling its native object and special-key
		/// handler.
		/// </summary>
		dynamic _cHostSetting;
		/// <summary>
		/// Stopped, disabled and dropped in OnDisappearing.
		/// </summary>
		System.Timers.Timer exitTimer;
		CancellationTokenSource _cancelTokenGT_Close = new CancellationTokenSource();
		/// <summary>
		/// Created by gtPlayStart, adjusted by playMusic, and stopped and disposed in
		/// OnDisappearing.
		/// </summary>
		ISimpleAudioPlayer player;
		public TournamentGameDetails ()
		{
			InitializeComponent ();
			// The running tournament id is stored globally before the tap handlers are built and
			// the subscriptions are made.
			GlobalVariables.Instance.running_gt_id = Method.GetTournament("Global")["joinTournId"].ToString();

			TournamentGameDetailXaml();

			// The message key carries the tournament id, so only close messages for this
			// tournament reach the page. OnDisappearing rebuilds the same key to unsubscribe.
			MessagingCenter.Subscribe<App, string>(this, Method.GetTournament("Global")["joinTournId"].ToString() + "~closeScan", (sender, arg) => {
				this.GameClose();
			});

			// The game is entered only while the status is warmup, on or GROn. Other statuses
			// ignore the message.
			MessagingCenter.Subscribe<App>(this, "gameStart", (sender) => {
				if (GlobalVariables.Instance.GtStatus == "GameWarmup" || GlobalVariables.Instance.GtStatus == "GameOn" || GlobalVariables.Instance.GtStatus == "GROn")
					gameEnter();
			});

			// Routes by status: finished states go to the result display, Scrambling to seat
			// assignment, RegExtOn to registration extension, and TournCancel or EntryFull to the
			// cancel flow.
			MessagingCenter.Subscribe<App>(this, "GameOut", (sender) => {
                if (GlobalVariables.Instance.GtStatus == "GameOver" || GlobalVariables.Instance.GtStatus == "GROver" || GlobalVariables.Instance.GtStatus == "AuditSuccess" || GlobalVariables.Instance.GtStatus == "RefundSuccess" || GlobalVariables.Instance.GtStatus == "FinalMerging" || GlobalVariables.Instance.GtStatus == "TournClose" || GlobalVariables.Instance.GtStatus == "Completed")
                {
                    _ = GameResult();
                }
				else if (GlobalVariables.Instance.GtStatus == "Scrambling")
					ScramblingRecall();
				else if (GlobalVariables.Instance.GtStatus == "RegExtOn")
					registrationExtensionRecall();
				else if (GlobalVariables.Instance.GtStatus == "TournCancel" || GlobalVariables.Instance.GtStatus == "EntryFull")
					tournGameCancelRecall();
                else if (GlobalVariables.Instance.GtStatus == "RegExtCancel" || GlobalVariables.Instance.GtStatus == "RegExtEntryFull")
                {
                    // For a cancelled or full registration extension, a player whose win area
                    // already holds a rank still sees the result. Anyone else gets the cancel
                    // page.
                    if (GlobalVariables.gtWinArea.Contains("MyRank"))
                    {
                        _ = GameResult();
                    }
                    else
                    {
                        tournGameCancelRecall();
                    }
                }
			});
			// A completed rank together with a win or an award shows the result as soon as the
			// page is built. For example, CompRank 2 with CompWin 0 and CompAwardID 5 qualifies.
			if ((GlobalVariables.Instance.CompRank > 0) && ((GlobalVariables.Instance.CompWin > 0) || (GlobalVariables.Instance.CompAwardID > 0)))
				GameResult();
			// The debug helper is shown only when the app runs in debug mode.
			DebugAssist.IsEnabled = ConstantValues.DebugMode;
		}

		public void TournamentGameDetailXaml()
		{
			// Each child gets its own tap recognizer. The command switches on the tapped view's
			// ClassId, and ClassIds not listed do nothing.
			foreach (var item in gt_layout.Children)
			{
				
                (item as View).GestureRecognizers.Add(new TapGestureRecognizer
				{
					Command = new Command(() => {
						
						switch ((item as View).ClassId)
						{
							case "GD_Guide":
								goToArticlePageLbyTourn("Guide");
								break;
							case "GD_Rules":
								goToArticlePageLbyTourn("Rules");
								break;
							case "GD_Format":
								goToArticlePageLbyTourn("Format");
								break;
							case "GD_Prizes":
								goToGamePrizesPage("Prizes");
								break;
							case "GD_References":
								goToArticlePageLbyTourn("References");
								break;
							case "GD_JT":
								goToArticlePageLbyTourn("JoinTourn");
								break;
							case "GD_GF":
								goToArticlePageLbyTourn("GameFormat");
								break;
							case "GD_HM":
							// Both the detail entry and the HMD button open the host manual.
							case "HMD_btn":
								goToArticlePageLbyTourn("HostManual");
								break;
							case "GD_About":
								doAbout("About");
								break;
							case "GD_Image":
								// The memento image page opens only when an image path is set.
								if (GlobalVariables.Instance.TournMementoImg != "")
									Navigation.PushAsync(new TournamentImagePage (Method.GetTournament("Global")["joinTournId"].ToString(), GlobalVariables.Instance.TournMementoImg));
								break;
						}
					})
				});
			}

			// In a tournament with game number 1, two entries are removed after the recognizers
			// are attached. The first removal shifts later children down, so RemoveAt(7) takes the
			// child that was originally at index 8.
			if(GlobalVariables.Instance.GtGameNbr == 1)
			{
				gt_layout.Children.RemoveAt(3);
				gt_layout.Children.RemoveAt(7);
			}
		}

		/// <summary>
		/// Builds the cell for a payout row: a rank label and a payout amount, plus two chip images
		/// with their counts. The chip items start hidden and bind to Chip1/AwardChip1 and
		/// Chip2/AwardChip2 on the item.
		/// </summary>
		DataTemplate CreatePayoutItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
				// Star widths 1:49:49:1 give two equal centre columns with thin margins on each
				// side.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(49, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(49, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				// The zero-height first and 1-unit last rows leave the 60-unit middle row as the
				// only visible content row.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

				var rankNumber = new Label
				{
					StyleId = "Rank_number",
					TextColor = Color.White,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Margin = new Thickness(0, 0, 20, 0)
				};
				Grid.SetRow(rankNumber, 1);
				Grid.SetColumn(rankNumber, 1);
				rankNumber.SetBinding(Label.TextProperty, "Rnk");
				grid.Children.Add(rankNumber);

				var payout = new Label
				{
					TextColor = Color.White,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center
				};
				Grid.SetRow(payout, 1);
				Grid.SetColumn(payout, 2);
				payout.SetBinding(Label.TextProperty, "Payout");
				grid.Children.Add(payout);

				var chipAward = new Image
				{
					StyleId = "chip_award",
					IsVisible = false,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.End
				};
				Grid.SetRow(chipAward, 1);
				Grid.SetColumn(chipAward, 2);
				chipAward.SetBinding(Image.SourceProperty, "Chip1");
				grid.Children.Add(chipAward);

				var chipAwardTxt = new Label
				{
					StyleId = "chip_awardTxt",
					IsVisible = false,
					TextColor = Color.White,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start
				};
				Grid.SetRow(chipAwardTxt, 1);
				Grid.SetColumn(chipAwardTxt, 3);
				chipAwardTxt.SetBinding(Label.TextProperty, "AwardChip1");
				grid.Children.Add(chipAwardTxt);

				var chipAward1 = new Image
				{
					StyleId = "chip_award1",
					IsVisible = false,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.End
				};
				Grid.SetRow(chipAward1, 1);
				Grid.SetColumn(chipAward1, 4);
				chipAward1.SetBinding(Image.SourceProperty, "Chip2");
				grid.Children.Add(chipAward1);

				var chipAward1Txt = new Label
				{
					StyleId = "chip_award1Txt",
					IsVisible = false,
					TextColor = Color.White,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.StartAndExpand
				};
				Grid.SetRow(chipAward1Txt, 1);
				Grid.SetColumn(chipAward1Txt, 5);
				chipAward1Txt.SetBinding(Label.TextProperty, "AwardChip2");
				grid.Children.Add(chipAward1Txt);

				var frame = new Garmerel.NativeControls.ClubListFrame
				{
					OutlineColor = Color.FromRgb(17, 34, 32),
					CornerRadius = 0f,
					Padding = new Thickness(0),
					Margin = new Thickness(5, 0, 5, 8),
					BgTournyPlain = true,
					Content = grid
				};

				return new ViewCell { View = frame };
			});
		}

		async void goToArticlePageLbyTourn(string exam)
		{
            var user = GlobalVariables.appName;
            // The article suffix depends on the app name. For example, JAMBO with JCStep 2 gives
            // "_JC2", so the JoinTourn entry becomes "CC_JoinTourn_JC2". Unlisted app names get an
            // empty suffix.
            var article = user == "JAMBO" ? "_JC" + GlobalVariables.JCStep.ToString() : user == "XPKR" ? "_PS" + GlobalVariables.PSStep.ToString() : user == "4PLAY" ? "_4PS" + GlobalVariables.PSStep.ToString() : "";
			if(exam == "JoinTourn" || exam == "GameFormat")
			{
				Dictionary<string, object> d = new Dictionary<string, object>();
				d["entry"] = "CC_" + exam + article;
				d["exam"] = exam;
				d["tournId"] = Method.GetTournament("Global")["joinTournId"].ToString();
				d["communityId"] = GlobalVariables.Instance.CommunityID;
				d["comunityPath"] = GlobalVariables.Instance.CommunityPath;
				await Navigation.PushAsync(new ArticleActivity(d));	
			}
			else if(exam == "HostManual")
			{
				// The host manual URL appends the market code and passes the access token as the
				// clientToken query parameter.
				await Navigation.PushAsync (new WebViewExam(ConstantValues.TournamentHostWebLink + GlobalVariables.Instance.MarketCD + "?clientToken=" + GlobalVariables.Instance.AccessToken, exam));	
			}
		}

		async void goToGamePrizesPage(object exam)
		{
			try
			{
				Dictionary<string, object> d = new Dictionary<string, object>();
				// The raw id object is passed, not its string form, together with InputCode 1.
				d["TournID"] = Method.GetTournament("Global")["joinTournId"];
				d["InputCode"] = 1;
				await Navigation.PushPopupAsync(new GamePrizesPopup(d));	
			}	
			catch (Exception ex) {
				// Any failure while opening the prizes popup is shown to the user instead of
				// propagating out of the async void.
				await DisplayAlert("Uh Oh!", "Unexpected error: " + ex.Message, "OK");
			}
		}

		async void doAbout(object arg)
		{
			// The global checkClick flag blocks a second tap while the first is being handled.
			if (GlobalVariables.checkClick) return;
			GlobalVariables.checkClick = true;
			try
			{
				// Statistic ranking is reset to three zeros before the about popup opens.
				GlobalVariables.Instance.StatisticRanking = new int[3] { 0, 0, 0 };
				if (arg.ToString() == "About")
				await Navigation.PushPopupAsync(new GTournyAboutPopup(Method.GetTournament("Global")["joinTournId"].ToString()));
			}
			catch (System.Exception ex)
			{
			}	
		}
		
		protected override async void OnDisappearing()
        {
            // Failures during cleanup are swallowed so base.OnDisappearing still runs.
            try
            {
                if(player != null){
					if(player.IsPlaying)
						player.Stop();

					player.Dispose();
                    player = null;
                }
                // Removes the three constructor subscriptions and the ExitFrmToD one. After this,
                // the page receives no more status messages, even if it reappears later.
                MessagingCenter.Unsubscribe<App, string>(this, Method.GetTournament("Global")["joinTournId"].ToString() + "~closeScan");
                MessagingCenter.Unsubscribe<App>(this, "gameStart");
    			MessagingCenter.Unsubscribe<App>(this, "GameOut");
                MessagingCenter.Unsubscribe<object>(this, "ExitFrmToD");
                if(exitTimer != null){
	                exitTimer.Stop();
	                exitTimer.Enabled = false;
	                exitTimer = null;
	            }
				if (_cHostSetting != null)
				{
					_cHostSetting.AddNativeObject(null);
					_cHostSetting.OnSpecialKey = null;
					_cHostSetting = null;
				}
				// The list view is closed only when the layout still has children.
				if (gt_layout.Children.Count > 0)
					ListView_Close();
				GlobalVariables.Instance.TableClosePopup = 0;
            }
            catch (System.Exception ex)
            {

            }
            base.OnDisappearing();
        }

		async void gameEnter()
        {
			// Certain status codes block entry to the game altogether.
			if (Method.getGtStatusCode() == 2 || Method.getGtStatusCode() == 3 || Method.getGtStatusCode() == 12 || Method.getGtStatusCode() == 13)
				return;

			// In games after the first, a table that already exists only resumes its scene's
			// background music. CurrentGame is looked up by reflection because _gameActivity is
			// dynamic.
			if (Method.GetTournament("Global")["gameNbr"].ToString() != "1")
			if (_gameActivity != null)
            {
				if (_gameActivity.GetType().GetProperty("CurrentGame") != null)
				if (_gameActivity.CurrentGame != null && _gameActivity.CurrentGame.ActiveScene != null)
                {
					_gameActivity.CurrentGame.ActiveScene.playBackgroundMusic();
                }
				return;
			}
			
			
			// Without a connection, the user is sent to the connection page instead.
			if(Constants.cnnFlag == false) //forced user to go to internet connection page
			{
				goToconnPage();
			}else
            {
				if(GlobalVariables.Instance.GameOn){
					// Per-game win flags and the three-card win count are cleared before a new
					// table opens.
					GlobalVariables.Instance.BlindWins = GlobalVariables.Instance.DoubleNelsonWins = false; GlobalVariables.Instance.ThreeCardWins = 0;
					// Only non-Android platforms store the pushed page in _gameActivity. The
					// Android GameContentPage is not kept, so the re-entry check above applies
					// only to other platforms.
					if(Device.RuntimePlatform != "Android"){
						_gameActivity = new GameActivity ();
						await Navigation.PushModalAsync((Page)_gameActivity);
					}else{
						await Navigation.PushAsync(new GameContentPage());
					}

					
					// The server licence id is recorded only when no running game server is stored
					// yet. A missing setting defaults to "0".
					int runningGame = int.Parse(CrossSettings.Current.GetValueOrDefault(ConstantValues.RunningGameServer, "0"));
					if(runningGame == 0){
						CrossSettings.Current.AddOrUpdateValue(ConstantValues.RunningGameServer, GlobalVariables.Instance.ServerLicenceID.ToString());
					}
				}else{
					// When the game is off, a query popup explains this instead of opening the
					// table.
					await Navigation.PushPopupAsync(new QueryGamePopup("normal", "gameOff"));
				}
			}
			
        }
		
		async void gameExit()
		{
			// Chooses the exit popup from the status code: a close prompt, a no-entry or
			// eliminated query, a winner result, or a plain exit prompt.
			if(Method.getGtStatusCode() == 6 || Method.getGtStatusCode() == 7 || Method.getGtStatusCode() == 12 || Method.getGtStatusCode() == 13 || Method.getGtStatusCode() == 15)
				await Navigation.PushPopupAsync(new GTGameExitPopup("Close"));
			else if(Method.getGtStatusCode() == 1)
				await Navigation.PushPopupAsync(new QueryGamePopup("Tourn","no_entry"));
			else if((Method.getGtStatusCode() == 16 || Method.getGtStatusCode() == 18))
				await Navigation.PushPopupAsync(new QueryGamePopup("Tourn","eliminated"));
			else if(Method.getGtStatusCode() == 14)
				await Navigation.PushPopupAsync(new GameResultPopup("Winner"));
			else
				await Navigation.PushPopupAsync(new GTGameExitPopup(""));
			
		}

		async void GameClose() {
			try {
				// Status routing applies only while the tournaments view is active. Each matched
				// case pushes its page in close mode (true) and returns.
				if(GlobalVariables.Instance.TournamentsView){
					// The scrambling message is checked before any GtStatus value.
					if (GlobalVariables.Instance.CompMsg == "Scrambling Table")
					{
						await Navigation.PushAsync(new SeatAssignmentPage(Method.GetTournament("Global")["joinTournId"].ToString(), true));
						return;
					}
					if (GlobalVariables.Instance.GtStatus == "RegExtOn") {
						await Navigation.PushAsync(new RegistrationExtensionPage(Method.GetTournament("Global")["joinTournId"].ToString(), true));
						return;
					}
					if (GlobalVariables.Instance.GtStatus == "TournCancel") {
						await Navigation.PushAsync(new TournamentCancelPage(Method.GetTournament("Global")["joinTournId"].ToString(), true));
						return;
					}
					if (GlobalVariables.Instance.GtStatus == "EntryFull") {
						await Navigation.PushAsync(new EntryFullPage(Method.GetTournament("Global")["joinTournId"].ToString(), true));
						return;
					}

					if (GlobalVariables.Instance.GtStatus == "GROver" || GlobalVariables.Instance.GtStatus == "GameOver" || GlobalVariables.Instance.GtStatus == "AuditSuccess" || GlobalVariables.Instance.GtStatus == "RefundSuccess" || GlobalVariables.Instance.GtStatus == "FinalMerging" || GlobalVariables.Instance.GtStatus == "TournClose" || GlobalVariables.Instance.GtStatus == "Completed") {
						await Navigation.PushAsync(new TournamentMedalsE(Method.GetTournament("Global")["joinTournId"].ToString(), false,""));
						return;
					}
				}
				
			}catch(Exception ex) {

			}

			// Reached when nothing above matched or an exception was caught, and returns to the
			// root page.
			await Navigation.PopToRootAsync();
		}
		
		async void ScramblingRecall(){
				// The recall variants pass false where GameClose passes true.
				Navigation.PushAsync(new SeatAssignmentPage(Method.GetTournament("Global")["joinTournId"].ToString(), false));
		}
		
		async void registrationExtensionRecall(){
				await Navigation.PushAsync(new RegistrationExtensionPage(Method.GetTournament("Global")["joinTournId"].ToString(),false));
		}
		
		async void tournGameCancelRecall(){
            if (GlobalVariables.Instance.GtStatus == "EntryFull"){
				// An entry-full tournament resets both stored award chip counts to "0" before
				// showing its page.
				await (CrossSingleton.Current.StoreSetting.AddOrUpdateValue("GLD_AwardChip1", "0"));
				await (CrossSingleton.Current.StoreSetting.AddOrUpdateValue("GLD_AwardChip2", "0"));
                await Navigation.PushAsync(new EntryFullPage(Method.GetTournament("Global")["joinTournId"].ToString(),false));
				return;
            }
            // Any other status reaching this method shows the cancel page.
            Navigation.PushAsync(new TournamentCancelPage(Method.GetTournament("Global")["joinTournId"].ToString(), false));
		}
		
		async void gtPlayStart(){
			var user = GlobalVariables.appName;
			// The sound file follows the app name. For example, JAMBO gives
			// "game_start_jambo.mp3", 4XYE gives "game_transition.mp3", and unlisted names give
			// "game_start_xpkr.mp3".
			var mp3 = "game_" + (user == "JAMBO" ? "start_jambo" : user == "BOBO" ? "start_bobo" : user == "4XYE" ? "transition" : "start_xpkr") + ".mp3";
		
			// A new player replaces the field each time, and OnDisappearing disposes whichever one
			// is current.
			player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
			player.Load(GlobalVariables.StreamFromFile(mp3));
			// With general music off, the track plays silently and without looping. With it on, it
			// plays at half volume on a loop.
			player.Volume = !GlobalVariables.Instance.GeneralMusic ? 0 : 0.5;
			player.Loop = !GlobalVariables.Instance.GeneralMusic ? false : true;
			player.Play();
		}
		
		/// <summary>
		/// Keeps the player and the page background in line with the music setting: MidnightBlue
		/// and paused when music is off, transparent and playing when it is on.
		/// </summary>
		async void playMusic(object ar){
			if (player != null)
				player.Volume = !GlobalVariables.Instance.GeneralMusic ? 0 : 0.5;
			if (!GlobalVariables.Instance.GeneralMusic)
			{
				gt_layout.BackgroundColor = Color.MidnightBlue;
				if (player != null)
					player.Pause();
			}	
			else
			{
				gt_layout.BackgroundColor = Color.Transparent;
				if(player != null)
					player.Play();
			}
		}

        async Task GameResult()
        {
            // Builds a one-element JSON array with the payout rank. For example, CompRank 3 gives
            // [{"attr":"payoutRank","value":"3"}], which the app's route display receives.
            var array = "[{\"attr\":\"payoutRank\",\"value\":\"" + GlobalVariables.Instance.CompRank + "\"}]";
            var ar = (JsonConvert.DeserializeObject<dynamic>(array));

            (GlobalVariables.App as App).doRouthShow(ar);
            // A short 100 ms pause follows the route call before the task completes.
            await Task.Delay(100);
        }
    }
}
