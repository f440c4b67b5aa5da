/*
 * Handles one table-level command for a poker table. The first element of a string array picks a
 * case, and the later elements are that case's fields, read by position. Most cases update
 * view-model values, labels and pot or button sprites. Others run CocosSharp action sequences for
 * chip, dealer-button and emoji movement, start, retarget or tear down the System.Timers timers
 * used for tournament start, level and break countdowns, or open popups by sending a data object
 * through MessagingCenter. State such as the two timers, the side-pot arrays, the split-pot list
 * and EmojiData is kept in layer fields, so one command's effect can depend on an earlier one. An
 * exception from any case is caught and written to the trace log, unless the case has its own
 * catch.
 */
using CocosSharp;
using Garmerel.Models;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {

        /// <summary>
        /// cmdArray[0] is the command name and each case reads its own fields by index. The method
        /// returns once the case's awaited work, if any, finishes. Work queued with
        /// BeginInvokeOnMainThread or RunActions runs later.
        /// </summary>
        async Task OnSetTableCommandeAction(string[] cmdArray, string PlayName = null)
        {
            try
            {
                // Names match exactly and are case-sensitive (see "StopRec"). An unknown name
                // matches no case and does nothing.
                switch (cmdArray[0])
                {
                    case "IS_SITOUT":

                        // A user without a seat (MySeatNo of zero or less) gets no sit-out change.
                        // IS_BACK and BACK1 at the end use the same guard and call
                        // ONBackStateChanged with false.
                        if (objGameTablesViewModel.MySeatNo > 0)
                        {
                            await ONBackStateChanged(true);
                        }
                        break;

                    case "REBUYTHRESHOLDDONE":
                        // BeginInvokeOnMainThread queues the toast on the UI thread, so it appears
                        // after this handler moves on rather than inline.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                             CustomToast.ShortMessage("Rebuy will be done in next hand.");
                        });
                        break;

                    case "REBUYPERIODEXPIRED":
                        Device.BeginInvokeOnMainThread(() =>
                        {
                             CustomToast.ShortMessage("Rebuy period is over.");
                        });
                        break;

                    case "ADDONCHIPS":
                        // ActiveLayer is set before any field is parsed, so it stays at
                        // openaddonrebuyform even when the parse below fails and no popup is sent.
                        try
                        {
                            ActiveLayer = ActiveLayerList.openaddonrebuyform;
                            ObjTournamentRebuyData.HeaderText = "Add on";
                            // cmdArray[1] is the add-on cost and cmdArray[2] is the chip count. A
                            // malformed field leaves the popup unopened, with no log. The cost stays a
                            // number: the popup compares it with the player's chips.
                            ObjTournamentRebuyData.AddOnChips = ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[2]));
                            ObjTournamentRebuyData.AddOnAmount = System.Convert.ToDouble(cmdArray[1]).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            // Convert.ToString on a string returns it as it is, and a null stays
                            // null.
                            ObjTournamentRebuyData.TotalTime = Convert.ToString(cmdArray[3]);

                            // The same ObjTournamentRebuyData object serves both the add-on and
                            // the rebuy popups. Only HeaderText and the fields each case sets tell
                            // them apart, and fields left by an earlier send stay on it.
                            MessagingCenter.Send(App.Current as App, "OpenPopupWindow", (object)ObjTournamentRebuyData);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;

                    case "REBUYCOUNT":
                        // For example, ["REBUYCOUNT","1","3"] gives "1/3". REBUYBREAK copies this
                        // string into TotalRebuys, so the popup shows the last count received
                        // before it.
                        objGameTablesViewModel.RebuyCount = string.Format("{0}/{1}", cmdArray[1], cmdArray[2]);
                        break;

                    case "REBUYPOPUP":

                        // Unlike the other toasts, this one is called directly, not posted through
                        // BeginInvokeOnMainThread.
                        CustomToast.ShortMessage(cmdArray[1]);

                        break;

                    case "REBUYBREAK":
                        try
                        {
                            ActiveLayer = ActiveLayerList.openaddonrebuyform;
                            ObjTournamentRebuyData.HeaderText = "Rebuy";
                            
                            // REBUYBREAK fields: [3] chip count, [4] and [5] two cost parts, [6]
                            // time. Fields [1] and [2] are not read.
                            ObjTournamentRebuyData.TotalTime = Convert.ToString(cmdArray[6]);
                            // The balance shown comes from the user's ClubCredit, not from the
                            // command.
                            ObjTournamentRebuyData.EligibleBalance = ModCommon.ToKMB(System.Convert.ToDouble(App.objMainUserViewModel.ClubCredit));
                            // For example, [4]="100" and [5]="10" give ToKMB(100) + " + " +
                            // ToKMB(10).
                            ObjTournamentRebuyData.RubuyCost = ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[4])) + " + " + ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[5]));
                            ObjTournamentRebuyData.ChipsToAdded = ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[3]));
                            ObjTournamentRebuyData.TotalRebuys = objGameTablesViewModel.RebuyCount;
                            MessagingCenter.Send(App.Current as App, "OpenPopupWindow", (object)ObjTournamentRebuyData);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;

                    case "NEWTABLEID":
                        // Only the view model's tableid changes here. No sprite, label or timer is
                        // reset.
                        objGameTablesViewModel.tableid = cmdArray[1];
                        break;

                    case "LEVEL":
                        // For example, ["LEVEL","50","100","10"] sets "Blinds: " + ToKMB(50) + " /
                        // " + ToKMB(100) + " (" + ToKMB(10) + ")".
                        tableBlinds.Text = string.Concat("Blinds: ", ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[1])), " / ", ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[2])), " (", ModCommon.ToKMB(System.Convert.ToDouble(cmdArray[3])), ")");
                        break;

                    case "TOURNAMENTFINISHED":

                        // Each timer is stopped, disposed and set to null, so a later
                        // STARTTOURNAMENT, LEVELTIME or BREAKTIME builds a new one instead of
                        // touching a disposed one.
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Stop();
                            levelChangeTimer.Dispose();
                            levelChangeTimer = null;
                        }
                        if (TournamentStartTimer != null)
                        {
                            TournamentStartTimer.Stop();
                            TournamentStartTimer.Dispose();
                            TournamentStartTimer = null;
                        }

                        LevelTime.Text = "Tournament finished";
                        // The socket is closed before the modal page is popped, so no further
                        // commands arrive for a table that is leaving the screen.
                        objGameTablesViewModel.CloseSocketConnection();
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                        break;


                    
                        case "STARTTOURNAMENT":
                        // The counter is reset to 60 each time, before the one-second start timer
                        // runs.
                        levelChangeCounter = 60;
                        if (TournamentStartTimer == null)
                        {
                            TournamentStartTimer = new System.Timers.Timer(1000);
                        }
                        // Unlike LEVELTIME and BREAKTIME, no -= precedes this +=. The start
                        // countdown ends when LEVELTIME disposes this timer and sets it to null.
                        TournamentStartTimer.Elapsed += OnTourneyStart;
                        TournamentStartTimer.Start();


                        break;

                    case "LEVELTIME":

                        if (TournamentStartTimer != null)
                        {
                            TournamentStartTimer.Stop();
                            TournamentStartTimer.Dispose();
                            TournamentStartTimer = null;
                            // The start countdown text is cleared once the level countdown takes
                            // over.
                            LevelTime.Text = "";

                        }
                        // For example, "600" sets the counter to 600. A non-integer makes
                        // int.Parse throw, and the outer catch logs it before the timer below is
                        // started.
                        levelChangeCounter = int.Parse(cmdArray[1]);
                        // Any break handler is detached and OnTimedEvent is attached once, so a
                        // repeated LEVELTIME restarts the countdown from cmdArray[1] without
                        // doubling OnTimedEvent.
                        if (levelChangeTimer == null)
                        {
                            levelChangeTimer = new System.Timers.Timer(1000);
                        }
                        levelChangeTimer.Elapsed -= OnTourneyBreak;
                        levelChangeTimer.Elapsed -= OnTimedEvent;
                        levelChangeTimer.Elapsed += OnTimedEvent;
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Start();
                        }

                        break;

                    case "MOVEANTE":
                        // The value is parsed as a double and narrowed to float for the sprite's
                        // ChipValue, while MainPot keeps the double. CollectAllChipsToPot then
                        // gathers the chips into the pot.
                        mainPot.ChipValue = System.Convert.ToSingle(System.Convert.ToDouble(cmdArray[1]));
                        MainPot = System.Convert.ToDouble(cmdArray[1]);


                        CollectAllChipsToPot();

                        break;

                    case "BREAKTIME":
                        // The level countdown is paused and its timer object is reused for the
                        // break. OnTimedEvent is detached and OnTourneyBreak is attached once.
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Stop();
                        }
                        // Convert.ToInt32 returns 0 for a null string, where int.Parse would
                        // throw. A non-numeric string still throws and leaves the timer stopped.
                        tourneyCounter = Convert.ToInt32(cmdArray[1]);

                        if (levelChangeTimer == null)
                        {
                            levelChangeTimer = new System.Timers.Timer(1000);
                        }
                        levelChangeTimer.Elapsed -= OnTimedEvent;
                        levelChangeTimer.Elapsed -= OnTourneyBreak;
                        levelChangeTimer.Elapsed += OnTourneyBreak;
                        if (levelChangeTimer != null)
                        {
                            levelChangeTimer.Start();
                        }

                        break;

                    case "GEOLOGOUT":

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.ShortMessage("Players in close proximity cannot play at the same table");
                        });
                        break;


                    case "STARTTABLE":
                        try
                        {
                            // The IsStartTable flag makes STARTTABLE take effect once. A repeated
                            // command changes no visibility and shows no second toast. The button
                            // and label are null-checked before they are hidden.
                            if (!objTable.IsStartTable)
                            {
                                objTable.IsStartTable = true;
                                tableHandNumber.Visible = true;
                                if (BtnStartTable != null)
                                    BtnStartTable.Visible = false;
                                if (lblWait != null)
                                    lblWait.Visible = false;
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    CustomToast.ShortMessage("Table started.");

                                });
                            }
                        }
                        catch (Exception exForms)
                        {
                        }


                        break;

                    case "SPLIPLAYERCHIP":

                        // The count is raised before the add. cmdArray[2], parsed as an int, is
                        // the key, and cmdArray[1], parsed as a float, is the value.
                        SplitPotCount++;
                        splitPotList.Add(int.Parse(cmdArray[2]), float.Parse(cmdArray[1]));

                        break;


                    case "MOVESIDEPOT":
                        // The value in cmdArray[2] is stored under pot number cmdArray[1] before
                        // any animation is queued. A pot number outside 1–8 is still stored, if
                        // the array index is valid, but queues no movement.
                        moveSidePotArray[int.Parse(cmdArray[1])] = int.Parse(cmdArray[2]);
                        switch (int.Parse(cmdArray[1]))
                        {
                            case 1:
                                // The delay grows by 0.5 s per pot, 1 + 0.5 × (n − 1): pot 1 waits
                                // 1 s and pot 8 waits 4.5 s. Side pots sent together therefore
                                // move one after another. CCCallFuncND passes the value from
                                // cmdArray[2] to the handler.
                                RunActions(new CCDelayTime(1),
                                   new CCCallFuncND(MoveSidePotToWinner1, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 2:
                                RunActions(new CCDelayTime(1.5f), new CCCallFuncND(MoveSidePotToWinner2, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 3:
                                RunActions(new CCDelayTime(2), new CCCallFuncND(MoveSidePotToWinner3, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 4:
                                RunActions(new CCDelayTime(2.5f), new CCCallFuncND(MoveSidePotToWinner4, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 5:
                                RunActions(new CCDelayTime(3), new CCCallFuncND(MoveSidePotToWinner5, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 6:
                                RunActions(new CCDelayTime(3.5f), new CCCallFuncND(MoveSidePotToWinner6, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 7:
                                RunActions(new CCDelayTime(4), new CCCallFuncND(MoveSidePotToWinner7, Convert.ToInt32(cmdArray[2])));
                                break;
                            case 8:
                                RunActions(new CCDelayTime(4.5f), new CCCallFuncND(MoveSidePotToWinner8, Convert.ToInt32(cmdArray[2])));
                                break;

                            default:
                                break;
                        }
                        break;

                    case "SIDEPOT":
                        // The amount is stored in sidePotArray for any index, 0 included, but only
                        // indexes 1–8 update a side-pot sprite.
                        var indexNum = int.Parse(cmdArray[1]);
                        float SIDEPOT_TABLE = float.Parse(cmdArray[2]);
                        sidePotArray[indexNum] = SIDEPOT_TABLE;
                        if (indexNum > 0)
                        {
                            switch (indexNum)
                            {
                                case 1:
                                    sidePot1.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 2:
                                    sidePot2.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 3:
                                    sidePot3.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 4:
                                    sidePot4.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 5:
                                    sidePot5.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 6:
                                    sidePot6.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 7:
                                    sidePot7.ChipValue = SIDEPOT_TABLE;
                                    break;
                                case 8:
                                    sidePot8.ChipValue = SIDEPOT_TABLE;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;



                    case "CLOSETABLE":

                        // ToList copies the popup stack first, so removing pages doesn't change
                        // the collection being looped over. The removals aren't awaited before the
                        // modal pop is started.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // The table's popups (the host's privilege menu after Disband) go with it.
                            foreach (var popup in Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.ToList())
                                Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(popup);
                            Application.Current.MainPage.Navigation.PopModalAsync();
                        });

                        break;

                    case "ISAUTHORISED":
                        // Any nonzero integer gives true. For example, "1" and "2" give true and
                        // "0" gives false. A non-integer throws, and the button visibility is left
                        // as it was.
                        IsAuthorization = System.Convert.ToBoolean(System.Convert.ToInt32(cmdArray[1]));

                        if (IsAuthorization)
                        {
                            AuthorizedBuyIn.Visible = true;

                        }
                        else
                        {
                            AuthorizedBuyIn.Visible = false;
                        }
                        break;

                    case "MESSAGECST":

                            string messagecst = cmdArray[1];
                        // The seat asked for is answered (waiting, taken, declined): a seat can be asked for again.
                        objGameTablesViewModel.SeatNoForReserve = -1;

                        Device.BeginInvokeOnMainThread(()=> {
                            CustomToast.ShortMessage(messagecst);
                        
                        
                        });

                        break;
                    case "MESSAGE":
                         string message = cmdArray[1];
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            CustomToast.ShortMessage(message);
                        });

                        break;
                    case "CRDCOMBINATION":
                        // The whole array is passed on, so Current_PositionChanged reads its own
                        // field positions.
                        Current_PositionChanged(cmdArray);

                        break;
                    case "DEALERBTN":
                        DealerBtn.Visible = true;
                        // The button is made visible first, so the 0.4 s slide to the seat's
                        // dealer coordinate (index cmdArray[1]) can be seen.
                        DealerBtn.RunAction(new CCMoveTo(0.4f, playerDealerCoordinate[Convert.ToInt32(cmdArray[1])]));
                        break;
                    case "MAINCREDIT":
                        // These are the same three fields ASK_CREDIT fills, but no popup opens and
                        // ActiveLayer is left unchanged. Field [1] is not read.
                        ObjCreditData.Min_Limit = Convert.ToDouble(cmdArray[2]);
                        ObjCreditData.Max_Limit = Convert.ToDouble(cmdArray[3]);
                        ObjCreditData.Credit = Convert.ToDouble(cmdArray[4]);

                        break;
                    case "ASK_CREDIT":
                        try
                        {
                            ActiveLayer = ActiveLayerList.opencreditform;
                            ObjCreditData.Min_Limit = Convert.ToDouble(cmdArray[2]);
                            ObjCreditData.Max_Limit = Convert.ToDouble(cmdArray[3]);
                            ObjCreditData.Credit = Convert.ToDouble(cmdArray[4]);
                            // The flag is copied and then reset, so a true value applies to a
                            // single ASK_CREDIT only.
                            ObjCreditData.IsManually = CreditPopupManually;
                            CreditPopupManually = false;
                            // TableCredit is read from the component at the user's own seat.
                            ObjCreditData.TableCredit = GetPlayerComponent(objGameTablesViewModel.MySeatNo).PlayerCredit;
                            MessagingCenter.Send(App.Current as App, "OpenPopupWindow", (object)ObjCreditData);

                        }
                        catch (Exception exForms)
                        {
                            ModCommon.TraceLog(string.Concat("Error CMD ASK_CREDIT ", exForms.Message.ToString(), exForms.StackTrace));
                        }

                        break;
                    case "CHAT":

                                    string[] arrStr = cmdArray[1].Split('>');
                                    if (App.objMainUserViewModel.UserEmail == ((String)arrStr[0]).Trim())
                                    { 
                                 
                                        objPreviousChatList.Add(new PreviousChatListMessage() { Text = arrStr[1], IsIncoming = false, TimeNPlayerName = string.Format("{0:hh:mm tt}   {1}", DateTime.Now, arrStr[0].Trim()) });
                                    }
                                    else
                                    {
                                      
                                        objPreviousChatList.Add(new PreviousChatListMessage() { Text = arrStr[1], IsIncoming = true, TimeNPlayerName = string.Format("{0:hh:mm tt}   {1}", DateTime.Now, arrStr[0].Trim()) });
                                    }

                                   
                            // All the split parts are sent, not the built message object.
                            MessagingCenter.Send(App.Current as App, "RecievedChat", arrStr);
                                    try
                                    {
                                        // cmdArray[2] is the speaker's seat. Only a positive seat
                                        // shows the text on that player. A missing or bad field is
                                        // swallowed here after the chat entry was already added.
                                        int id = (int)Convert.ToInt32(cmdArray[2]);
                                        if (id > 0)
                                        {
                                            GetPlayerComponent(id).PlayerMessage = arrStr[1];
                                        }
                                    }
                                    catch (Exception ecx)
                                    {
                                    }
                                

                        break;
                    case "StopRec":
                        // The command line is tab-separated and ends with a newline. It carries
                        // cmdArray[1] and the fixed text "Player One".
                        objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("SOUNDCHAT\t{0}\t{1}\n", cmdArray[1], "Player One"));
                        break;
                    case "EMOJI":

                        // Fields [2] and [4] are seat numbers and [3] is the emoji name. When both
                        // seats are the same, the emoji is applied at once with no flight.
                        if (Convert.ToInt32(cmdArray[2]) == Convert.ToInt32(cmdArray[4]))
                        {
                            OnSetToSinglePlayerAction(Convert.ToInt32(cmdArray[2]), "EMOJI", cmdArray);

                        }
                        else
                        {
                            // The data is kept in a field because the callback reads it later. A
                            // second EMOJI that arrives before the callback overwrites it, so the
                            // callback applies the newer data.
                            EmojiData = new string[] { "EMOJI", cmdArray[1], cmdArray[2], cmdArray[3], cmdArray[4] };
                            EmojiMover.Position = GetPlayerComponent(Convert.ToInt32(cmdArray[4])).Position;
                            EmojiMover.Visible = true;
                            var src1 = GetPlayerComponent(Convert.ToInt32(cmdArray[2])).Position;

                            EmojiMover.Texture = AnimationCLS.GetEmojiSprite(cmdArray[3]).Texture;


                            EmojiMover.IsAntialiased = true;
                            EmojiMover.BlendFunc = CCBlendFunc.NonPremultiplied;

                           

                            AnimationCLS.PlaySoundEffect(cmdArray[3]);


                            // The sprite flies from seat [4] toward seat [2], offset by (+20,
                            // +90), over 0.3 s. It then waits 0.22 s, hides, drops its texture and
                            // applies the emoji to that seat.
                            EmojiMover.RunActions(
                                  new CCMoveTo(0.3f, new CCPoint(src1.X + 20, src1.Y + 90)),
                                   new CCDelayTime(0.22f),
                                   new CCCallFunc(() =>
                                   {
                                       EmojiMover.Texture = null;
                                       EmojiMover.Visible = false;
                                       OnSetToSinglePlayerAction(Convert.ToInt32(EmojiData[2]), "EMOJI", EmojiData);
                                   }));
                        }


                        break;

                    case "TABLEINFOWATCHER":

                            // The list is cleared and rebuilt. The loop reads indexes 1 through
                            // Length − 2, so the first and last elements are skipped. For example,
                            // a length of 4 reads indexes 1 and 2. Only the name is kept, and
                            // buy-in and winnings are set to 0.
                            tableWatcherList.Clear();
                            for (int i = 1; i < cmdArray.Length - 1; i++)
                            {
                                string[] winnerInfo = cmdArray[i].Split('~');
                                if (winnerInfo.Length > 0)
                                {
                                    tableWatcherList.Add(new TableResult()
                                    {
                                        PlayerName = winnerInfo[0],
                                        BuyIn = 0,
                                        Winnings = 0,
                                        ChangeLevelTime = objGameTablesViewModel.RunningLevelTime

                                    });
                                }

                            }

                        break;
                    case "TABLEINFOPLAYER":
                            tablePlayerList.Clear();
                            for (int i = 1; i < cmdArray.Length - 1; i++)
                            {
                                string[] winnerInfo = cmdArray[i].Split('~');
                                if (winnerInfo.Length > 0)
                                {
                                    // Each entry is "name~buyin~winnings". An entry with fewer
                                    // than three parts throws, and the outer catch logs it,
                                    // leaving the list rebuilt only up to that entry.
                                    tablePlayerList.Add(new TableResult()
                                    {
                                        PlayerName = winnerInfo[0],
                                        BuyIn = Convert.ToDouble(winnerInfo[1]),
                                        Winnings = Convert.ToDouble(winnerInfo[2]),
                                        ChangeLevelTime = objGameTablesViewModel.RunningLevelTime
                                    });
                                }

                            }
                        break;
                    case "RUNITTWICEALLOW":
                        // Each element slides to fixed coordinates over 0.05 s, so it arrives
                        // almost at once.
                        lblRunItTwice.RunAction(new CCMoveTo(0.05f, new CCPoint(357, 50)));
                        btnRuntwiceAccept.RunAction(new CCMoveTo(0.05f, new CCPoint(45, 10)));
                        btnRuntwiceReject.RunAction(new CCMoveTo(0.05f, new CCPoint(515, 10)));
                        break;

                    case "THISHAND":
                        tableHandNumber.Text = string.Format("Hand Number: {0}", cmdArray[1]);
                        // The hand number is kept as an Int64 in addition to the label text.
                        HandNum = System.Convert.ToInt64(cmdArray[1]);
                        break;

                    case "RAKE":

                        // The rake is only stored. No label changes here.
                        currentHandRake = (Convert.ToDouble(cmdArray[1]));


                        break;

                    case "POTAMT":
                        try
                        {


                            // When cmdArray[5] is below 1, the pot shown is [1] − [3]. For
                            // example, 500 and 120 give 380. Otherwise [1] is shown as it is. The
                            // float goes to the sprite and the double to MainPot.
                            if (Convert.ToInt32(cmdArray[5]) < 1)
                            {
                                mainPot.ChipValue = System.Convert.ToSingle((Convert.ToDouble(cmdArray[1]) - Convert.ToDouble(cmdArray[3])));
                                MainPot = Convert.ToDouble(cmdArray[1]) - Convert.ToDouble(cmdArray[3]);
                            }
                            else
                            {
                                mainPot.ChipValue = System.Convert.ToSingle(Convert.ToDouble(cmdArray[1]));
                                MainPot = Convert.ToDouble(cmdArray[1]);
                            }
                        }
                        catch (Exception voe)
                        {
                            ModCommon.TraceLog(voe.Message.ToString());
                        }

                        break;

                    case "WINNER":
                        // && binds tighter than ||, so the test reads (seated and not sitting out)
                        // or IsTourney. The hand details are added once and then set to null, so a
                        // repeated WINNER doesn't add them twice.
                        if (objGameTablesViewModel.MySeatNo > 0 && IsPlayerSitout == false || IsTourney)
                        {
                            if (CurrentHandDeatials != null && CurrentHandDeatials.MyCard1 != null)
                            {
                                tablePlayerHandList.Add(CurrentHandDeatials);
                                CurrentHandDeatials = null;
                            }

                        }
                        HideActionButtons();
                        if (cmdArray[4] != null)
                        {
                            // Only the text before the first '#' is shown. For example, "abc#def"
                            // shows "abc".
                            tableWinningHHLabel.Text = cmdArray[4].Split('#')[0];
                        }

                        tableWinningHHLabel.Visible = true;
                        HidePrePlay();
                        HideMuckButtons();
                        if (IsRITTable)
                        {
                            HideRITActionButtons();
                        }
                        // Chips are collected first. After a 0.5 s delay the main pot moves to the
                        // seat in cmdArray[3].
                        RunActions(new CCCallFunc(CollectAllChipsToPot), new CCDelayTime(0.5f), new CCCallFuncND(MovePotToWinner, Convert.ToInt32(cmdArray[3])));
                        break;

                    case "JOINTBL":
                        // cmdArray[5] is read as an Int16, and any nonzero value shows the GPS
                        // label. The other JOINTBL fields are not read here.
                        tableGPSLabel.Visible = Convert.ToBoolean(Convert.ToInt16(cmdArray[5]));



                        break;

                 
                    // Both names lead to the same step, the reverse of IS_SITOUT.
                    case "IS_BACK":
                    case "BACK1":
                        if (objGameTablesViewModel.MySeatNo > 0)
                        {
                            await ONBackStateChanged(false);
                        }
                        break;

                 }
            }
            catch (Exception EXc)
            {
                // The command name, message and stack trace are joined with no separators between
                // them.
                ModCommon.TraceLog(string.Concat("Error OnSetTableCommandeAction  ", cmdArray[0], EXc.Message.ToString(), EXc.StackTrace));
            }

        }
    }
}
