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

        private void OnIamBackClicked(string buttonName, double buttonValue)
        {
            try
            {
                // MySeatNo is positive only when the user holds a seat. Both -1 and 0 mean not
                // seated, so no command is sent for them.
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    // A cash-game player may return only with more than one big blind of credit.
                    // Tournament players may always return. Otherwise the client requests the
                    // credit state from the server and asks the user to reload.
                    if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit > objGameTablesViewModel.BigBlind || IsTourney)
                    {
                        // Server commands are tab-separated fields terminated by a newline. Every
                        // command built in this file follows that framing.
                        var cmd = string.Format("BACK\t{0}\t{1}\n", App.objMainUserViewModel.UserEmail, objGameTablesViewModel.tableid);
                        if (!string.IsNullOrWhiteSpace(cmd))
                        {
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(cmd);
                        }
                        // Updates only the local seat display. The server confirmation is not
                        // awaited, and the returned task is not awaited either.
                        ONBackStateChanged(false);
                    }
                    else
                    {
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("ASK_CREDIT\n");
                        // Toasts are marshalled to the UI thread because this handler can run off
                        // it.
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
        /// Confirms a tournament rebuy or add-on offer. Unknown action types leave the popup open
        /// and send nothing.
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
        /// Declining sends nothing to the server; it only hides the popup.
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
        /// cmdArray[0] selects the action. "CLOSECHAT" returns focus to the table layer. Anything
        /// else is sent as a chat line built from fields 1 and 2, so the array must contain at
        /// least three entries.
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
                // The send is queued to the main thread, so the chat line goes out after this
                // method has already returned.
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
        /// While the bet bar is hidden, a touch above y = 200 restores the action controls.
        /// Returning false means this handler never claims the touch.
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
        /// Handles a tap on a seat. It does nothing while a reservation is pending
        /// (SeatNoForReserve &gt; 0). Unseated users take a seat, and seated users open an emoji
        /// popup for the tapped seat.
        /// </summary>
        private async void PlayerSeatHere_Triggered(object sender, int SeatNo, string ActionType)
        {
            try
            {
                if (objGameTablesViewModel.SeatNoForReserve > 0)
                {
                    return;
                }
                if (objGameTablesViewModel.MySeatNo < 0)
                {
                    // On GPS-restricted tables, location listening must be active before seating.
                    // If the user refuses, seating is aborted.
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
                        // Seating requires the user's credit to be at least the table's minimum
                        // buy-in. ObjCreditData is reset to zero credit in PlayersServerActions,
                        // so this check depends on a fresh credit reply having arrived.
                        if (ObjCreditData.Credit >= Convert.ToDouble(objGameTablesViewModel.Min_Limit))
                        {
                            // SeatNoForReserve is set before the commands are sent. This makes
                            // later taps return early at the first check, until something clears
                            // it.
                            objGameTablesViewModel.SeatNoForReserve = SeatNo;
                            //Reserve command
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("RESERVE\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, SeatNo, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, "0", objGameTablesViewModel.MoneyType, objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.Min_Limit));
                            //login Command 

                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("LOGIN\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\n", App.objMainUserViewModel.UserEmail, SeatNo, objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, objGameTablesViewModel.Min_Limit, "RealMoney", objGameTablesViewModel.MinStake, objGameTablesViewModel.MaxStake, objGameTablesViewModel.Min_Limit));
                            // Reading the auto-muck setting can throw. In that case it falls back
                            // to false, so the seating commands still go out.
                            try
                            {
                                IsAutoMuck = SettingsImplementation.AUTOMUCK;
                            }
                            catch (Exception ex)
                            {
                                IsAutoMuck = false;
                            }
                            // Two commands are sent in one write, each terminated by its own
                            // newline.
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
                    // Tapping another player's seat opens the emoji popup with three parameters.
                    // Tapping your own seat opens it with five, adding the per-player counters.
                    // The popup receiver tells the two apart by count.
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
        /// Rebuilds the menu and seat state after a server table update. It is skipped entirely
        /// while a modal-like layer is active, so that popup is not replaced.
        /// </summary>
        public async Task PlayersServerActions()
        {
            try
            {
                if (ActiveLayer == ActiveLayerList.MenuPopup ||
                    ActiveLayer == ActiveLayerList.HostPrivilege ||
                    ActiveLayer == ActiveLayerList.Counter ||
                    ActiveLayer == ActiveLayerList.TablSettingsLayer ||
                    ActiveLayer == ActiveLayerList.ExitPopupLayer)
                {
                    return;
                }



                string[] MenuControlSettins;
                // Quick seat is offered only for the "TIME BANK" game variation.
                if (objGameTablesViewModel.objAsyncSocketClient.objHandGameData.GameVariation == "TIME BANK")
                {
                    MenuControlSettins = new string[] { "TableSettings", "Counter", "Exit", "QuickSeat" };

                }
                else
                {
                    MenuControlSettins = new string[] { "TableSettings", "Counter", "Exit" };
                }
                MenuControl.SetMenuItems(MenuControlSettins);
                MenuControl.SetHeader(objGameTablesViewModel.Stakes, objGameTablesViewModel.tableid, "", objGameTablesViewModel.MoneyType);


                // Single-table mode opens the seat controls directly and discards objTable without
                // reading its GPS or approval flags.
                if (objGameTablesViewModel.isSingleTable)
                {
                    bool isMenuConstShowing = false;
                    if (ActiveLayer == ActiveLayerList.SettingsPopupLayer ||
     ActiveLayer == ActiveLayerList.ChatListPopupLayer ||
     ActiveLayer == ActiveLayerList.ExitPopupLayer ||
     ActiveLayer == ActiveLayerList.HostPrivilege)
                    { isMenuConstShowing = true; }
                    if (!isMenuConstShowing)
                    {
                        OnOpenPlayerSeatControlAction();
                    }

                    // objTable is consumed once per update. Clearing it keeps the next call from
                    // resending GPSENABLE or APPROVAL.
                    objTable = null;
                }
                else
                {
                    if (objTable != null)
                    {
                        objGameTablesViewModel.RunningLevelTime = ((dynamic)objTable).RunningLevelTime;
                        // The GPS requirement takes precedence. A table with both flags sends only
                        // GPSENABLE.
                        if (((dynamic)objTable).GPSRestriction && MenuControl.Visible)
                        {


                            // These two commands are sent without the trailing newline that other
                            // commands carry.
                            string gpsEnableCmd = $"GPSENABLE\t1\t{objGameTablesViewModel.tableid}";
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(gpsEnableCmd);
                        }
                        else if (((dynamic)objTable).IsAuthorization && MenuControl.Visible)
                        {
                            string gpsEnableCmd = $"APPROVAL\t1\t{objGameTablesViewModel.tableid}";
                            objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(gpsEnableCmd);
                        }
                        objTable = null;
                        // Resets the credit snapshot to zero. Seating is then refused until a new
                        // credit response replaces it.
                        ObjCreditData = new AskCreditData
                        {
                            Credit = 0,
                            Email = "",
                            RemainCredit = 0,
                            Status = true
                        };
                    }

                    SetDynamicReserveAsync();


                    bool isMenuConstShowing = false;

                    if (ActiveLayer == ActiveLayerList.SettingsPopupLayer ||
                        ActiveLayer == ActiveLayerList.ChatListPopupLayer ||
                        ActiveLayer == ActiveLayerList.ExitPopupLayer ||
                        ActiveLayer == ActiveLayerList.HostPrivilege)
                    {
                        isMenuConstShowing = true;
                    }

                    // The connecting layer is kept as it is. Any other layer is replaced by the
                    // wait layer during the refresh.
                    if (ActiveLayer != ActiveLayerList.ConnectingLayer)
                    {
                        ActiveLayer = ActiveLayerList.WaitLayer;
                    }

                    // RXBListForSeats is a "|"-separated list of reserved seat numbers. Empty or
                    // whitespace means no reservations, which also clears the level timer and
                    // table name labels.
                    if (objGameTablesViewModel.RXBListForSeats != null && objGameTablesViewModel.RXBListForSeats.Trim() != "")
                    {
                        // For example, "2|5" marks seats 2 and 5 as reserved. An entry that is not
                        // numeric makes Convert.ToInt32 throw inside OnReserveAction, and that
                        // exception is logged there.
                        String[] ReserverList = objGameTablesViewModel.RXBListForSeats.Split(new String[] { "|" }, StringSplitOptions.None);
                        await OnReserveAction(ReserverList, objGameTablesViewModel.ReservedSeats);
                        if (!isMenuConstShowing)
                        {
                            await OnOpenPlayerSeatControlAction();
                        }
                        SetTableName(ReserverList);
                    }
                    else
                    {
                        LevelTime.Text = "";
                        if (!isMenuConstShowing)
                        {
                            await OnOpenPlayerSeatControlAction();
                        }
                        TableNameTXT.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayersServerActions " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Disables the seat-here control on all nine seats. Seats with a running CocosSharp action
        /// are skipped so their animation is not interrupted.
        /// </summary>
        private async Task OnSetPlayerSeatControlAction()
        {
            try
            {
                // In a tournament, -1 clears any pending reservation so that no seat is shown as
                // held.
                if (IsTourney)
                {
                    objGameTablesViewModel.SeatNoForReserve = -1;
                }
                if (!((CCNode)player1).HasActions)
                {
                    player1.OnSetPlayersActionSingleSeat(false, 1, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player2).HasActions)
                {
                    player2.OnSetPlayersActionSingleSeat(false, 2, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player3).HasActions)
                {
                    player3.OnSetPlayersActionSingleSeat(false, 3, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player4).HasActions)
                {
                    player4.OnSetPlayersActionSingleSeat(false, 4, objGameTablesViewModel.SeatNoForReserve);
                }
                if(!((CCNode)player5).HasActions)
                {
                    player5.OnSetPlayersActionSingleSeat(false, 5, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player6).HasActions)
                {
                    player6.OnSetPlayersActionSingleSeat(false, 6, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player7).HasActions)
                {
                    player7.OnSetPlayersActionSingleSeat(false, 7, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player8).HasActions)
                {
                    player8.OnSetPlayersActionSingleSeat(false, 8, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player9).HasActions)
                {
                    player9.OnSetPlayersActionSingleSeat(false, 9, objGameTablesViewModel.SeatNoForReserve);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetPlayerSeatControlAction " + ex.Message);
            }
        }

        /// <summary>
        /// Maps seat numbers 1 to 9 to their player nodes. Any other value, including -1 and 0,
        /// returns player1, so callers must check the seat number themselves.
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
        /// Shows or hides the reserve marker on one seat. Out-of-range seat numbers are ignored,
        /// and seats whose IsNotPoint is false are left untouched.
        /// </summary>
        private async Task OnSetReserveUnReserveAction(int reserverList, bool isReserve)
        {
            try
            {
                switch (reserverList)
                {
                    case 1:
                        if (player1.IsNotPoint)
                        {
                            await player1.DisplayReserveStatus(isReserve);
                        }

                        break;
                    case 2:
                        if (player2.IsNotPoint)
                        {
                            await player2.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 3:
                        if (player3.IsNotPoint)
                        {
                            await player3.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 4:
                        if (player4.IsNotPoint)
                        {
                            await player4.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 5:
                        if (player5.IsNotPoint)
                        {
                            await player5.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 6:
                        if (player6.IsNotPoint)
                        {
                            await player6.DisplayReserveStatus(isReserve);
                        }

                        break;
                    case 7:
                        if (player7.IsNotPoint)
                        {
                            await player7.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 8:
                        if (player8.IsNotPoint)
                        {
                            await player8.DisplayReserveStatus(isReserve);
                        }
                        break;
                    case 9:
                        if (player9.IsNotPoint)
                        {
                            await player9.DisplayReserveStatus(isReserve);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"Error OnSetReserveUnReserveAction {ex.Message} {ex.StackTrace}");
            }
        }
        /// <summary>
        /// Marks each listed seat as reserved and makes its name label visible. A non-numeric entry
        /// stops processing of the remaining entries. The maxPayer argument is not read.
        /// </summary>
        public async Task OnReserveAction(String[] reserverList, String maxPayer)
        {
            try
            {
                foreach (string item in reserverList)
                {
                    int k = Convert.ToInt32(item);

                    switch (k)
                    {
                        case 1:
                            {
                                if (player1.IsNotPoint)
                                {
                                    if (!player1.PlayerNameTXT.IsVisible)
                                        player1.PlayerNameTXT.Visible = true;

                                    player1.SetReserveSeats(true);
                                }

                            }

                            break;
                        case 2:
                            {
                                if (player2.IsNotPoint)
                                {
                                    if (!player2.PlayerNameTXT.IsVisible)
                                        player2.PlayerNameTXT.Visible = true;
                                    player2.SetReserveSeats(true);
                                }

                            }
                            break;
                        case 3:
                            {
                                if (player3.IsNotPoint)
                                {
                                    if (!player3.PlayerNameTXT.IsVisible)
                                        player3.PlayerNameTXT.Visible = true;
                                    player3.SetReserveSeats(true);
                                }

                            }
                            break;
                        case 4:
                            {
                                if (player4.IsNotPoint)
                                {
                                    if (!player4.PlayerNameTXT.IsVisible)
                                        player4.PlayerNameTXT.Visible = true;
                                    player4.SetReserveSeats(true);
                                }
                            }
                            break;
                        case 5:
                            {
                                if (player5.IsNotPoint)
                                {
                                    if (!player5.PlayerNameTXT.IsVisible)
                                        player5.PlayerNameTXT.Visible = true;
                                    player5.SetReserveSeats(true);
                                }

                            }

                            break;
                        case 6:
                            {
                                if (player6.IsNotPoint)
                                {
                                    if (!player6.PlayerNameTXT.IsVisible)
                                        player6.PlayerNameTXT.Visible = true;
                                    player6.SetReserveSeats(true);
                                }

                            }
                            break;
                        case 7:
                            {
                                if (player7.IsNotPoint)
                                {
                                    if (!player7.PlayerNameTXT.IsVisible)
                                        player7.PlayerNameTXT.Visible = true;
                                    player7.SetReserveSeats(true);
                                }

                            }
                            break;
                        case 8:
                            {
                                if (player8.IsNotPoint)
                                {
                                    if (!player8.PlayerNameTXT.IsVisible)
                                        player8.PlayerNameTXT.Visible = true;
                                    player8.SetReserveSeats(true);
                                }

                            }
                            break;
                        case 9:
                            {
                                if (player9.IsNotPoint)
                                {
                                    if (!player9.PlayerNameTXT.IsVisible)
                                        player9.PlayerNameTXT.Visible = true;
                                    player9.SetReserveSeats(true);
                                }
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {


                ModCommon.TraceLog($"Error OnReserveAction {ex.Message} {ex.StackTrace}");

            }
        }
        /// <summary>
        /// Counterpart of OnSetPlayerSeatControlAction that enables the seat-here controls.
        /// Animating seats are skipped the same way.
        /// </summary>
        async Task OnOpenPlayerSeatControlAction()
        {

            try
            {
                if (IsTourney)
                {
                    objGameTablesViewModel.SeatNoForReserve = -1;
                }
                if (!((CCNode)player1).HasActions)
                {
                    player1.OnSetPlayersActionSingleSeat(true, 1, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player2).HasActions)
                {
                    player2.OnSetPlayersActionSingleSeat(true, 2, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player3).HasActions)
                {
                    player3.OnSetPlayersActionSingleSeat(true, 3, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player4).HasActions)
                {
                    player4.OnSetPlayersActionSingleSeat(true, 4, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player5).HasActions)
                {
                    player5.OnSetPlayersActionSingleSeat(true, 5, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player6).HasActions)
                {
                    player6.OnSetPlayersActionSingleSeat(true, 6, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player7).HasActions)
                {
                    player7.OnSetPlayersActionSingleSeat(true, 7, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player8).HasActions)
                {
                    player8.OnSetPlayersActionSingleSeat(true, 8, objGameTablesViewModel.SeatNoForReserve);
                }
                if (!((CCNode)player9).HasActions)
                {
                    player9.OnSetPlayersActionSingleSeat(true, 9, objGameTablesViewModel.SeatNoForReserve);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnOpenPlayerSeatControlAction " + ex.Message);
            }
        }

        /// <summary>
        /// Same marking as OnReserveAction, without the unused second argument.
        /// </summary>
        private async Task OnMarkReserveAction(String[] reserverList)
        {
            try
            {
                foreach (string item in reserverList)
                {
                    int k = Convert.ToInt32(item);

                    switch (k)
                    {
                        case 1:
                            {
                                if (player1.IsNotPoint)
                                {
                                    if (!player1.PlayerNameTXT.IsVisible)
                                        player1.PlayerNameTXT.Visible = true;

                                    player1.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 2:
                            {
                                if (player2.IsNotPoint)
                                {
                                    if (!player2.PlayerNameTXT.IsVisible)
                                        player2.PlayerNameTXT.Visible = true;
                                    player2.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 3:
                            {
                                if (player3.IsNotPoint)
                                {
                                    if (!player3.PlayerNameTXT.IsVisible)
                                        player3.PlayerNameTXT.Visible = true;
                                    player3.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 4:
                            {
                                if (player4.IsNotPoint)
                                {
                                    if (!player4.PlayerNameTXT.IsVisible)
                                        player4.PlayerNameTXT.Visible = true;
                                    player4.SetReserveSeats(true);
                                }

                                break;
                            }
                        case 5:

                            {
                                if (player5.IsNotPoint)
                                {
                                    if (!player5.PlayerNameTXT.IsVisible)
                                        player5.PlayerNameTXT.Visible = true;
                                    player5.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 6:
                            {
                                if (player6.IsNotPoint)
                                {
                                    if (!player6.PlayerNameTXT.IsVisible)
                                        player6.PlayerNameTXT.Visible = true;
                                    player6.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 7:
                            {
                                if (player7.IsNotPoint)
                                {
                                    if (!player7.PlayerNameTXT.IsVisible)
                                        player7.PlayerNameTXT.Visible = true;
                                    player7.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 8:
                            {
                                if (player8.IsNotPoint)
                                {
                                    if (!player8.PlayerNameTXT.IsVisible)
                                        player8.PlayerNameTXT.Visible = true;
                                    player8.SetReserveSeats(true);
                                }
                                break;
                            }
                        case 9:
                            {
                                if (player9.IsNotPoint)
                                {
                                    if (!player9.PlayerNameTXT.IsVisible)
                                        player9.PlayerNameTXT.Visible = true;
                                    player9.SetReserveSeats(true);
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnMarkReserveAction " + ex.Message);
            }

        }

        /// <summary>
        /// Each entry has the form "seat-cards", for example "3-AhKd". GetNoOfCards must run first
        /// because it sets CardCount, which the seat then uses.
        /// </summary>
        async Task OnSetPlayerCardsAnimationAction(String[] playerCardArray)
        {
            try
            {
                foreach (string item in playerCardArray)
                {
                    GetNoOfCards(item);
                    // An entry without "-" throws at the index on the next line, which stops the
                    // remaining entries.
                    int k = Convert.ToInt32(item.Split('-')[0]);
                    string cards = item.Split('-')[1];
                    switch (k)
                    {
                        case 1:
                            {
                                player1.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 2:
                            {
                                player2.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 3:
                            {
                                player3.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 4:
                            {
                                player4.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 5:
                            {
                                player5.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 6:
                            {
                                player6.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 7:
                            {
                                player7.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 8:
                            {
                                player8.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                        case 9:
                            {
                                player9.SetPlayerCardsAnimationAction(CardCount, cards);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetPlayerCardsAnimationAction " + ex.Message);
            }
        }
        /// <summary>
        /// Routes a chip amount to seats 1 to 9. Other seat numbers are ignored.
        /// </summary>
        async Task OnSetPlayerChipsAction(Int32 seatNo, double ChipValue)
        {
            try
            {


                switch (seatNo)
                {
                    case 1:
                        {
                            await player1.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 2:
                        {
                            await player2.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 3:
                        {
                            await player3.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 4:
                        {
                            await player4.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 5:
                        {
                            await player5.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 6:
                        {
                            await player6.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 7:
                        {
                            await player7.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 8:
                        {
                            await player8.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                    case 9:
                        {
                            await player9.SetPlayerChipsAction(ChipValue);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetPlayerChipsAction " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards a per-seat update. When obj is "NewPlayerInfo", obj2 must be a MyPlayer, and a
        /// non-"0" status also loads the emoji and time bank counts.
        /// </summary>
        async Task OnSetToSinglePlayerAction(int seatPosition, string obj, object obj2 = null)
        {
            try
            {

                switch (seatPosition)
                {
                    case 1:
                        {
                            await player1.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    // Seat 1 loads the counts only if none are already shown, so
                                    // existing indicators are not reloaded.
                                    if (!player1.IsEmoji && !player1.IsTimeBank)
                                    {
                                        player1.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                    }
                                }
                            }
                            break;
                        }
                    case 2:
                        {
                            await player2.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player2.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 3:
                        {
                            await player3.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player3.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 4:
                        {
                            await player4.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player4.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 5:
                        {
                            await player5.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player5.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 6:
                        {
                            await player6.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player6.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 7:
                        {
                            await player7.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player7.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 8:
                        {
                            await player8.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player8.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                    case 9:
                        {
                            await player9.OnSetToSinglePlayer(obj, obj2);
                            if (obj == "NewPlayerInfo")
                            {
                                MyPlayer componentTree = (MyPlayer)obj2;
                                if (componentTree.Status != "0")
                                {
                                    player9.OnLOADPlayersEmoji(componentTree.EmojiCount, componentTree.TimeBankCounter);
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSetToSinglePlayerAction " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Formats a second count as [HH:]MM:SS for the level, break and start timers. On any
        /// exception it logs the error and returns an empty string, so the label goes blank instead
        /// of throwing.
        /// </summary>
        string convertToHHMMSS(double seconds)
        {
            try
            {
                // Splits a count of seconds into hours, minutes and seconds. For example, 3725
                // gives hour 1, min 2 and sec 5, which formats as "01:02:05". 125 gives "02:05",
                // because a zero hour part is left out entirely rather than shown as "00:".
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
        /// Pads a time component to two digits for convertToHHMMSS.
        /// </summary>
        private string doubleDigitFormat(double num)
        {
            try
            {
                // Pads single-digit values with a leading zero, so 7 becomes "07". Values of 10 or
                // more are returned unchanged. A fractional second count would keep its decimals
                // here, because nothing in this method rounds.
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
        /// Per-tick handler for the level countdown. While time remains, it decrements
        /// levelChangeCounter and mirrors the value into RunningLevelTime, so other code sees the
        /// live remaining seconds. Once the counter reaches zero or below, it keeps showing the
        /// next-hand message and stops decrementing.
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
                    // RunningLevelTime holds the remaining seconds as a string.
                    // PlayersServerActions also assigns it from objTable.
                    objGameTablesViewModel.RunningLevelTime = levelChangeCounter.ToString();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnTimedEvent2 " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Per-tick handler for the tournament break countdown. It decrements tourneyCounter once
        /// per elapsed event and writes the remaining time to LevelTime.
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
                    // This text comparison works as the end check only because convertToHHMMSS
                    // drops the hour part when it is zero. A counter of 0 therefore renders
                    // exactly as "00:00". If the time format changes, this check must change with
                    // it.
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
        /// Per-tick handler for the tournament start countdown. It shares levelChangeCounter with
        /// OnTimedEvent, so only one of these two handlers should be attached at a time.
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
        /// Handles table text commands. Fields 1 to 3 are read unconditionally, so every command
        /// needs at least four fields or an index exception escapes this method. Regex.Escape means
        /// fields containing spaces arrive with escaped spaces before they are compared.
        /// </summary>
        async Task OnSetTableCommandeAction(String[] cmdArray)
        {

            string BetDirectoruserName = Regex.Escape(cmdArray[1]);
            string BetDirectorCmdType = Regex.Escape(cmdArray[2]);
            string BetDirectorUserEmail = Regex.Escape(cmdArray[3]);

            string cmdName;
            switch (cmdArray[0])
            {
                // The parsed win amount is not used beyond the conversion.
                case "SpinNWinWinAmount":
                    {
                        cmdName = Regex.Escape(cmdArray[1]);
                        if (cmdName != "")
                        {
                            double WinAmount = Convert.ToDouble(cmdArray[1]);
                        }
                        break;
                    }
                case "BetDirector":
                    {
                        try
                        {
                            if (BetDirectorCmdType != null)
                            {
                                if (BetDirectorCmdType.Contains("being dealt to"))
                                {
                                    // Deal messages that match these fixed names are ignored.
                                    if (BetDirectorCmdType == "being dealt to Jordan Reyes" || BetDirectorCmdType == "being dealt to Casey Lowell" || BetDirectorCmdType == "being dealt to Taylor Brooks" || BetDirectorCmdType == "being dealt to Morgan Ellis" || BetDirectorCmdType == "being dealt to Riley Quinn" || BetDirectorCmdType == "being dealt to Avery Holt" || BetDirectorCmdType == "being dealt to Drew Fenwick" || BetDirectorCmdType == "being dealt to Parker Vance")
                                    {
                                    }
                                    else
                                    {
                                        // Strips the phrase markers, then splits on " &". For
                                        // example, "Ann & Bob" gives the names "Ann" and "Bob" for
                                        // one bet slot. A single name leaves the second slot
                                        // empty.
                                        BetDirectorUserEmail = new StringBuilder(BetDirectorUserEmail).Replace("being dealt to", "").ToString();
                                        BetDirectorUserEmail = new StringBuilder(BetDirectorUserEmail).Replace("w/i", "").ToString();
                                        string[] UserNames = System.Text.RegularExpressions.Regex.Split(BetDirectorUserEmail, " &");
                                        // Bet slot labels map to seats in order: "Main Bet" goes
                                        // to seat 1, and "Side Bet#n" goes to seat n + 1.
                                        switch (BetDirectoruserName)
                                        {
                                            case "Main Bet":
                                                {
                                                    player1.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#1":
                                                {
                                                    player2.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#2":
                                                {
                                                    player3.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#3":
                                                {
                                                    player4.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");

                                                    break;
                                                }
                                            case "Side Bet#4":
                                                {
                                                    player5.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#5":
                                                {
                                                    player6.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#6":
                                                {
                                                    player7.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#7":
                                                {
                                                    player8.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                            case "Side Bet#8":
                                                {
                                                    player9.OnSetBetDirectorUserName(UserNames[0].Trim(), UserNames.Length >= 2 ? UserNames[1].Trim() : "");
                                                    break;
                                                }
                                        }
                                    }
                                }
                                else if (BetDirectorCmdType.Contains("HIT BET LIMIT"))
                                {
                                    // On a bet limit hit, the slot is set to the table's high bet
                                    // amount.
                                    switch (BetDirectorUserEmail)
                                    {
                                        case "Main Bet":
                                            {
                                                await player1.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#1":
                                            {
                                                await player2.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#2":
                                            {
                                                await player3.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#3":
                                            {
                                                await player4.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#4":
                                            {
                                                await player5.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#5":
                                            {
                                                await player6.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#6":
                                            {
                                                await player7.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#7":
                                            {
                                                await player8.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                        case "Side Bet#8":
                                            {
                                                await player9.SetPlayerChipsAction(Convert.ToDouble(objGameTablesViewModel.TableMeta.HighBetAmount));
                                                break;
                                            }
                                    }
                                }
                                else if (BetDirectorCmdType.Contains("payout remaining Side Bets of"))
                                {
                                    // Payout animations: chip sprites move for 5 to 8 seconds
                                    // while the side-bet text is hidden for the same number of
                                    // seconds. The positions are in layer coordinates, and all of
                                    // these sprites are attached to player2.
                                    switch (BetDirectorUserEmail)
                                    {
                                        case "Side Bet#1":
                                            {

                                                var chip = new CCSprite("chip.png");
                                                chip.Scale = 0.07f;
                                                chip.AnchorPoint = new CCPoint(0, 0);
                                                chip.Position = new CCPoint(240, 1350);
                                                chip.RunAction(new CCMoveTo(5f, new CCPoint(240, 1450)));
                                                player2.AddChild(chip);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(5);

                                                var chip1 = new CCSprite("chip.png");
                                                chip1.Scale = 0.07f;
                                                chip1.AnchorPoint = new CCPoint(0, 0);
                                                chip1.Position = new CCPoint(360, 1350);
                                                chip1.RunAction(new CCMoveTo(5f, new CCPoint(360, 1580)));
                                                player2.AddChild(chip1);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(5);

                                                break;
                                            }

                                        case "Side Bet#2":
                                            {
                                                var chip = new CCSprite("chip.png");
                                                chip.Scale = 0.07f;
                                                chip.AnchorPoint = new CCPoint(0, 0);
                                                chip.Position = new CCPoint(720, 665);
                                                chip.RunAction(new CCMoveTo(7f, new CCPoint(720, 1450)));
                                                player2.AddChild(chip);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(7);

                                                var chip1 = new CCSprite("chip.png");
                                                chip1.Scale = 0.07f;
                                                chip1.AnchorPoint = new CCPoint(0, 0);
                                                chip1.Position = new CCPoint(700, 665);
                                                chip1.RunAction(new CCMoveTo(7f, new CCPoint(730, 1450)));
                                                player2.AddChild(chip1);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(7);
                                                break;
                                            }
                                        case "Side Bet#3":
                                            {
                                                var chip = new CCSprite("chip.png");
                                                chip.Scale = 0.07f;
                                                chip.AnchorPoint = new CCPoint(0, 0);
                                                chip.Position = new CCPoint(1000, 630);
                                                chip.RunAction(new CCMoveTo(7f, new CCPoint(720, 1450)));
                                                player2.AddChild(chip);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(7);

                                                var chip1 = new CCSprite("chip.png");
                                                chip1.Scale = 0.07f;
                                                chip1.AnchorPoint = new CCPoint(0, 0);
                                                chip1.Position = new CCPoint(1030, 630);
                                                chip1.RunAction(new CCMoveTo(7f, new CCPoint(730, 1450)));
                                                player2.AddChild(chip1);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(7);
                                                break;
                                            }
                                        case "Side Bet#4":
                                            {
                                                var chip = new CCSprite("chip.png");
                                                chip.Scale = 0.07f;
                                                chip.AnchorPoint = new CCPoint(0, 0);
                                                chip.Position = new CCPoint(1440, 690);
                                                chip.RunAction(new CCMoveTo(8f, new CCPoint(720, 1450)));
                                                player2.AddChild(chip);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(8);

                                                var chip1 = new CCSprite("chip.png");
                                                chip1.Scale = 0.07f;
                                                chip1.AnchorPoint = new CCPoint(0, 0);
                                                chip1.Position = new CCPoint(1450, 690);
                                                chip1.RunAction(new CCMoveTo(8f, new CCPoint(730, 1450)));
                                                player2.AddChild(chip1);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(8);
                                                break;
                                            }
                                        case "Side Bet#5":
                                            {
                                                var chip = new CCSprite("chip.png");
                                                chip.Scale = 0.07f;
                                                chip.AnchorPoint = new CCPoint(0, 0);
                                                chip.Position = new CCPoint(1310, 1350);
                                                chip.RunAction(new CCMoveTo(8f, new CCPoint(1310, 1450)));
                                                player2.AddChild(chip);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(8);

                                                var chip1 = new CCSprite("chip.png");
                                                chip1.Scale = 0.07f;
                                                chip1.AnchorPoint = new CCPoint(0, 0);
                                                chip1.Position = new CCPoint(1380, 1350);
                                                chip1.RunAction(new CCMoveTo(8f, new CCPoint(1380, 1450)));
                                                player2.AddChild(chip1);
                                                player2.SideBetChipsTXT.Text = GetPlayerComponent(2).SideBetChipsText;
                                                player2.SideBetChipsTXT.IsVisible = false;
                                                player2.HideChips(8);
                                                break;
                                            }
                                        case "Side Bet#6":
                                            {
                                                break;
                                            }
                                        case "Side Bet#7":
                                            {
                                                break;
                                            }
                                        case "Side Bet#8":
                                            {
                                                break;
                                            }
                                    }
                                }
                                // A logout notice resets the seat that maps to the slot label in
                                // the command-type field.
                                if (BetDirectorUserEmail == "logged out")
                                {
                                    switch (BetDirectorCmdType)
                                    {
                                        case "Main Bet":
                                            {
                                                await player1.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#1":
                                            {
                                                await player2.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#2":
                                            {
                                                await player3.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#3":
                                            {
                                                await player4.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#4":
                                            {
                                                await player5.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#5":
                                            {
                                                await player6.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#6":
                                            {
                                                await player7.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#7":
                                            {
                                                await player8.InitializeSeat();
                                                break;
                                            }

                                        case "Side Bet#8":
                                            {
                                                await player9.InitializeSeat();
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModCommon.TraceLog("Error BetDirector OnSetTableCommandeAction " + ex.Message + ex.StackTrace);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles menu items. Most branches only build cmd, which is sent once after the switch so
        /// a failed send does not skip the rest. isMenuConstShowing starts true and controls
        /// whether the page is closed at the end.
        /// </summary>
        public async void MenuControl_OnMenuClicked(object sender, string menuitemtype)
        {
            bool isMenuConstShowing = true;
            try
            {
                string cmd = string.Empty;
                switch (menuitemtype)
                {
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
                                // If the player still holds cards, exit asks for confirmation
                                // through TableExit instead of leaving at once, and the page is
                                // not popped.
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
                                // Leaving: the close flag is set and the location handler is
                                // detached before the logout command is sent.
                                objGameTablesViewModel.isCloseApplication = true;
                                CrossGeolocator.Current.PositionChanged -= Current_PositionChanged;
                                cmd = string.Format("LOGGEDOUTPLAYER\t{0}\t{1}\t{2}\t{3}\n", objGameTablesViewModel.GameID, objGameTablesViewModel.tableid, App.objMainUserViewModel.UserEmail, objGameTablesViewModel.MySeatNo);

                            }

                            break;
                        }
                }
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
            try
            {
                // The modal is popped only for a real exit or logout. Failures here are ignored.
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

        /// <summary>
        /// Uses a time bank. This requires a seat, geolocation being enabled, and at least one
        /// remaining time bank.
        /// </summary>
        public async void OnExtraTimeClick()
        {

            try
            {

                if (objGameTablesViewModel.MySeatNo == -1)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        CustomToast.ShortMessage("Seat on the table");
                    });
                }

                else if (!await CrossGeolocator.Current.IsGeolocationEnabledAsync())
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        CustomToast.ShortMessage("Please allow GPS permissions!!");
                    });
                }

                else if (GetPlayerComponent(objGameTablesViewModel.MySeatNo).TimeBanks > 0)
                {

                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("USETIMEBNK\t{0}\n", objGameTablesViewModel.MySeatNo));

                    GetPlayerComponent(objGameTablesViewModel.MySeatNo).ClickOnPlayerCircle();
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  OnExtraTimeClick " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Switches the user's own seat between sitting out and active. It does nothing when the
        /// user is not seated.
        /// </summary>
        async Task ONBackStateChanged(bool isSitoutSate)
        {
            try
            {

                switch (objGameTablesViewModel.MySeatNo)
                {
                    case 1:
                        {
                            await player1.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 2:
                        {
                            await player2.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 3:
                        {
                            await player3.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 4:
                        {
                            await player4.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 5:
                        {
                            await player5.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 6:
                        {
                            await player6.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 7:
                        {
                            await player7.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 8:
                        {
                            await player8.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                    case 9:
                        {
                            await player9.OnSeatBackClicked(isSitoutSate);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ONBackStateChanged " + ex.Message);
            }
        }

    }
}
