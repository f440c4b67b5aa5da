/*
 * Handles the tournament detail page's action button, its timers, disposal and the hardware back
 * button. OnObserveTableButton branches on the lower-cased TournamentState. For unregister,
 * register and late reg. it opens a popup. For enter and observe it opens the game table as a
 * modal page. Enter and observe clear tvm.IsEnableButton before acting, so further taps are
 * ignored until it is set again. Observe keeps the fetched table list in tourneyTables, so only
 * the first observe tap loads it. OnDisappearing stops and releases both timers.
 */
using System;
using System.Linq;
using Garmerel.UtilityClasses;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Services;
using Garmerel.ViewModels.Tournament;
using Xamarin.Forms.Internals;
using Xamarin.Forms;
using Garmerel.Models;
using Plugin.Settings;
using TouchEffect;

namespace Garmerel.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        async void OnObserveTableButton(TouchEffect.TouchView sender,TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
           
            try
            {
                //Detect button is visible while open this screen
                if (tvm.TournamentState.ToLower() == "unregister")
                {
                    // The flag is set before the awaited push, so a second tap during the push
                    // sees true and does not push the same popup again.
                    if (ObjUnregisterTournament.IsPageOpen == false)
                    {
                        ObjUnregisterTournament.IsPageOpen = true;

                        await PopupNavigation.PushAsync(ObjUnregisterTournament);

                        RegisterShowHideButton(false);
                    }
                }
                else if (tvm.TournamentState.ToLower() == "enter")
                {
                    //Detect enable button to avoid unwanted multiple click at time.
                    if (tvm.IsEnableButton)
                    {
                        try
                        {
                            // A null TableID converts to 0 and skips navigation. A non-numeric
                            // value throws and is logged by the inner catch below.
                            if (Convert.ToInt32(tvm.tournamentInfo.TableID) > 0)
                            {
                                //Disable the enter button
                                tvm.IsEnableButton = false;

                                //Click the enter button
                                dynamic Enterdata = tvm.tournamentInfo;
                                // The lambda runs later on the main thread and is not awaited.
                                // Exceptions thrown inside it are not caught by the surrounding
                                // try blocks.
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    // The table is only pushed when the top modal page is not
                                    // already a CCGameTable, so repeated requests do not stack
                                    // game tables.
                                    if (this.Navigation.ModalStack.Count == 0 || this.Navigation.ModalStack.Last().GetType() != typeof(Garmerel.Views.CocossharpGameTable.CCGameTable))
                                    {
                                        if (Enterdata != null)
                                        {
                                            await this.Navigation.PushModalAsync(new Garmerel.Views.CocossharpGameTable.CCGameTable(Enterdata));
                                        }
                                    }
                                });


                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error Tournament-OnObserveTableButton[ENTER Button] " + ex.Message.ToString() + ex.StackTrace.ToString());
                        }


                    }


                }
                else if (tvm.TournamentState.ToLower() == "observe")
                {
                    // Detect enable button to avoid unwanted multiple click at time.
                    if (tvm.IsEnableButton)
                    {

                        //Disable the observe button
                        tvm.IsEnableButton = false;

                        //Click the observe button
                        dynamic data = tvm.tournamentInfo;
                        // Reuse the cached table list, loading it once if needed. The first table
                        // in the list is the one observed; with none, TableID is null and the
                        // button is enabled again below.
                        if (tourneyTables != null)
                        {
                            data.TableID = tourneyTables.FirstOrDefault()?.TableID;
                        }
                        else
                        {
                            tourneyTables = await tvm.BindTableTournamentData();
                            // Both null-conditionals are needed here: the fetch may return null,
                            // and the list may be empty. Either case leaves TableID null.
                            data.TableID = tourneyTables?.FirstOrDefault()?.TableID;
                        }

                        try
                        {
                            // data is dynamic, so the Convert overload is picked at run time. For
                            // example, TableID 12 opens the table, while null or 0 goes to the
                            // else branch.
                            if (Convert.ToInt32(data.TableID) > 0)
                            {

                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    if (this.Navigation.ModalStack.Count == 0 || this.Navigation.ModalStack.Last().GetType() != typeof(Garmerel.Views.CocossharpGameTable.CCGameTable))
                                    {
                                        if (data != null)
                                        {
                                            await this.Navigation.PushModalAsync(new Garmerel.Views.CocossharpGameTable.CCGameTable(data));
                                        }
                                    }
                                });

                                // Broadcasts the observed tournament with App as the sender, so
                                // subscribers registered for that sender and key receive it. The
                                // dynamic data is converted to TournamentInfo at run time. The
                                // message goes out right after the navigation is scheduled, not
                                // after it finishes.
                                MessagingCenter.Send<App, TournamentInfo>((App)Xamarin.Forms.Application.Current, "AddTourneyWatcherTables", data);
                            }
                            else
                            {
                                // With no table found, the button is enabled again and the busy
                                // state is cleared, so the user can tap again later.
                                tvm.IsEnableButton = true;
                                tvm.IsBusy = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error Tournament-OnObserveTableButton[OBSERVE Button] " + ex.Message.ToString() + ex.StackTrace.ToString());
                        }
                    }
                }
                else if (tvm.TournamentState.ToLower() == "register" || tvm.TournamentState.ToLower() == "late reg.")
                {
                    // Unlike the unregister branch, nothing checks IsPageOpen first. The popup's
                    // fields are refreshed from the view model on every tap before it is pushed.
                    ObjTournamentAlert.IsPageOpen = true;

                    ObjTournamentAlert.TourID = tvm.TourID;
                    ObjTournamentAlert.TourName = tvm.tournamentname;
                    ObjTournamentAlert.TourStartTime = tvm.TourStart;
                    ObjTournamentAlert.BuyInAmount = tvm.BuyIn;
                    ObjTournamentAlert.TourType = tvm.TourneyType;

                    await PopupNavigation.PushAsync(ObjTournamentAlert);

                    RegisterShowHideButton(false);
                }
            }
            catch (Exception ex)
            {
                // The outer catch logs only the message, while the inner catches also log the
                // stack trace.
                ModCommon.TraceLog("Error Tournament-OnObserveTableButton " + ex.Message.ToString());
            }
        }

        //This event is used to stop the Tournament Game Timer.
        public void StopTournamentTimer()
        {
            try
            {
                if (TournamentTimer != null)
                {
                    TournamentTimer.Stop();
                    // The timer is released after it is stopped. Setting it to null afterwards
                    // makes later calls skip this block.
                    TournamentTimer.ReleaseMemory();
                    TournamentTimer = null;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyGameLobby-StopTournamentTimer " + ex.Message.ToString());
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Both timers are stopped and nulled each time the page leaves the screen. They
            // therefore no longer run while another page covers this one.
            StopTournamentTimer();

            if (TournamentLobbyRefreshTimer != null)
            {
                TournamentLobbyRefreshTimer.Stop();
                TournamentLobbyRefreshTimer.ReleaseMemory();
                TournamentLobbyRefreshTimer = null;
            }

        }

        ~TournamentGameDetails()
        {
           
            // The finalizer goes through the public Dispose, which passes true. This means
            // handle.Dispose also runs on this path.
            Dispose();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes any call after the first return at once, so handle is
            // disposed at most once.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                this.handle.Dispose();
            }

            disposed = true;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation. Instead, the close-application
            // popup is pushed on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new CloseApplicationPopup());
            });
            return true;
        }

    }
}
