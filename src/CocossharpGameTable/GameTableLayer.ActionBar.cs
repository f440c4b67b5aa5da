/*
 * Lays out the poker action bar of the game table layer from a message made of a type, a
 * comma-separated button code and comma-separated amounts. For "ACTION" messages it slides the
 * fold, check, call, raise, bet and all-in buttons on or off screen. Through the IsShowBettingBar
 * flag it alternates, across successive calls, between a plain button row and a slider panel with
 * shortcut buttons. For "PREPLAY" messages it slides the pre-play button set into place. Parsing
 * or layout errors are caught and written to the trace log.
 */
using System;
using System.Diagnostics;
using System.Linq;

using Garmerel.UtilityClasses;

using CocosSharp;

using Plugin.Geolocator;

using Xamarin.Forms;


namespace Garmerel.Views.CocossharpGameTable
{
    internal partial class GameTableLayer : CCLayer
    {
        private void onSetActionControl(string objActionType, string objActionButtons, string objActionValues)
        {
            try
            {       
                // These are saved before any parsing, so they hold the latest message even when
                // the layout below throws partway.
                ActionType = objActionType;
                ActionButtons = objActionButtons;
                ActionButtonsValue = objActionValues;
                if (objActionType == "ACTION")
                {
                    // When PreplayActionType is anything but the empty string (null also passes)
                    // and IsPrePlay accepts this button set and its amounts, only the pre-play row
                    // is hidden. No action buttons are laid out for this message.
                    if (PreplayActionType != "" && IsPrePlay(objActionButtons, objActionValues))
                    {
                        HidePrePlay();
                    }
                    else
                    {                        
                        // The pre-play row is cleared here too, before the live buttons slide into
                        // the same x = 15, 245 and 475 slots at y = 5 that the pre-play buttons
                        // use.
                        HidePrePlay();

                        // The case strings must match exactly, including order and the absence of
                        // spaces. Any other code for an "ACTION" message falls to the default and
                        // is only logged.
                        switch (objActionButtons)
                        {
                            case "F,K,R":
                                // In this case index 0 is the minimum raise, and for "BL" games
                                // index 1 is the upper slider limit; for example "2,50" gives a
                                // raise button of 2 and a slider from 2 to 50.
                                btnRaise.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[0]);

                                // IsShowBettingBar acts as a two-step toggle. While it is false,
                                // the fold and check row is shown, and for "BL" games the flag is
                                // set so that the next call of this case opens the slider panel
                                // instead.
                                if (!IsShowBettingBar)
                                {
                                    btnFold.Visible = true;
                                    btnCheck.Visible = true;
                                    btn1X.Visible = false;
                                    btn2X.Visible = false;
                                    bettingBar.Visible = false;
                                    btnPot.Visible = false;

                                    // Besides being hidden, the slider panel and its shortcut
                                    // buttons are moved to y = -100, below the visible row, over
                                    // 0.05 seconds each.
                                    btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10, -100f)));
                                    btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165, -100f)));
                                    btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320f, -100f)));
                                    bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, -100f)));

                                    btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, 5f)));
                                    btnCheck.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, 5f)));

                                    if (objTable.GameType == "BL")
                                    {
                                        // When the minimum raise equals the upper limit, as with
                                        // "50,50", there is no range to choose from, so the flag
                                        // is set to false and the slider is not offered next time.
                                        // With "2,50" the flag becomes true.
                                        if (btnRaise.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[1]))
                                        {
                                            IsShowBettingBar = false;
                                        }
                                        else
                                        {
                                            IsShowBettingBar = true;
                                        }                                                                                
                                    }

                                    // IsHideBetBar is false whenever the plain row is laid out and
                                    // true right after the slider panel is shown.
                                    IsHideBetBar = false;
                                }
                                else
                                {
                                    // This is the second step of the toggle, and only "BL" games
                                    // swap fold and check out for the slider panel here. For other
                                    // game types nothing moves in this branch; only the raise or
                                    // all-in step below runs.
                                    if (objTable.GameType == "BL")
                                    {
                                        btn1X.Visible = true;
                                        btn2X.Visible = true;
                                        btnPot.Visible = true;
                                        bettingBar.Visible = true;
                                        btnFold.Visible = false;
                                        btnCheck.Visible = false;

                                        btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, -100f)));
                                        btnCheck.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, -100f)));

                                        // The slider runs from the minimum raise to the upper
                                        // limit and starts at the minimum; for example it runs
                                        // from 2 to 50 and starts at 2. The values are narrowed to
                                        // float for the slider.
                                        bettingBar.MinimumValue = (float)btnRaise.ButtonValue;
                                        bettingBar.MaximumValue = (float)Convert.ToDouble(objActionValues.Split(',')[1]);
                                        bettingBar.Value = bettingBar.MinimumValue;
                                        // All three shortcut buttons are tagged "RAISE" here,
                                        // whereas the "F,K,B" case tags them "BET".
                                        btn1X.ButtonAction = btn2X.ButtonAction = btnPot.ButtonAction = "RAISE";
                                        // These helpers run after the slider range is set, with
                                        // the minimum raise as input; CalculatePot takes no
                                        // amount.
                                        Calculate1By2(btnRaise.ButtonValue);
                                        Calculate1By4(btnRaise.ButtonValue);
                                        CalculatePot();

                                        btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10, 5)));
                                        btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165, 5)));
                                        btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320, 5)));
                                        // The slider sits at y = 110, above the row of shortcut
                                        // buttons at y = 5.
                                        bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, 110f)));

                                        // Resetting the flag means the following call of this case
                                        // shows the plain fold and check row again.
                                        IsShowBettingBar = false;
                                        IsHideBetBar = true;                                                                                

                                    }                                    
                                }

                                // This test runs after both branches. For "BL" games whose minimum
                                // raise equals the upper limit, the x = 475 slot holds an all-in
                                // button tagged "ALLINR" instead of the raise button; "50,50"
                                // gives all-in at 50, while "2,50" shows the raise button. The &&
                                // stops index 1 from being read for other game types, which always
                                // get the raise button.
                                if (objTable.GameType == "BL" && btnRaise.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[1]))
                                {
                                    btnAllIN.ButtonAction = "ALLINR";
                                    // Rounds to two decimals; for example 12.3456 becomes 12.35.
                                    btnAllIN.ButtonValue = Math.Round(btnRaise.ButtonValue, 2);
                                    btnAllIN.Visible = true;
                                    btnAllIN.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));


                                }
                                else
                                {
                                    btnRaise.Visible = true;
                                    btnRaise.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));
                                }

                                break;
                            case "F,L,R":
                                // This case follows the same two-step flow as above, with call in
                                // place of check. The amounts shift one place: index 0 is the call
                                // amount, index 1 the minimum raise and, for "BL" games, index 2
                                // the upper limit, as in "1,2,50".
                                btnCall.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[0]);

                                btnRaise.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[1]);

                                if (!IsShowBettingBar)
                                {
                                    btnFold.Visible = true;
                                    btnCall.Visible = true;
                                    btn1X.Visible = false;
                                    btn2X.Visible = false;
                                    bettingBar.Visible = false;
                                    btnPot.Visible = false;

                                    btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10f, -100f)));
                                    btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165f, -100f)));
                                    btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320f, -100f)));
                                    bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, -100f)));

                                    btnFold.Visible = true;
                                    btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, 5f)));
                                    btnCall.Visible = true;
                                    btnCall.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, 5f)));

                                    if (objTable.GameType == "BL")
                                    {
                                        // The minimum raise is compared with index 2, the upper
                                        // limit, so "1,50,50" sets the flag to false and the next
                                        // call does not open the slider.
                                        if (btnRaise.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[2]))
                                        {
                                            IsShowBettingBar = false;
                                        }
                                        else
                                        {
                                            IsShowBettingBar = true;
                                        }
                                    }

                                    IsHideBetBar = false;
                                }
                                else
                                {
                                    if (objTable.GameType == "BL")
                                    {
                                        btn1X.Visible = true;
                                        btn2X.Visible = true;
                                        btnPot.Visible = true;
                                        bettingBar.Visible = true;
                                        btnFold.Visible = false;
                                        btnCall.Visible = false;

                                        btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, -100f)));
                                        btnCall.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, -100f)));

                                        // Only "BL" games reach this point. The slider range runs
                                        // from index 1 to index 2, so "1,2,50" gives 2 to 50.
                                        bettingBar.MinimumValue = (float)btnRaise.ButtonValue;
                                        bettingBar.MaximumValue = (float)Convert.ToDouble(objActionValues.Split(',')[2]);
                                        bettingBar.Value = bettingBar.MinimumValue;
                                        btn1X.ButtonAction = btn2X.ButtonAction = btnPot.ButtonAction = "RAISE";
                                        Calculate1By2(btnRaise.ButtonValue);
                                        Calculate1By4(btnRaise.ButtonValue);
                                        CalculatePot();

                                        btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10, 5)));
                                        btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165, 5)));
                                        btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320, 5)));
                                        bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, 110f)));

                                        IsShowBettingBar = false;
                                        IsHideBetBar = true;

                                    }
                                }

                                // With "1,50,50" in a "BL" game, the raise slot shows all-in at 50
                                // tagged "ALLINR". Otherwise the raise button appears at x = 475.
                                if (objTable.GameType == "BL" && btnRaise.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[2]))
                                {
                                    btnAllIN.ButtonAction = "ALLINR";
                                    btnAllIN.ButtonValue = Math.Round(btnRaise.ButtonValue, 2);
                                    btnAllIN.Visible = true;
                                    btnAllIN.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));


                                }
                                else
                                {
                                    btnRaise.Visible = true;
                                    btnRaise.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));
                                }

                                break;
                            case "F,L":
                                // Only fold and call are offered, with the call amount at index 0.
                                // No slider or raise step runs, and IsShowBettingBar is left
                                // unchanged.
                                btnCall.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[0]);
                                btnFold.Visible = true;
                                btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, 5f)));
                                btnCall.Visible = true;
                                btnCall.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, 5f)));
                                IsHideBetBar = false;

                                break;
                            case "F,K,B":
                                // This case mirrors the raise-and-check case with a bet button:
                                // index 0 is the minimum bet, and for "BL" games index 1 is the
                                // upper limit, as in "2,50".
                                btnBet.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[0]);

                                if (!IsShowBettingBar)
                                {
                                    btnFold.Visible = true;
                                    btnCheck.Visible = true;
                                    btn1X.Visible = false;
                                    btn2X.Visible = false;
                                    bettingBar.Visible = false;
                                    btnPot.Visible = false;

                                    btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10f, -100f)));
                                    btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165f, -100f)));
                                    btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320f, -100f)));
                                    bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, -100f)));

                                    btnFold.Visible = true;
                                    btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, 5f)));
                                    btnCheck.Visible = true;
                                    btnCheck.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, 5f)));

                                    if (objTable.GameType == "BL")
                                    {
                                        if (btnBet.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[1]))
                                        {
                                            IsShowBettingBar = false;
                                        }
                                        else
                                        {
                                            IsShowBettingBar = true;
                                        }
                                    }

                                    IsHideBetBar = false;
                                }
                                else if (objGameTablesViewModel.Limit != "BL")
                                {
                                    // This branch is reached when the flag is true and
                                    // objGameTablesViewModel.Limit differs from "BL". The
                                    // condition reads the view model, not objTable.GameType.
                                    btn1X.Visible = true;
                                    btn2X.Visible = true;
                                    btnPot.Visible = true;
                                    bettingBar.Visible = true;
                                    btnFold.Visible = false;
                                    btnCheck.Visible = false;

                                    btnFold.RunAction(new CCMoveTo(0.05f, new CCPoint(15f, -100f)));
                                    btnCheck.RunAction(new CCMoveTo(0.05f, new CCPoint(245f, -100f)));

                                    bettingBar.MinimumValue = (float)btnBet.ButtonValue;
                                    // Index 1 is read here whatever the game type, so this branch
                                    // needs two amounts; the shortcuts below are tagged "BET"
                                    // rather than "RAISE".
                                    bettingBar.MaximumValue = (float)Convert.ToDouble(objActionValues.Split(',')[1]);
                                    bettingBar.Value = bettingBar.MinimumValue;
                                    btn1X.ButtonAction = btn2X.ButtonAction = btnPot.ButtonAction = "BET";
                                    Calculate1By2(btnBet.ButtonValue);
                                    Calculate1By4(btnBet.ButtonValue);
                                    CalculatePot();

                                    btn1X.RunAction(new CCMoveTo(0.05f, new CCPoint(10, 5)));
                                    btn2X.RunAction(new CCMoveTo(0.05f, new CCPoint(165, 5)));
                                    btnPot.RunAction(new CCMoveTo(0.05f, new CCPoint(320, 5)));
                                    bettingBar.RunAction(new CCMoveTo(0.05f, new CCPoint(680f, 110f)));

                                    IsShowBettingBar = false;
                                    IsHideBetBar = true;
                                }

                                // With "50,50" in a "BL" game, the bet button is replaced by an
                                // all-in button tagged "ALLINB", the bet counterpart of "ALLINR".
                                if (objTable.GameType == "BL" && btnBet.ButtonValue == Convert.ToDouble(objActionValues.Split(',')[1]))
                                {
                                    btnAllIN.ButtonAction = "ALLINB";
                                    btnAllIN.ButtonValue = Math.Round(btnBet.ButtonValue, 2);
                                    btnAllIN.Visible = true;
                                    btnAllIN.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));


                                }
                                else
                                {
                                    btnBet.Visible = true;
                                    btnBet.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5f)));
                                }

                                break;
                            default:
                                // Unknown button codes are logged with the type, the amounts and
                                // the hand number from tableHandNumber.Text. Nothing is laid out
                                // beyond the earlier HidePrePlay call.
                                ModCommon.TraceLog("Error- No Action Buttons= " + objActionButtons + " ,ActionType= " + objActionType + " ,ActionValues= " + objActionValues + " ,HandId=" + tableHandNumber.Text);
                                break;

                        }
                    }
                }
                else if (objActionType == "PREPLAY")
                {
                    // Pre-play codes only move the pre-play buttons into the 15, 245 and 475
                    // slots. Their Visible flags and the live buttons are not changed here.
                    switch (objActionButtons)
                    {
                        case "F,L,R":
                            // For pre-play the call amount comes from index 1, not 0, so values
                            // "2,3" set the pre-play call button to 3.
                            btnCallR.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[1]);

                            btnFoldR.RunAction(new CCMoveTo(0.05f, new CCPoint(15, 5)));
                            btnCheckR.RunAction(new CCMoveTo(0.05f, new CCPoint(245, 5)));
                            btnCallR.RunAction(new CCMoveTo(0.05f, new CCPoint(475, 5)));
                            break;
                        case "F,L":
                            btnCallR.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[1]);
                            btnFoldR.RunAction(new CCMoveTo(0.05f, new CCPoint(15, 5)));
                            btnCheckR.RunAction(new CCMoveTo(0.05f, new CCPoint(245, 5)));
                            btnCallR.RunAction(new CCMoveTo(0.05f, new CCPoint(475, 5)));
                            break;
                        case "F,K,R":
                            // This case moves the same three pre-play buttons but sets no amount,
                            // so btnCallR keeps the value from an earlier message.
                            btnFoldR.RunAction(new CCMoveTo(0.05f, new CCPoint(15, 5)));
                            btnCheckR.RunAction(new CCMoveTo(0.05f, new CCPoint(245, 5)));
                            btnCallR.RunAction(new CCMoveTo(0.05f, new CCPoint(475f, 5)));
                            break;
                        default:
                            // Any code containing "F,L [" reads the call amount from index 0
                            // instead. Any other unmatched code changes nothing except the flag
                            // reset below.
                            if (objActionButtons.Contains("F,L ["))
                            {
                                btnCallR.ButtonValue = Convert.ToDouble(objActionValues.Split(',')[0]);

                                btnFoldR.RunAction(new CCMoveTo(0.05f, new CCPoint(15, 5)));
                                btnCheckR.RunAction(new CCMoveTo(0.05f, new CCPoint(245, 5)));
                                btnCallR.RunAction(new CCMoveTo(0.05f, new CCPoint(475, 5)));
                            }

                            break;
                    }
                    // The flag is cleared after the switch for every "PREPLAY" message, matched or
                    // not.
                    IsHideBetBar = false;
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are joined without a separator. The exception is not
                // rethrown, so callers get no sign that the layout failed.
                ModCommon.TraceLog("Error onSetActionControl " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
