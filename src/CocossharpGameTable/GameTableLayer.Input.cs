/*
 * Handles the poker table's player input: menu picks, seat taps, sit-out and back, tourney rebuy
 * popups, chat and touches. Most handlers turn the input into a tab-separated, newline-terminated
 * text command and send it through the view model's socket client SendCommand. Others set
 * ActiveLayer and post "OpenPopupWindow" through MessagingCenter so that the matching popup opens.
 * Three System.Timers handlers count down a level, break or start counter on each tick and show
 * the time left through convertToHHMMSS. State is shared through objGameTablesViewModel (MySeatNo,
 * SeatNoForReserve, tableid) and the seat objects that GetPlayerComponent resolves. Most handlers
 * catch their exceptions and log them with ModCommon.TraceLog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.GameTables;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using CocosSharp;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using Debug = System.Diagnostics.Debug;
using Double = System.Double;
namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {

        /// <summary>
        /// Only acts when the user holds a seat (MySeatNo &gt; 0). BACK is sent only when that
        /// seat's credit is strictly greater than the big blind, or in a tourney. With credit 20
        /// and a big blind of 20 the test fails, so the branch asks for credit and shows the reload
        /// toast.
        /// </summary>
        private void OnIamBackClicked(string buttonName, double buttonValue)
        {
            try
            {
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit > objGameTablesViewModel.BigBlind || IsTourney)
                    {
                        var cmd = string.Format("BACK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid);
                        if (!string.IsNullOrWhiteSpace(cmd))
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(cmd);
                        }
                        // Runs right after BACK is queued, without waiting for any server reply.
                        ONBackStateChanged(false);
                    }
                    else
                    {
                        // Unlike BACK, the credit request carries no user or table fields.
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ASK_CREDIT\n");
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.ShortMessage("You are Out of Chips, Please Click on Reload to take Credit.");
                        });
                    }

                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"GameTableLayer OnIamBackClicked() {ex.Message} {ex.StackTrace}");
            }
        }




        /// <summary>
        /// Maps the popup's ActionType to one server command and then hides the popup. Any other
        /// ActionType sends nothing and leaves the popup visible.
        /// </summary>
        private void BtnTourneyRebuyYes_onClicked(string ActionType)
        {
            try
            {
                switch (ActionType)
                {
                    case "REBUYBREAK":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("REBUYOK\tY\t1\n");
                        TourneyPopupPanel.Visible = false;
                        break;
                    case "ADDONCHIPS":
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ADDONCHIPS\tY\n");
                        TourneyPopupPanel.Visible = false;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"Hand History BtnTourneyRebuyYes_onClicked() {ex.Message} {ex.StackTrace}");
            }
        }

        /// <summary>
        /// Declining sends nothing to the server; it only hides the popup, whatever the ActionType.
        /// </summary>
        private void BtnTourneyRebuyNo_onClicked(string ActionType)
        {
            try
            {
                TourneyPopupPanel.Visible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"Hand History BtnTourneyRebuyNo_onClicked() {ex.Message} {ex.StackTrace}");
            }
        }
        /// <summary>
        /// CLOSECHAT only returns ActiveLayer to the game table and sends nothing. Any other
        /// command needs at least three elements, because elements 1 and 2 fill the CHAT fields.
        /// The method has no await, so it runs synchronously.
        /// </summary>
        public async Task SendChatToServer(string[] cmdArray)
        {
            try
            {
                if (cmdArray[0] == "CLOSECHAT")
                {
                    ActiveLayer = ActiveLayerList.GameTableLayer;
                    return;
                }
                // The send is posted to the main thread, so an exception raised inside this lambda
                // happens later and is not caught by the surrounding try.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("CHAT\t{0}\t{1}\n", cmdArray[1], cmdArray[2]));
                });

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error SendChatToServer " + ex.Message);
            }
        }



        /// <summary>
        /// While the bet bar is hidden, a touch above Y = 200 restores the action controls with the
        /// current ActionButtons and their values. The method returns false in every case.
        /// </summary>
        bool OnTouchBegan(CCTouch touch, CCEvent touchEvent)
        {
            if (IsHideBetBar)
            {
                if (touch.Location.Y > 200)
                    onSetActionControl("ACTION", ActionButtons, ActionButtonsValue);
            }
            return false;
        }

        void OnTouchEnded(CCTouch touch, CCEvent touchEvent)
        {
        }

        void OnTouchCancelled(CCTouch touch, CCEvent touchEvent)
        {
        }

        private void WaitForAnimation(Single time)
        {
        }


        /// <summary>
        /// Seat-tap handler that reserves and joins a seat, or opens an emoji popup. The order of
        /// checks decides the outcome: a pending reservation blocks everything, then the GPS check
        /// runs for unseated users, then seating, then emoji, and last the "already on table"
        /// toast.
        /// </summary>
        private async void PlayerSeatHere_Triggered(object sender, int SeatNo, string ActionType)
        {
            try
            {
                // A reservation is pending once SeatNoForReserve is set (below), so repeated taps
                // return here.
                if (objGameTablesViewModel.SeatNoForReserve > 0)
                {
                    return;
                }
                if (objGameTablesViewModel.MySeatNo < 0)
                {
                    // objTable is read through dynamic, so GPSRestriction is resolved at runtime.
                    // If SetGPSOn reports failure, the tap is dropped.
                    if (((dynamic)objTable).GPSRestriction && !CrossGeolocator.Current.IsListening)
                    {
                        if (!await SetGPSOn())
                        {
                            CustomToast.ShortMessage("Please allow GPS permissions!!");
                            return;
                        }
                    }
                }
                if (objGameTablesViewModel.MySeatNo < 0)
                {
                    if (ActionType == "SEATONTABLE" && !IsTourney)
                    {
                        // Min_Limit is converted to double for the comparison. With credit 500 and
                        // Min_Limit "500" the test passes, because equality is enough.
                        if (ObjCreditData.Credit >= Convert.ToDouble(objGameTablesViewModel.Min_Limit))
                        {
                            // Set before any command is sent, so a second tap during the round
                            // trip stops at the early return.
                            objGameTablesViewModel.SeatNoForReserve = SeatNo;
                            //Reserve command
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("RESERVE\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, SeatNo, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, "0", objGameTablesViewModel.MoneyType, objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.Min_Limit));
                            //login Command 

                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, SeatNo, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, objGameTablesViewModel.Min_Limit, "RealMoney", objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.Min_Limit));
                            try
                            {
                                // If reading the setting throws, auto-muck falls back to false.
                                IsAutoMuck = SettingsImplementation.AUTOMUCK;
                            }
                            catch (Exception ex)
                            {
                                IsAutoMuck = false;
                            }
                            // One Execute call carries two newline-terminated commands.
                            // bool.ToString sends "True" or "False".
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("AUTOPOSTBLINDON\t{0}\nAUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, IsAutoMuck.ToString()));
                        }
                        else
                        {
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                            {
                                CustomToast.ShortMessage("Not enough credit.");
                            });
                        }
                    }
                }
                else if (objGameTablesViewModel.MySeatNo > 0 && ActionType == "EMOJIBOX")
                {
                    if (objGameTablesViewModel.MySeatNo != SeatNo)
                    {
                        var PLAYER_NAME = GetPlayerComponent(SeatNo).PlayerName;
                        var playerId = GetPlayerComponent(SeatNo).PlayerId;
                        var Parameters = new List<object> { SeatNo, playerId, PLAYER_NAME };
                        ActiveLayer = ActiveLayerList.EmojiLayer;
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", Parameters);
                    }
                    else if (objGameTablesViewModel.MySeatNo == SeatNo)
                    {
                        var PLAYER_NAME = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerName;
                        var playerId = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerId;
                        var TimeBankCounter = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerEmojiCount;
                        var EmojiCounter = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerTimeBankCount;
                        // List order is seat, id, name, PlayerEmojiCount, PlayerTimeBankCount,
                        // whatever the local variable names say.
                        var Parameters = new List<object> { SeatNo, playerId, PLAYER_NAME, TimeBankCounter, EmojiCounter };
                        ActiveLayer = ActiveLayerList.OwnEmojiLayer;
                        MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", Parameters);
                    }
                }
                else if(!IsTourney)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        CustomToast.ShortMessage("you are already on table");
                    });
                }


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerSeatHere_Triggered " + ex.Message + ex.StackTrace);

            }
        }




        /// <summary>
        /// Maps seats 1 to 9 to the fields player1 through player9. Any other number, including 0
        /// and negatives, gets player1, so callers with no seat still receive a non-seat-specific
        /// object.
        /// </summary>
        PokerPlayer GetPlayerComponent(int seatPosition)
        {
            try
            {
                switch (seatPosition)
                {
                    case 1:
                        return player1;
                    case 2:
                        return player2;
                    case 3:
                        return player3;
                    case 4:
                        return player4;
                    case 5:
                        return player5;
                    case 6:
                        return player6;
                    case 7:
                        return player7;
                    case 8:
                        return player8;
                    case 9:
                        return player9;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  GetPlayerComponent " + ex.Message + ex.StackTrace);
                return player1;
            }
            return player1;
        }

        /// <summary>
        /// Splits the seconds into parts and drops the hour part when it is zero. For 3725: sec =
        /// 5, min = floor(125 / 60) = 2, hour = 1, giving "01:02:05". For 65 it gives "01:05".
        /// Seconds are not floored, so a fractional input keeps its fraction.
        /// </summary>
        string convertToHHMMSS(double seconds)
        {
            try
            {
                double sec = seconds % 60;
                double min = Math.Floor(seconds % 3600 / 60);
                double hour = Math.Floor(seconds / 3600);
                var sHour = hour == 0 ? "" : doubleDigitFormat(hour) + ":";
                var sMinute = doubleDigitFormat(min) + ":";
                var sSecond = doubleDigitFormat(sec);
                return sHour + sMinute + sSecond;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  convertToHHMMSS " + ex.Message + ex.StackTrace);
                return "";
            }

        }
        /// <summary>
        /// Adds one leading zero below 10. Values of 10 or more are returned unchanged, so 100
        /// hours show three digits.
        /// </summary>
        private string doubleDigitFormat(double num)
        {
            try
            {
                if (num < 10)
                {
                    return "0" + num;
                }
                else
                {
                    return num.ToString();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  doubleDigitFormat " + ex.Message + ex.StackTrace);
                return num.ToString();
            }

        }


        /// <summary>
        /// Level countdown tick. While the counter is positive it is decremented first and then
        /// shown. For example, 61 becomes 60 and shows "Level Time: 01:00", and RunningLevelTime
        /// receives "60". At zero the message is shown and the timer is not stopped here.
        /// </summary>
        private void OnTimedEvent(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (levelChangeCounter <= 0)
                {
                    LevelTime.Text = "Level will change on next hand";
                }
                else
                {
                    levelChangeCounter--;
                    LevelTime.Text = "Level Time: " + convertToHHMMSS(Convert.ToDouble(levelChangeCounter));
                    objGameTablesViewModel.RunningLevelTime = levelChangeCounter.ToString();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnTimedEvent2 " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Break countdown on tourneyCounter. The counter is below an hour by the time it reaches
        /// zero, so the tick that brings it to 0 renders exactly "00:00". That match clears the
        /// label and stops and releases levelChangeTimer, not necessarily the timer raising this
        /// event. If the counter is already 0 on entry, the label is only cleared.
        /// </summary>
        private void OnTourneyBreak(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (tourneyCounter <= 0)
                {
                    LevelTime.Text = "";
                }
                else
                {
                    tourneyCounter--;
                    LevelTime.Text = "Tournament resumes in: " + convertToHHMMSS(Convert.ToDouble(tourneyCounter));
                    if (LevelTime.Text == "Tournament resumes in: 00:00")
                    {
                        LevelTime.Text = "";
                        levelChangeTimer.Stop();
                        levelChangeTimer = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  OnTourneyBreak " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Start countdown that shares levelChangeCounter with OnTimedEvent. At zero it only clears
        /// the label, and the timer keeps running.
        /// </summary>
        private void OnTourneyStart(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (levelChangeCounter <= 0)
                {
                    LevelTime.Text = "";
                }
                else
                {
                    levelChangeCounter--;
                    LevelTime.Text = "Tournament starting in " + convertToHHMMSS(Convert.ToDouble(levelChangeCounter));
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  OnTourneyStart " + ex.Message + ex.StackTrace);
            }
        }


        /// <summary>
        /// Each menu case either builds cmd, which is sent once after the switch, or sets
        /// ActiveLayer and posts "OpenPopupWindow". Unknown items do nothing inside the switch.
        /// isMenuConstShowing stays true unless EXIT finds a hand in progress; when it is true,
        /// LOGOUT and EXIT close the modal page at the end.
        /// </summary>
        public async void MenuControl_OnMenuClicked(object sender, string menuitemtype)
        {
            bool isMenuConstShowing = true;
            try
            {
                string cmd = string.Empty;
                switch (menuitemtype)
                {
                    // Sit-out needs a seat. The command is sent at once, and the toast says it
                    // takes effect from the next hand.
                    case "SITOUT":
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                cmd = string.Format("SITOUT\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid);


                                MenuControl.Visible = false;

                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                {
                                    CustomToast.ShortMessage("You will sitout from next hand.");
                                });
                            }
                            else
                            {
                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                {
                                    CustomToast.ShortMessage("Seat on the table");
                                });
                            }
                            break;
                        }

                    case "IMBACK":
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                cmd = string.Format("BACK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid);

                                MenuControl.Visible = false;

                            }
                            else
                            {
                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                {
                                    CustomToast.ShortMessage("Seat on the table");
                                });
                            }
                            break;
                        }
                    case "RELOAD":
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                // Set to true together with the ASK_CREDIT request, only on this
                                // menu path.
                                CreditPopupManually = true;
                                cmd = string.Format("ASK_CREDIT\n");

                                MenuControl.Visible = false;
                            }
                            else
                            {

                                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                                {
                                    CustomToast.ShortMessage("Seat on the table");
                                });
                            }
                            break;
                        }
                    // TABLESETTINGS and COUNTER post an empty string. HOSTPRIVILEGE posts the
                    // table id and IsAuthorization as a list.
                    case "TABLESETTINGS":
                        {
                            MenuControl.Visible = false;
                            ActiveLayer = ActiveLayerList.TablSettingsLayer;
                            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", "");
                            break;
                        }
                    case "HOSTPRIVILEGE":
                        {
                            MenuControl.Visible = false;
                            ActiveLayer = ActiveLayerList.HostPrivilege;
                            var Parameters = new List<object> { objGameTablesViewModel.tableid, IsAuthorization };
                            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", Parameters);
                            break;
                        }
                    case "COUNTER":
                        {
                            MenuControl.Visible = false;
                            ActiveLayer = ActiveLayerList.Counter;
                            MessagingCenter.Send((App)Xamarin.Forms.Application.Current, "OpenPopupWindow", "");
                            break;
                        }
                    case "EXIT":
                        {
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                // A visible first hole card on the user's seat counts as a hand in
                                // progress. Exit is then turned into the TableExit confirmation,
                                // and no logout command is sent or page closed.
                                if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCard1.Visible)
                                {
                                    isMenuConstShowing = false;
                                    MenuControl.Visible = false;
                                    ActiveLayer = ActiveLayerList.ExitPopupLayer;
                                    TableExit.Visible = true;
                                }
                            }
                            if (isMenuConstShowing)
                            {
                                // Marks the close and detaches the position handler before the
                                // logout command is built. Its fields are game, table, email and
                                // seat, and MySeatNo is sent as it is, even when the user is
                                // unseated.
                                objGameTablesViewModel.isCloseApplication = true;
                                CrossGeolocator.Current.PositionChanged -= Current_PositionChanged;
                                cmd = string.Format("LOGGEDOUTPLAYER\t{0}\t{1}\t{2}\t{3}\n", objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, App.objMainUserViewModel.UserEmail, objGameTablesViewModel.MySeatNo);

                            }

                            break;
                        }
                }
                // Send failures are swallowed here, so the modal close below still runs.
                try
                {
                    if (!string.IsNullOrWhiteSpace(cmd))
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(cmd);

                    }

                }
                catch (Exception x)
                {

                }

            }
            catch (Exception ex)
            {

                ModCommon.TraceLog("Error MenuControl_OnMenuClicked " + ex.Message + ex.StackTrace);
            }
            // Kept outside the first try, so EXIT and LOGOUT still close the page after an error
            // above. LOGOUT has no switch case, so it only pops the modal.
            try
            {
                if (isMenuConstShowing)
                {
                    if (menuitemtype == "LOGOUT" || menuitemtype == "EXIT")
                    {
                        await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                }
            }

            catch (Exception ex)
            {
            }
        }


    }
}
