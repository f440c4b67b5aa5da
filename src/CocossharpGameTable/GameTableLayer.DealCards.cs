/*
 * Deals the opening hand on the table layer: each seat entry in the card array schedules a
 * face-down card sprite to fly to that seat, and the local player's own card values are copied
 * into a fresh hand record. A second method pushes a chip amount to one seat's chip display. Both
 * methods map seat numbers 1 to 9 onto fixed per-seat fields (bckCardN, playerN, playerChipN) and
 * do nothing for other numbers. They run synchronously and return an already-completed task, so
 * awaiting them does not wait for the animations, and errors are logged through ModCommon.TraceLog
 * instead of being thrown.
 */
using Garmerel.UtilityClasses;
using Garmerel.Views.CocossharpGameTable.POPUPPAGES;
using CocosSharp;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
       /// <summary>
       /// Each entry between the first and last array entries is an '&amp;'-separated record: a
       /// seat number, then either a -1/-2 marker or the local player's card values (two, or four
       /// on Omaha tables). With no await in the body, the method returns once all card actions are
       /// queued on the sprites.
       /// </summary>
       public async virtual Task OnSetPlayerCardsAnimationAction(string[] playerCardArray)
        { 
            try
            { 
                    WaitForAnimation(5);
                Garmerel.UtilityClasses.AnimationCLS.PlaySoundEffect("DealCard");
                // The hand record is replaced before the loop so card values from a previous hand
                // never carry over, and otherPlayerDetails starts as an empty collection.
                CurrentHandDeatials = new LastHandDetailsList();
                CurrentHandDeatials.otherPlayerDetails = new ObservableCollection<OtherPlayerDetails>() {};
                CCPoint cardStratPoint = new CCPoint(350, 700);
                var internalSpeed = 0.01f;
                 var arrcount1 = playerCardArray.Skip(1).SkipLast(1).ToArray().Count();
                // Skip(1).SkipLast(1) drops the first and last entries, so an array with two or
                // fewer entries animates and records nothing.
                foreach (var item in playerCardArray.Skip(1).SkipLast(1).ToArray())
                { 
                    var tempArr2 = item.Split('&');
                    // internalSpeed grows by 0.1 before each use, so the first card waits 0.11 s,
                    // the second 0.21 s and the third 0.31 s, which staggers the deal in array
                    // order.
                    CCDelayTime time1 = new CCDelayTime(internalSpeed += 0.1f); 
                    try
                    { 
                       

                        // A non-numeric seat field throws a FormatException that the catch below
                        // logs, and seats outside 1 to 9 match no case, so no card moves.
                        switch (Convert.ToInt32(tempArr2[0]))
                        {
                            case 1:
                                // Every case runs the same sequence on its own sprite: wait, run
                                // the seat's animation callback, slide over 0.1 s to a point
                                // offset by (+65, +80) from that seat's player node, then hide the
                                // sprite.
                                bckCard1.RunActions(time1,
                            new CCCallFunc(() => bckCard1Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player1.Position.X + 65, (float)player1.Position.Y + 80)),
                            new CCCallFunc(() => bckCard1.IsVisible = false)
                                     );

                                break;
                            case 2:
                                bckCard2.RunActions(time1,
                            new CCCallFunc(() => bckCard2Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player2.Position.X + 65, (float)player2.Position.Y + 80)),
                            new CCCallFunc(() => bckCard2.IsVisible = false)
                                     );

                                break;
                            case 3:
                                bckCard3.RunActions(time1,
                            new CCCallFunc(() => bckCard3Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player3.Position.X + 65, (float)player3.Position.Y + 80)),
                            new CCCallFunc(() => bckCard3.IsVisible = false)
                                     );

                                break;
                            case 4:
                                bckCard4.RunActions(time1,
                            new CCCallFunc(() => bckCard4Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player4.Position.X + 65, (float)player4.Position.Y + 80)),
                            new CCCallFunc(() => bckCard4.IsVisible = false)
                                     );

                                break;
                            case 5:
                                bckCard5.RunActions(time1,
                            new CCCallFunc(() => bckCard5Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player5.Position.X + 65, (float)player5.Position.Y + 80)),
                            new CCCallFunc(() => bckCard5.IsVisible = false)
                                     );

                                break;
                            case 6:
                                bckCard6.RunActions(time1,
                            new CCCallFunc(() => bckCard6Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player6.Position.X + 65, (float)player6.Position.Y + 80)),
                            new CCCallFunc(() => bckCard6.IsVisible = false)
                                     );

                                break;
                            case 7:
                                bckCard7.RunActions(time1,
                            new CCCallFunc(() => bckCard7Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player7.Position.X + 65, (float)player7.Position.Y + 80)),
                            new CCCallFunc(() => bckCard7.IsVisible = false)
                                     );

                                break;

                            case 8:
                                bckCard8.RunActions(time1,
                            new CCCallFunc(() => bckCard8Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player8.Position.X + 65, (float)player8.Position.Y + 80)),
                            new CCCallFunc(() => bckCard8.IsVisible = false)
                                     );

                                break;

                            case 9:
                                bckCard9.RunActions(time1,
                            new CCCallFunc(() => bckCard9Animation()),
                            new CCMoveTo(0.1f, new CCPoint((float)player9.Position.X + 65, (float)player9.Position.Y + 80)),
                            new CCCallFunc(() => bckCard9.IsVisible = false)
                                     );

                                break;
                        }




                    }
                    catch (Exception ex)
                    {
                        ModCommon.TraceLog("Error GameTableLayer -  OnSetPlayerCardsAnimationAction " + ex.Message.ToString() + ex.StackTrace);

                    }
                    // This is a separate try block, so a failed animation still lets the card
                    // values be recorded, and a bad card field does not stop the animation already
                    // queued.
                    try
                    {
                        // The values -1 and -2 in the second field mark an entry without the local
                        // player's cards. For example, "3&12&40" records 12 and 40, while "5&-1"
                        // only animates seat 5. If several entries qualify, the last one
                        // overwrites the earlier values.
                        if  (Convert.ToInt32(tempArr2[1]) != -1 && Convert.ToInt32(tempArr2[1])!=-2)
                        {
                            CurrentHandDeatials.HandNumber = HandNum;
                            CurrentHandDeatials.PlayerName = App.objMainUserViewModel.UserEmail;
                            CurrentHandDeatials.MyCard1 = UtilityClasses.ModCommon.GetCard(Convert.ToInt32(tempArr2[1]));
                            // The second card value goes into MyCard4, and on Omaha tables the
                            // third and fourth values fill MyCard2 and MyCard3. A missing field
                            // throws an IndexOutOfRangeException that is logged, and any fields
                            // already set stay in place.
                            CurrentHandDeatials.MyCard4 = UtilityClasses.ModCommon.GetCard(Convert.ToInt32(tempArr2[2]));
                            if (IsOmahaTable)
                            {
                                CurrentHandDeatials.MyCard2 = UtilityClasses.ModCommon.GetCard(Convert.ToInt32(tempArr2[3]));
                                CurrentHandDeatials.MyCard3 = UtilityClasses.ModCommon.GetCard(Convert.ToInt32(tempArr2[4]));
                            }
                              
                        }
                    }
                    catch (Exception e1)
                    {

                        ModCommon.TraceLog("Error OnSetPlayerCardsAnimationAction (inner) " + e1.Message.ToString() + e1.StackTrace);
                    }


                }
            }
            catch (Exception ex)
            {
                // This catch handles failures of the whole array, such as a null array, which Skip
                // rejects before the loop starts.
                ModCommon.TraceLog($"Error OnSetPlayerCardsAnimationAction (outer) {playerCardArray}" + ex.Message.ToString() + ex.StackTrace);
            }

        }



       /// <summary>
       /// Only updates the stored chip amount of the matching seat's chip object, and returns a
       /// completed task without awaiting anything.
       /// </summary>
       public virtual Task OnSetPlayerChipsAction(int seatNo,double ChipValue)
        {
            try
            {   
                    switch (seatNo)
                    {
                        case 1:
                            // The double amount is narrowed to float, so very large or very
                            // precise values lose precision on every seat.
                            playerChip1.ChipValue = (float)ChipValue;
                            break;
                        case 2:
                            playerChip2.ChipValue = (float)ChipValue;
                            break;
                        case 3:
                            playerChip3.ChipValue = (float)ChipValue;
                            break;
                        case 4:
                            playerChip4.ChipValue = (float)ChipValue;
                            break;
                        case 5:
                            playerChip5.ChipValue = (float)ChipValue;
                            break;
                        case 6:
                            playerChip6.ChipValue = (float)ChipValue;
                            break;
                        case 7:
                            playerChip7.ChipValue = (float)ChipValue;
                            break;
                        case 8:
                            playerChip8.ChipValue = (float)ChipValue;
                            break;
                        case 9:
                            playerChip9.ChipValue = (float)ChipValue;
                            break;
                    }
                }
            
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  OnSetPlayerChipsAction " + ex.Message.ToString() + ex.StackTrace);
            }
            return Task.CompletedTask;
        }
    }
}
