/*
 * Handles table commands on the game layer. A start action marks the table as started, swaps the
 * start button for the hand-number label and sends a newline-terminated STARTTABLE command through
 * the view model's socket client. Position messages carry a space-separated list of user ids in
 * their third field. Each id is matched against the UserObject stored on five board-card sprites,
 * or on five RIT-card sprites when IsRITTable is set. For each match the paired win sprite is
 * shown, and both sprites are lifted 10 units over 0.4 seconds.
 */
using CocosSharp;
using System;
using System.Diagnostics;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {

        /// <summary>
        /// Only the "STARTTABLE" action type does anything; any other value, and ActionValue in
        /// every case, is ignored. The method is marked async but awaits nothing, so it runs to
        /// completion synchronously on the caller's thread.
        /// </summary>
        async void OnStartButtonClickEvent(string ActionType, double ActionValue)
        {
            try
            {
                if (ActionType == "STARTTABLE")
                {
                    // The table flag is set before the UI changes and before the command is sent,
                    // so it is already true even if sending later throws.
                    objTable.IsStartTable = true;

                    BtnStartTable.Visible = false;
                    tableHandNumber.Visible = true;
                    // The command string is terminated by a newline.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute($"STARTTABLE\n");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with message and stack trace and are not rethrown, so the
                // caller never learns that the start failed.
                ModCommon.TraceLog("Error OnStartButtonClickEvent " + ex.Message.ToString() + ex.StackTrace);

            }
        }

        /// <summary>
        /// Reads the ids from cmdArray[2]; an array with fewer than three entries throws
        /// IndexOutOfRangeException, which the catch below logs.
        /// </summary>
        async void Current_PositionChanged(string[] cmdArray)
        {
            try
            {
                // Trim only removes the outer spaces: "3 7" yields "3" and "7", but "3  7" also
                // yields an empty item. Convert.ToInt32 throws FormatException on that empty item,
                // so the ids after it are skipped.
                foreach (string item in cmdArray[2].Trim().Split(' '))
                {
                    int uId = Convert.ToInt32(item);
                    // Convert.ToInt32 on a null UserObject returns 0, so an unassigned card
                    // matches id 0. The else-if chain marks only the first card whose id matches;
                    // the other four are not checked for that id.
                    if (Convert.ToInt32(TableCard1.UserObject) == uId)
                    {
                        // The win sprite is made visible before its move starts, so the lift can
                        // be seen.
                        TableWinCard1.Visible = true;
                        // CCMoveTo targets an absolute point computed from the current position.
                        // If the same id arrives again, the sprite is lifted a further 10 units.
                        TableWinCard1.RunActions(new CCFiniteTimeAction[] { 
                        new CCMoveTo(0.4f, 
                        new CocosSharp.CCPoint(TableWinCard1.PositionX,TableWinCard1.PositionY+ System.Convert.ToInt32(10)))});

                        // The card gets the same offset and duration as its win sprite, so the two
                        // stay aligned while they rise together.
                        TableCard1.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableCard1.PositionX,TableCard1.PositionY+ System.Convert.ToInt32(10)))});

                    }
                    else if (Convert.ToInt32(TableCard2.UserObject) == uId)
                    {
                        // Same handling as card 1, applied to the second card slot.
                        TableWinCard2.Visible = true;
                        TableWinCard2.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinCard2.PositionX,TableWinCard2.PositionY+ System.Convert.ToInt32(10)))});

                        TableCard2.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableCard2.PositionX,TableCard2.PositionY+ System.Convert.ToInt32(10)))});
                    }
                    else if (Convert.ToInt32(TableCard3.UserObject) == uId)
                    {
                        // Same handling, applied to the third card slot.
                        TableWinCard3.Visible = true;
                        TableWinCard3.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinCard3.PositionX,TableWinCard3.PositionY+ System.Convert.ToInt32(10)))});


                        TableCard3.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableCard3.PositionX,TableCard3.PositionY+ System.Convert.ToInt32(10)))});
                    }
                    else if (Convert.ToInt32(TableCard4.UserObject) == uId)
                    {
                        // Same handling, applied to the fourth card slot.
                        TableWinCard4.Visible = true;
                        TableWinCard4.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinCard4.PositionX,TableWinCard4.PositionY+ System.Convert.ToInt32(10)))});


                        TableCard4.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableCard4.PositionX,TableCard4.PositionY+ System.Convert.ToInt32(10)))});
                    }
                    else if (Convert.ToInt32(TableCard5.UserObject) == uId)
                    {
                        // Same handling, applied to the fifth and last card slot; an id matching
                        // no slot is passed over silently.
                        TableWinCard5.Visible = true;

                        TableWinCard5.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinCard5.PositionX,TableWinCard5.PositionY+ System.Convert.ToInt32(10)))});

                        TableCard5.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableCard5.PositionX,TableCard5.PositionY+ System.Convert.ToInt32(10)))});
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse and index errors end the loop at the failing id; any cards already lifted
                // stay lifted.
                ModCommon.TraceLog("Error GameTableLayer -  Current_PositionChanged " + ex.Message.ToString() + ex.StackTrace);

            }

        }

        /// <summary>
        /// Mirrors Current_PositionChanged for the RIT card and win-sprite set.
        /// </summary>
        async void RIT_PositionChanged(string[] cmdArray)
        {
            try
            {
                // The method does nothing unless IsRITTable is set, so the RIT sprites are not
                // touched on other tables.
                if (IsRITTable)
                {
                    // Parsing follows the same rules: an empty item or a missing third field
                    // throws.
                    foreach (string item in cmdArray[2].Trim().Split(' '))
                    {

                        int uId = Convert.ToInt32(item);
                        // A null UserObject again converts to 0, and only the first matching RIT
                        // card is marked per id.
                        if (Convert.ToInt32(TableRITCard1.UserObject) == uId)
                        {
                            TableWinRITCard1.Visible = true;
                            TableWinRITCard1.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableWinRITCard1.PositionX,TableWinRITCard1.PositionY+ System.Convert.ToInt32(10)))});

                            TableRITCard1.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableRITCard1.PositionX,TableRITCard1.PositionY+ System.Convert.ToInt32(10)))});

                        }
                        else if (Convert.ToInt32(TableRITCard2.UserObject) == uId)
                        {
                            TableWinRITCard2.Visible = true;
                            TableWinRITCard2.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinRITCard2.PositionX,TableWinRITCard2.PositionY+ System.Convert.ToInt32(10)))});

                            TableRITCard2.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableRITCard2.PositionX,TableRITCard2.PositionY+ System.Convert.ToInt32(10)))});
                        }
                        else if (Convert.ToInt32(TableRITCard3.UserObject) == uId)
                        {
                            TableWinRITCard3.Visible = true;
                            TableWinRITCard3.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinRITCard3.PositionX,TableWinRITCard3.PositionY+ System.Convert.ToInt32(10)))});


                            TableRITCard3.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableRITCard3.PositionX,TableRITCard3.PositionY+ System.Convert.ToInt32(10)))});
                        }
                        else if (Convert.ToInt32(TableRITCard4.UserObject) == uId)
                        {
                            TableWinRITCard4.Visible = true;
                            TableWinRITCard4.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinRITCard4.PositionX,TableWinRITCard4.PositionY+ System.Convert.ToInt32(10)))});


                            TableRITCard4.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableRITCard4.PositionX,TableRITCard4.PositionY+ System.Convert.ToInt32(10)))});
                        }
                        else if (Convert.ToInt32(TableRITCard5.UserObject) == uId)
                        {
                            TableWinRITCard5.Visible = true;

                            TableWinRITCard5.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo( 0.4f,
                        new CocosSharp.CCPoint(TableWinRITCard5.PositionX,TableWinRITCard5.PositionY+ System.Convert.ToInt32(10)))});

                            // The RIT card rises 10 units over 0.4 seconds, matching its win
                            // sprite.
                            TableRITCard5.RunActions(new CCFiniteTimeAction[] {
                        new CCMoveTo(0.4f,
                        new CocosSharp.CCPoint(TableRITCard5.PositionX,TableRITCard5.PositionY+ System.Convert.ToInt32(10)))});
                        }
                    }
                }
            }
            catch (Exception)
            {
               
            }

        }

        /// <summary>
        /// Forwards to OnSetToSinglePlayerAction and awaits it. Because this wrapper returns void,
        /// callers cannot wait for it to finish or observe its result.
        /// </summary>
        async void OnSetToSinglePlayer(int uId, string sUserName, dynamic chip)
        {
            await OnSetToSinglePlayerAction(uId, sUserName, chip);
        }
    }
}
