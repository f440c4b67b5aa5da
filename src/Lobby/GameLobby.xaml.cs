/*
 * Shows a lobby list of game tables that changes with the selected tab. Tabs are chosen on
 * appearing or through view-model events, and each choice goes through BtnTabActive. BtnTabActive
 * swaps the button images and loads tables for a game-type code through the view model, except for
 * the sit-and-go tab, which only empties the list. While the page is visible, a 10-second shared
 * timer reloads the remembered tab without the loader, and it is stopped on disappearing. Tapping
 * a row or Play Now opens a modal CCGameTable page.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml; 
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.CommanPages;
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable;
using Rg.Plugins.Popup.Services;
using Garmerel.Models;
using Newtonsoft.Json;
using Garmerel.ViewModels.Home;

/// <summary>
/// 
/// Class is used to render game lobby screen and this screen is divides in 3 tabs.
/// Show list of table on the basis of tab selected and game type also.
/// virtual scroll view is used to render list  
/// </summary>
namespace Garmerel.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameLobby : ContentPage
    {

        /// <summary>
        /// Page binding context; its ShowAllTables, ShowTexasTables and ShowOmahaTables events are
        /// wired to the tab methods in the constructor.
        /// </summary>
        private GameLobbyViewModel vm = new GameLobbyViewModel();
        private HomePageViewModel VMHomePage = new HomePageViewModel();
        /// <summary>
        /// Name of the selected tab button, which the refresh timer passes back to BtnTabActive;
        /// while it is empty, BtnTabActive matches no branch and does nothing.
        /// </summary>
        private string _ActiveTab = "";
        /// <summary>
        /// Last table returned by the Play Now lookup.
        /// </summary>
        Models.Table objTable;
        /// <summary>
        /// Last fetched lobby result; the sit-and-go tab clears its RingGameTables list.
        /// </summary>
        RingTables ObjLobbyTables;
        /// <summary>
        /// Created in UpdateGameLobbyTimer on each appearance and stopped in OnDisappearing.
        /// </summary>
        UtilityClasses.SharedTimer GameTableListTimer;
        public GameLobby()
        {
            NavigationPage.SetHasNavigationBar(this, false);         
            BindingContext = vm;
            // ShowAllTables opens the sit-and-go tab rather than any all-tables query.
            vm.ShowAllTables += () => GetSitNGoGameTables();
            vm.ShowTexasTables += () => GetTexasGameTables();
            vm.ShowOmahaTables += () => GetOmahaGameTables();
            InitializeComponent();

        }

      
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ActPageLoder.Color = Color.FromHex("#1671C3");           
            // Each appearance resets the selection to the Holdem tab and reloads it with the
            // loader shown.
            GetTexasGameTables();
            UpdateGameLobbyTimer();
            try
            {
                // Asks the socket connection for credit info; any exception is ignored so the
                // lobby still opens without a connection.
                App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute
             (String.Format("CREDITINFO\n"));
            }catch(Exception ex)
            {

            }
        }
      

        /// <summary>
        /// Load Lobby game data by type.
        /// </summary>
        /// <param name="GameType"></param>
        /// <param name="IsShowLoader"></param>
        public async void LoadLobbydata(string GameType, bool IsShowLoader) {
            try
            {

                // Timer refreshes pass false, so the current rows stay on screen until the new
                // data replaces them.
                if (IsShowLoader)
                {
                    ShowLoder(true);
                    LobbyListView.ItemsSource = null;
                }
                ObjLobbyTables = await vm.GetLobbyTables(GameType);
                // A null result from the view model leaves the list empty.
                if (ObjLobbyTables != null)
                {

                    LobbyListView.ItemsSource = ObjLobbyTables.RingGameTables;

                }
                else
                {
                    LobbyListView.ItemsSource = null;
                }
                if (IsShowLoader)
                {
                    ShowLoder(false);
                }
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-GetTexasGameTables " + ex.Message.ToString());
            }          
        }


        /// <summary>
        /// Builds a filter that lists every speed, limit, player, stake and table-type code and
        /// queries the web service directly, instead of going through the view model as
        /// LoadLobbydata does.
        /// </summary>
        private async void GetAllGameTables() {

            try
            {
                ShowLoder(true);

                TableFilter objTableFilter = new TableFilter();
               objTableFilter.GameSpeed = new String[] { "NT", "TT", "ST"};
                objTableFilter.PT = "False";
                objTableFilter.HE = "false";
                objTableFilter.HF = "false";
                objTableFilter.Limit = new String[] { "NL", "PL", "BL"};
                objTableFilter.MoneyType = "R";
                objTableFilter.Players = new String[] { "P9", "P8", "P6", "P4", "P2" };
                objTableFilter.SkinID = 1;
                objTableFilter.Stakes = new String[] { "MS", "LS", "ME", "HS"};
                objTableFilter.TableType = "AT";
                objTableFilter.PlayerName = App.objMainUserViewModel.UserEmail;
                objTableFilter.Anonym = "False";
                objTableFilter.BB = "False";

                var responseResult = await Garmerel.WebCall.WebServiceCall.GetLobbyData(objTableFilter);

                ShowLoder(false);

                // A null deserialization result makes the next line throw, and that exception is
                // logged by the catch.
                RingTables Collection = JsonConvert.DeserializeObject<RingTables>(responseResult);

                LobbyListView.ItemsSource = Collection.RingGameTables;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-GetAllGameTables " + ex.Message.ToString());
            }           
        }

        private void GetTexasGameTables()
        {
            // The tab name is stored before loading so the timer reloads the same tab later; the
            // other two tab methods follow the same pattern.
            _ActiveTab = "BtnHoldem";
            BtnTabActive(_ActiveTab, true);                      
        }
        private void GetOmahaGameTables()
        {
            _ActiveTab = "BtnOmaha";
            BtnTabActive(_ActiveTab, true);          
        }
        private void GetSitNGoGameTables()
        {
            _ActiveTab = "BtnSitngo";
            BtnTabActive(_ActiveTab, true);            
        }

        //when list item select from game list
        private void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Taps that carry no item are ignored.
            if (e.Item == null)
            {
                return;
            }
            OpenTableLoder(true);
            try
            {
                // The row is cleared after the modal push so that tapping the same row again
                // raises ItemTapped again.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var cCGameTable = new CCGameTable(e.Item);
                    await Navigation.PushModalAsync(cCGameTable);
                    ((ListView)sender).SelectedItem = null;
                    OpenTableLoder(false);
                });
            }
            catch (Exception ex)
            {
                OpenTableLoder(false);
                ModCommon.TraceLog("Error Lobby-Handle_ItemTapped " + ex.Message.ToString());
            }           
           
        }

        /// <summary>
        /// Returning true consumes the back press, and a close-application popup is shown instead
        /// of leaving the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup());
            });
            return true;
        }

        /// <summary>
        /// Each tab has two overlaid views, where suffix 2 is the active look and suffix 1 the
        /// inactive one; for the selected tab, opacity hides 1 and shows 2, and the reverse is done
        /// for the others.
        /// </summary>
        public void BtnTabActive(string StrBtnName,bool IsShowLoader)
        {
            try
            {
                if (StrBtnName == "BtnHoldem")
                {
                    BtnHoldem1.Opacity = 0;
                    BtnHoldem2.Opacity = 1;
                    BtnOmaha1.Opacity = 1;
                    BtnOmaha2.Opacity = 0;
                    BtnSitngo1.Opacity = 1;
                    BtnSitngo2.Opacity = 0;
                    // IsShowLoader is forwarded, so a user tap shows the loader but a timer
                    // refresh does not.
                    LoadLobbydata("TX", IsShowLoader);
                   
                }
                else if (StrBtnName == "BtnOmaha")
                {
                    BtnOmaha1.Opacity = 0;
                    BtnOmaha2.Opacity = 1;
                    BtnHoldem1.Opacity = 1;
                    BtnHoldem2.Opacity = 0;
                    BtnSitngo1.Opacity = 1;
                    BtnSitngo2.Opacity = 0;
                    LoadLobbydata("OH", IsShowLoader);
                                    
                }
                else if (StrBtnName == "BtnSitngo")
                {
                    BtnSitngo1.Opacity = 0;
                    BtnSitngo2.Opacity = 1;
                    BtnHoldem1.Opacity = 1;
                    BtnHoldem2.Opacity = 0;
                    BtnOmaha1.Opacity = 1;
                    BtnOmaha2.Opacity = 0;
                    // Sit-and-go loads nothing and empties both the cached tables and the list.
                    ObjLobbyTables?.RingGameTables?.Clear();
                    LobbyListView.ItemsSource = null;
                }
               
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-BtnTabActive " + ex.Message.ToString());
            }            
           
        }

      
       
        private async void PlayNow_OnTapped(object sender, EventArgs e)
        {
            try
            {
                ShowLoder(true);
                // Proceeds only when no CCGameTable is already the top modal page, which keeps a
                // second table from being stacked on top of it; the loader is hidden in both
                // cases.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CCGameTable))
                {
                    // Press feedback that shrinks the button to 95% over 100 ms and then restores
                    // it.
                    await BtnPlayNow.ScaleTo(0.95, 100);
                    await BtnPlayNow.ScaleTo(1, 100);
                    objTable = await VMHomePage.GetPlayNowData();
                    if (objTable != null)
                    {
                        await Navigation.PushModalAsync(new CCGameTable(objTable));
                    }
                    else
                    {
                        // Shown when the Play Now lookup returns null.
                        CustomToast.LongMessage("No table found");
                    }
                }
                ShowLoder(false);
            }
            catch (Exception ex)
            {
                ShowLoder(false);
                ModCommon.TraceLog("Error GameLobby-PlayNow_OnTapped " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Hides the list while the spinner runs, which differs from OpenTableLoder.
        /// </summary>
        public void ShowLoder(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    PageLoderParent.IsVisible = true;
                    ActPageLoder.IsRunning = true;
                    ActPageLoder.IsVisible = true;
                    LobbyListView.IsVisible = false;
                }
                else
                {
                    PageLoderParent.IsVisible = false;
                    ActPageLoder.IsVisible = false;
                    ActPageLoder.IsRunning = false;
                    LobbyListView.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-ShowLoder " + ex.Message.ToString());
            }           
        }

        /// <summary>
        /// Same spinner as ShowLoder, but the list stays visible behind it while a table page is
        /// opening.
        /// </summary>
        public void OpenTableLoder(bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    PageLoderParent.IsVisible = true;
                    ActPageLoder.IsRunning = true;
                    ActPageLoder.IsVisible = true;

                }
                else
                {
                    PageLoderParent.IsVisible = false;
                    ActPageLoder.IsVisible = false;
                    ActPageLoder.IsRunning = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Lobby-OpenTableLoder " + ex.Message.ToString());
            }
           
        }


        private void UpdateGameLobbyTimer()
        {
            try
            {
                // Every 10 seconds, reloads the current tab with the loader suppressed; an empty
                // _ActiveTab makes the tick do nothing.
                GameTableListTimer = new SharedTimer(TimeSpan.FromSeconds(10), delegate {

                    BtnTabActive(_ActiveTab, false);

                }, false).Start();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobby-UpdateGameLobbyTimer " + ex.Message.ToString());
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stops the periodic reload so that it does not run while the lobby is hidden;
            // OnAppearing starts a new timer.
            GameTableListTimer?.Stop();
        }
    }
}
