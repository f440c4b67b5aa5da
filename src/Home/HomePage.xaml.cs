/*
 * The home screen lists the user's clubs and opens the lobby, league, home games, club and game
 * table screens as modal pages. It is bound to a HomePageViewModel and reloads the club list from
 * that view model when a MessagingCenter message arrives or a one-shot timer fires. Each
 * navigation handler first checks the top of the modal stack, so repeated taps do not push a
 * second page of the same type. The create-club and search-club popups are built once in the
 * constructor and reused. An IsPageOpen flag on each popup blocks a second push.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Home;
using Garmerel.Views.Club;
using CocosSharp;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.CocossharpGameTable;
using Plugin.InAppBilling;
using Garmerel.Views.Lobby;
using Garmerel.Views.GlobalTournaments;
using Rg.Plugins.Popup.Services;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Garmerel.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Holds the latest club list result; its ClubListAll collection feeds the list view.
        /// </summary>
        ShowClub ObjClub;
        /// <summary>
        /// Built once with "CREATE" and this page's view model, then pushed again on every create
        /// tap.
        /// </summary>
        EditClub ObjeditClub;
        Table objTable;
        SearchClub searchClub;
        /// <summary>
        /// Built in the field initializer, so the constructor can hook its OpenGameLobby event
        /// before setting BindingContext.
        /// </summary>
        HomePageViewModel vm = new HomePageViewModel();
        public HomePage()
        {
            // Lets the view model ask for the lobby; OpenGameLobbyPoker catches and logs its own
            // errors.
            vm.OpenGameLobby += () => { this.OpenGameLobbyPoker(); };
            BindingContext = vm;
            // Admin messages raised on the shared user view model are shown here as short toasts.
            App.objMainUserViewModel.DisplayAdminMessages += (obj) => { DisplayAdminMSG(obj); };
            searchClub = new SearchClub(false);
            ObjeditClub = new EditClub("CREATE", vm);
            // InitializeComponent creates the named XAML elements, and the ImgLobby margin change
            // below needs them.
            InitializeComponent();
            // Four messages only rebind the list: ReloadClubList, LoadValuesAfterLogin,
            // NewMemberRequest and RefreshClubCredit. ReloadClubListByCommand also shows a toast.
            // Each subscription only receives messages whose sender is the App passed as
            // Application.Current.
            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "ReloadClubList", (sender) =>
            {
                BindClubList();
            });
            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "LoadValuesAfterLogin", (sender) =>
            {
                BindClubList();
            });

            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "ReloadClubListByCommand", (sender) =>
            {
                RefreshClubListbyCommand();
            });

            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "NewMemberRequest", (sender) =>
            {
                BindClubList();
            });

            MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "RefreshClubCredit", (sender) =>
            {
                BindClubList();
            });
            // On screens 720 wide or narrower, the lobby image loses its margin.
            if (App.DisplayScreenWidth <= 720)
            {
                ImgLobby.Margin = new Thickness(0, 0, 0, 0);
            }
        }

        private void DisplayAdminMSG(string obj)
        {
            try
            {
                // The toast is queued on the UI thread, whatever thread raises the event.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        CustomToast.ShortMessage(obj);
                    }
                    catch (Exception ex)
                    { }
                });
            }
            catch (Exception ex)
            { }
        }

        public void LoadData()
        {
            try
            {
                // The variable is declared first so the callback can capture it and dispose the
                // timer after its single run.
                Timer Timer = null;

                // The timer fires once after 800 ms, because its period is Timeout.Infinite, and
                // runs on a thread-pool thread; BindClubList then moves the work to the main
                // thread.
                Timer = new Timer((obj) =>                
                {
                    this.BindClubList();
                    Timer.Dispose();
                }, null, 800, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-LoadData " + ex.Message.ToString());
            }
        }
        public void BindClubList()
        {
            try
            {
                // ItemsSource must be set on the UI thread, so the fetch and the assignment run
                // together in one main-thread callback.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ObjClub = await vm.GetClubList();
                    // A null result leaves the list showing whatever it had before.
                    if (ObjClub != null)
                        ClubListView.ItemsSource = ObjClub.ClubListAll;
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-BindClubList " + ex.Message.ToString());
            }
        }
        public void RefreshClubListbyCommand()
        {
            // BindClubList only queues its work, so the toast can appear before the refreshed
            // list.
            BindClubList();
            Device.BeginInvokeOnMainThread(() =>
            {
                CustomToast.LongMessage("You,ve successfully joined a Club ! Take a look now ! ");
            });
        }

        
        public async void OpenGameLobbyPoker()
        {
            try
            {
                // Pushes only when no modal page is open or the top one is not already a
                // GameLobby; a tap while the lobby is on top does nothing.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(GameLobby))
                {
                    // Two 100 ms scale steps make a press animation before the push.
                    await ImgLobby.ScaleTo(0.95, 100);
                    await ImgLobby.ScaleTo(1, 100);
                    await Navigation.PushModalAsync(new GameLobby());                  
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OpenGameLobbyPoker " + ex.Message.ToString());
            }
        }

        public async void OpenCreateClubPopup(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before the push, so a second tap during the push is ignored;
                // this method never resets it.
                if (ObjeditClub.IsPageOpen == false)
                {
                    ObjeditClub.IsPageOpen = true;
                    await PopupNavigation.PushAsync(ObjeditClub, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OpenCreateClubPopup " + ex.Message.ToString());
            }
        }

        public async void OpenSearchClubPopup(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the create popup, for the search popup built with false.
                if (searchClub.IsPageOpen == false)
                {
                    searchClub.IsPageOpen = true;
                    await PopupNavigation.PushAsync(searchClub, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OpenSearchClubPopup " + ex.Message.ToString());
            }
        }

        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;

                // Skips the push when a ClubHomePage is already on top of the modal stack.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(ClubHomePage))
                {
                    // The tapped item is passed to ClubHomePage as-is.
                    ClubHomePage ObjClubHomePage = new ClubHomePage(e.Item);
                    await Navigation.PushModalAsync(ObjClubHomePage);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-Handle_ItemTapped " + ex.Message.ToString());
            }
        }

        private async void Legue_OnTapped(object sender, EventArgs e)
        {
            try
            {
                // Same duplicate check as the lobby, for the Tournaments page.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(Tournaments))
                {
                    await ImgLeague.ScaleTo(0.95, 100);
                    await ImgLeague.ScaleTo(1, 100);
                    Tournaments ObjTourneyScreen = new Tournaments();
                    await Navigation.PushModalAsync(ObjTourneyScreen);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-Legue_OnTapped " + ex.Message.ToString());
            }
        }

        private async void HomeGames_OnTapped(object sender, EventArgs e)
        {
            try
            {
                // Same duplicate check, for the HomeGames page.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(HomeGames))
                {
                    await ImgHomeGames.ScaleTo(0.95, 100);
                    await ImgHomeGames.ScaleTo(1, 100);
                    HomeGames HomeGames = new HomeGames();
                    await Navigation.PushModalAsync(HomeGames);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-HomeGames_OnTapped " + ex.Message.ToString());
            }
        }

        private async void PlayNow_OnTapped(object sender, EventArgs e)
        {
            try
            {
                // The loader is shown before the stack check, and the line after the if block
                // hides it again even when nothing is pushed.
                ShowLoder(true);

                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(CCGameTable))
                {
                    // The press animation is relative to the current scale: at Scale 1.2 it goes
                    // to 1.15 and back to 1.2, so any scale set elsewhere is kept.
                    var ImageScale = ImgPlayNow.Scale;

                    await ImgPlayNow.ScaleTo(ImageScale - 0.05, 100);
                    await ImgPlayNow.ScaleTo(ImageScale, 100);

                    // A null table leads to the "No table found" toast instead of navigation.
                    objTable = await vm.GetPlayNowData();

                    if (objTable != null)
                    {
                        CCGameTable gameTablePage = new CCGameTable(objTable);
                        await Navigation.PushModalAsync(gameTablePage);
                    }
                    else
                    {
                        CustomToast.LongMessage("No table found");
                    }
                }
                // Runs only after the modal push await has finished.
                ShowLoder(false);
            }
            catch (Exception ex)
            {
                // Hides the loader on failure so MainGrid is not left disabled.
                ShowLoder(false);
                ModCommon.TraceLog("Error Home-PlayNow_OnTapped " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows or hides the overlay and spinner together and disables MainGrid while they show,
        /// which blocks taps on the page during loading.
        /// </summary>
        public void ShowLoder(bool IsShow)
        {
            try
            {
                if (IsShow == true)
                {
                    LoderParent.IsVisible = true;
                    PageLoder.IsRunning = true;
                    PageLoder.IsVisible = true;
                    MainGrid.IsEnabled = false;
                }
                else
                {
                    LoderParent.IsVisible = false;
                    PageLoder.IsRunning = false;
                    PageLoder.IsVisible = false;
                    MainGrid.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-ShowLoder " + ex.Message.ToString());
            }
        }

         private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }
    }
}
