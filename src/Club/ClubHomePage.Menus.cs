/*
 * Handles the club home page's menu taps and lifecycle. Taps open popups for agent and player
 * admin, chip exchange, and union search or creation, and a game table opens as a modal page. A
 * bouncing badge signals new membership requests; it loops under the animation name
 * "NewMemRequest" until AbortAnimation cancels that name. A one-shot threading timer and a
 * repeating SharedTimer refresh the table list and club credit, and OnDisappearing stops the page
 * timers and drops its MessagingCenter subscriptions. Handlers wrapped in try either log the
 * exception message through ModCommon.TraceLog or discard it.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.Menu;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Club
{
    public partial class ClubHomePage : ContentPage
    {
        private async void OnAgentAdminClick(object sender, EventArgs args)
        {
            try
            {
                // The image shrinks to 95% and back over 100 ms each as press feedback, and the
                // popup opens only after both awaited steps finish.
                await ImgAdminTabAgent.ScaleTo(0.95, 100);
                await ImgAdminTabAgent.ScaleTo(1, 100);

                await PopupNavigation.PushAsync(new ClubAgentAdmin(vm), true);
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ClubHomePage-OnAgentAdminClick " + ex.Message); }
        }

        private async void OnOpenPlayerAdmin()
        {
            try
            {
                await PopupNavigation.PushAsync(new ClubPlayerAdmin(vm), true);
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ClubHomePage-OnOpenPlayerAdmin " + ex.Message); }
        }

        public void NewRequestAnimation()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    vm.IsNewMemRequest = true;
                    ImgNewMemReq.IsVisible = true;

                    // The first half of each cycle lifts the badge 10 units upward with BounceIn,
                    // and the second half drops it back to 0 with BounceOut.
                    RequestAnimation.Add(0, 0.5, new Animation(v => ImgNewMemReq.TranslationY = v, 0.0, -10.0, Easing.BounceIn));
                    RequestAnimation.Add(0.5, 1, new Animation(v => ImgNewMemReq.TranslationY = v, -10.0, 0.0, Easing.BounceOut));

                    // The animation ticks every 16 ms over 1500 ms, and its repeat callback always
                    // returns true, so it loops until AbortAnimation aborts "NewMemRequest" on
                    // this page.
                    RequestAnimation.Commit(this, "NewMemRequest", 16, 1500, Easing.Linear, null, () => true);

                });
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ClubHomePage-NewRequestAnimation " + ex.Message); }
        }

        private async void OnAddClubChips(object sender, EventArgs args)
        {
            try
            {
                // Chip exchange is ignored while the union menu is open, and only the club's own
                // owner view reaches the member check.
                if (mnuUnion.IsVisible)
                {
                    return;
                }
                if (vm.IsMyClub)
                {
                    // The popup opens only once the member count reaches the limit. For example,
                    // with a limit of 10, 9 members gets the toast and 10 members gets the popup.
                    if (ClubCommon.ClubTotalMemberCount >= ModCommon.ClubAddChipsMaxPlayerLimit)
                    {
                        await PopupNavigation.PushAsync(new ClubChips(vm), true);
                    }
                    else
                    {
                        CustomToast.LongMessage("Cannot exchange with less than "+ ModCommon.ClubAddChipsMaxPlayerLimit.ToString()+ " members");
                    }
                }
            }
            catch (Exception ex) { ModCommon.TraceLog("Error ClubHomePage-OnAddClubChips " + ex.Message); }
        }

        public void RefreshClubLobby()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The variable is declared before the timer is built so the callback can
                    // capture it and dispose the timer after its single firing. The Infinite
                    // period makes it fire once, 5000 ms after creation.
                    Timer RefreshTimer = null;
                    RefreshTimer = new Timer((obj) =>
                    {
                        MessagingCenter.Send<App>((App)Application.Current, "RefreshTableList");
                        RefreshTimer.Dispose();
                    }, null, 5000, Timeout.Infinite);
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ClubLobby-RefreshClubLobby Update " + ex.Message.ToString());
            }
        }

        private void UpdateClubLobbyTimer()
        {
            try
            {
                // Every 10 seconds this reloads the table list and the club credit. OnDisappearing
                // stops this timer through the same field.
                ClubTableListTimer = new SharedTimer(TimeSpan.FromMilliseconds(10000), delegate
                {
                    BindDataToListView();
                    UpdateClubCredit();
                }, false);
                ClubTableListTimer.Start();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CLUB Home-UpdateClubLobbyTimer " + ex.Message);
            }
        }

        public void AbortAnimation()
        {
            // This undoes NewRequestAnimation, and the abort only works because it uses the same
            // "NewMemRequest" name the animation was committed under.
            vm.IsNewMemRequest = false;
            this.AbortAnimation("NewMemRequest");
            ImgNewMemReq.IsVisible = false;
        }

        private void OpenTable(object ObjTable)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Casting to dynamic makes the CCGameTable constructor overload resolve at
                    // runtime from the object's actual type.
                    var page = new CocossharpGameTable.CCGameTable((dynamic)ObjTable);
                    await this.Navigation.PushModalAsync(page);
                });
            }
            catch (Exception ex) { ModCommon.TraceLog("Error NewTable-OpenTable " + ex.Message); }
        }

        public async void OnUnionItemClicked(string SomeData)
        {
            try
            {
                mnuUnion.IsVisible = false;
                // The rating check guards only the join path. The create path opens NewUnion
                // directly with the current club ID.
                if(SomeData == "JOINUNION")
                {
                    if(ClubCommon.ClubRatings < 2)
                    {
                        CustomToast.ShortMessage("Only Two-star Club or above are able to create or join a union.");
                        return;
                    }
                    await PopupNavigation.PushAsync(new Union.SearchUnion(), true);
                }
                else if(SomeData == "CREATEUNION")
                {
                    await PopupNavigation.PushAsync(new Union.NewUnion("CREATE", vm.CurrentClubID), true);
                }
            }
            catch (Exception) { }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                if (mnuUnion.IsVisible)
                {
                    mnuUnion.IsVisible = false;
                }

                Device.BeginInvokeOnMainThread(async () => {
                    await PopupNavigation.PushAsync(new CommanPages.CloseApplicationPopup(), true);
                });
            }
            catch (Exception)
            {
            }

            // Returning true marks the back press as handled, so the page is not popped. Leaving
            // the app is decided by the confirmation popup.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Each Unsubscribe must use the same type arguments as its matching Subscribe.
            // MessagingCenter matches on them, and a mismatch would leave that handler registered
            // after the page goes away.
            TableTimer.Stop();
            ClubTableListTimer.Stop();
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "RefreshTableList");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "OpenClubInfo");
            MessagingCenter.Unsubscribe<App, double>((App)Application.Current, "UpdateClubCredit");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "StopMemRequestAnimation");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "UpdateClubProfile");
            MessagingCenter.Unsubscribe<App,string>((App)Application.Current, "TapOnUnion");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "NewMemberRequest");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "RefreshClubCredit");
        }
    }
}
