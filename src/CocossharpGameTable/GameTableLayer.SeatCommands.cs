/*
 * Sends a seat-specific server command to the matching player object, then handles the same
 * command on the table layer itself. On the table layer it closes popups for the local seat and
 * starts the turn timer and warning sounds. It also records other players' revealed cards, shows
 * muck buttons and hides action buttons. The two try blocks are separate, so a failure while
 * dispatching to a player is logged and the table-side switch still runs. The playerName captured
 * during dispatch is reused by SETMYASEATNUMBER and ALLPLAYERCARDS. IsActionTaken,
 * playerActionSeq, ExtraTime and PlayerActionEndSound carry the turn state from MOVEPLAYERACTION
 * to the commands that end or extend a turn.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using CocosSharp;
using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;

using PointF = CocosSharp.CCPoint;
using Timer = System.Timers.Timer;
using System.Linq.Expressions;
using System.Diagnostics;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {

        async Task OnSetToSinglePlayerAction(int seatPosition, string command, dynamic commandDetails)
        {
            // Stays empty when seatPosition is outside 1 to 9, so later cases would then send or
            // compare an empty name.
            string playerName = string.Empty;

            try
            {
               // Seats 1 to 9 map one to one onto player1 to player9; any other seat number skips
               // dispatch, but the switch below still runs.
               if (seatPosition == 1)
                {
                    playerName = player1.PlayerName;
                    await player1.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 2)
                {
                    playerName = player2.PlayerName;
                    await player2.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 3)
                {
                    playerName = player3.PlayerName;
                    await player3.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 4)
                {
                    playerName = player4.PlayerName;
                    await player4.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 5)
                {
                    playerName = player5.PlayerName;
                    await player5.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 6)
                {
                    playerName = player6.PlayerName;
                    await player6.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }

                else if (seatPosition == 7)
                {
                    playerName = player7.PlayerName;
                    await player7.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 8)
                {
                    playerName = player8.PlayerName;
                    await player8.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
                else if (seatPosition == 9)
                {
                    playerName = player9.PlayerName;
                    await player9.ProceesPlayerCommnad(command, commandDetails, seatPosition);
                }
            }
            catch(Exception e)
            {
                // The exception is swallowed here, so the second block still runs with whatever
                // playerName was set before the failure.
                ModCommon.TraceLog("Error OnSetToSinglePlayerAction " + e.Message.ToString() + e.StackTrace);
            }

            try
            {                      
                switch (command)
                {

                    case "SETDETAILS":
                        {
                            // Only the local player's own seat auto-closes the credit form, and
                            // only while that form is the active layer.
                            if (objGameTablesViewModel.MySeatNo == seatPosition 
                               && this.ActiveLayer == CocossharpGameTable.ActiveLayerList.opencreditform)
                            {
                                this.ObjShowCreditBox.AutoCloseForm();
                            }
                        }
                        break;
                    case "CALLOUT":
                        {
                            // Same rule as SETDETAILS, applied to the fold/check popup.
                            if (objGameTablesViewModel.MySeatNo == seatPosition 
                               && this.ActiveLayer == CocossharpGameTable.ActiveLayerList.FoldCheckLayer)
                            {
                                this.objFoldCheckPopup.AutoCloseForm();
                            }
                        }
                        break;
                    case "SETMYASEATNUMBER":
                        {
                            // A seat number above zero means the local user is seated, so the
                            // reservation is cleared to -1 and SITBACK is sent to every seat.
                            if (objGameTablesViewModel.MySeatNo > 0)
                            {
                                objGameTablesViewModel.SeatNoForReserve = -1;
                                OnSetAllPlayerAction("SITBACK", commandDetails);
                            }

                            string commandArgs = string.Empty;
                            // Each server command is tab-separated fields ending in a newline, so
                            // both commands travel in one send, e.g. "AUTOPOSTBLINDON\tname\n"
                            // followed by the AUTOMUCK line.
                            commandArgs = string.Format("AUTOPOSTBLINDON\t{0}\n", playerName);
                            commandArgs += string.Format("AUTOMUCK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, SettingsImplementation.AUTOMUCK.ToString());
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(commandArgs);
                        }
                        break;

                    case "MOVEPLAYERACTION":
                        {
                            try
                            {
                                HideActionButtons();
                                AnimationCLS.PlaySoundEffect("Actionstart");
                                this.onSetActionControl("ACTION", commandDetails[2], commandDetails[16]);
                                playerActionSeq.StopAllActions();
                                // The turn timeout in milliseconds is at index 15 for cash tables
                                // and index 14 for tourneys. Integer division truncates it, so
                                // 15500 becomes a 15 second delay. When the delay ends, the
                                // buttons are hidden only if no action was taken by then.
                                playerActionSeq.RunActions(new CCDelayTime((float)(((!IsTourney) ? Convert.ToInt64(commandDetails[15]) : Convert.ToInt64(commandDetails[14])) / 1000)), new CCCallFunc(() =>
                                {
                                    if (!IsActionTaken)
                                        HideActionButtons();
                                }));
                                PlayerActionEndSound.StopAllActions();
                                ExtraTime.StopAllActions();
                                // A zero-duration rotate instantly resets the time indicator
                                // before it is shown for the new turn.
                                ExtraTime.RunActions(new CCRotateTo(0, 0, 0));
                                ExtraTime.Visible = true;
                                // Cleared after the timeout is scheduled; the callback reads the
                                // flag only when it fires, so a later PREPLAY or ACTIVATETIMEBANK
                                // can still stop the auto-hide.
                                IsActionTaken = false;
                                long remTime = (!IsTourney) ? Convert.ToInt64(commandDetails[15]) : Convert.ToInt64(commandDetails[14]);
                                remTime = remTime / 1000;

                                // For timeouts over 5 seconds, a warning sound plays 5 seconds
                                // before the end and an end sound plays at the end. For example,
                                // 20000 ms gives CheekSound at 15 s and EndCheekSound at 20 s.
                                // Both delays count from now because they are separate RunActions
                                // calls. Timeouts of 5 seconds or less get no sounds.
                                if (remTime > 5)
                                {
                                    PlayerActionEndSound.RunActions(new CCDelayTime((float)(remTime - 5)), new CCCallFunc(CheekSound));
                                    PlayerActionEndSound.RunActions(new CCDelayTime((float)remTime), new CCCallFunc(EndCheekSound));
                                }
                            }
                            catch(Exception e)
                            {
                                ModCommon.TraceLog("Error MOVEPLAYERACTION" + e.Message.ToString() + e.StackTrace);
                            }
                        }
                        break;
                    case "PREPLAY":
                        {
                            // Setting IsActionTaken keeps the pending MOVEPLAYERACTION timeout
                            // from hiding the buttons again.
                            this.IsActionTaken = true;
                            ExtraTime.Visible = false;
                            ExtraTime.StopAllActions();
                            HideActionButtons();
                            HidePrePlay();
                            this.onSetActionControl("PREPLAY", commandDetails[2], commandDetails[3]);                           
                        }
                        break;
                    case "ALLPLAYERCARDS":
                        {
                            // Returns from the whole method when playerName equals the current
                            // user's UserEmail, so that seat's cards are not recorded.
                            if (App.objMainUserViewModel.UserEmail == playerName)
                            {
                                return;
                            }

                            OtherPlayerDetails others = new OtherPlayerDetails();
                            others.PlayerName = playerName;
                            // Omaha tables read four cards from indices 2 to 5. Other tables read
                            // two cards from indices 2 and 3 into MyCard1 and MyCard4, leaving
                            // MyCard2 and MyCard3 unset.
                            if (IsOmahaTable)
                            {
                                others.MyCard1 = ModCommon.GetCard(Convert.ToInt32(commandDetails[2]));
                                others.MyCard2 = ModCommon.GetCard(Convert.ToInt32(commandDetails[3]));
                                others.MyCard3 = ModCommon.GetCard(Convert.ToInt32(commandDetails[4]));
                                others.MyCard4 = ModCommon.GetCard(Convert.ToInt32(commandDetails[5]));
                            }
                            else
                            {
                                others.MyCard1 = ModCommon.GetCard(Convert.ToInt32(commandDetails[2]));
                                others.MyCard4 = ModCommon.GetCard(Convert.ToInt32(commandDetails[3]));
                            }
                            // The record is dropped when there is no current hand or its list is
                            // null.
                            if (CurrentHandDeatials != null && CurrentHandDeatials.otherPlayerDetails != null)
                                CurrentHandDeatials.otherPlayerDetails.Add(others);
                        }
                        break;
                    case "PLAYERACTION":
                        {
                            playerActionSeq.StopAllActions();
                            // Stopping playerActionSeq cancels the pending turn timeout before the
                            // buttons are hidden through a new action on the same node.
                            playerActionSeq.RunActions(new CCCallFunc(() =>
                            {
                                HideActionButtons();
                            }));
                        }
                        break;
                    case "SHOWMUCK":
                        {
                            HideActionButtons();
                            HidePrePlay();
                            // The name at index 2 is stored on the layer before ShowMuckButtons is
                            // called.
                            this.ShowMuckOtherUserName = commandDetails[2];
                            ShowMuckButtons();

                        }
                        break;

                    case "ACTIVATETIMEBANK":
                        {
                            // The time bank only resets and hides the indicator; the pending
                            // timeout on playerActionSeq and the warning sounds are left running.
                            AnimationCLS.PlaySoundEffect("Actionstart");
                            this.IsActionTaken = true;
                            ExtraTime.StopAllActions();
                            ExtraTime.RunActions(new CCRotateTo(0, 0, 0));
                            ExtraTime.Visible = false;
                            break;
                        }
                    case "HIDECARDSFOLD":
                        {
                            // Only the local player's seat hides its action buttons, cancelling
                            // any pending timeout in the same way as PLAYERACTION.
                            if (objGameTablesViewModel.MySeatNo == seatPosition)
                            {
                                playerActionSeq.StopAllActions();
                                playerActionSeq.RunActions(new CCCallFunc(() =>
                                {
                                    HideActionButtons();
                                }));
                            }
                            break;
                        }
                }
            }
            catch(Exception e)
            {
                // Errors from any case are logged and swallowed, so the caller never sees an
                // exception from this method.
                ModCommon.TraceLog("Error OnSetToSinglePlayerAction 2 " + e.Message.ToString() + e.StackTrace);
            }
        }
    }
}
