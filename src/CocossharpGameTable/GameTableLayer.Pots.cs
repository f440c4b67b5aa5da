/*
 * Animates the poker table's chip sprites when bets are gathered and when pots are paid out.
 * CollectAllChipsToPot slides all nine player chip stacks onto mainPot and then puts the stacks
 * back in their default places. MovePotToWinner pays mainPot to one seat, net of currentHandRake,
 * or pays each entry of splitPotList in turn. Each MoveSidePotToWinnerN method does the same for
 * one side pot sprite and then returns it to its own fixed resting point. Every method wraps its
 * work in a try/catch that writes the message and stack trace to ModCommon.TraceLog and does not
 * rethrow.
 */
using CocosSharp;

using System;
using System.Linq;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        /// <summary>
        /// The nine moves all start in the same frame and run side by side, each taking 0.4
        /// seconds. A stack's ChipValue is cleared only in its CCCallFunc, once the stack reaches
        /// the pot, so its amount stays visible while it slides.
        /// </summary>
        public async void CollectAllChipsToPot()
        {

            try
            {
                playerChip1.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip1.ChipValue = 0;


                }));

                playerChip2.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip2.ChipValue = 0;


                }));

                playerChip3.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip3.ChipValue = 0;


                }));

                playerChip4.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip4.ChipValue = 0;


                }));

                playerChip5.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip5.ChipValue = 0;

                }));

                playerChip6.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip6.ChipValue = 0;


                }));

                playerChip7.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip7.ChipValue = 0;


                }));

                playerChip8.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip8.ChipValue = 0;


                }));

                playerChip9.RunActions(new CCMoveTo(0.4f, mainPot.Position), new CCCallFunc(() =>
                {
                    playerChip9.ChipValue = 0;


                }));

                // The 0.4 second delay matches the chip moves, so SetDeafultChipLocation runs only
                // after every stack has reached the pot. This call is not awaited, so the pot
                // sound below plays as the slide begins.
                this.RunActionsAsync(new CCDelayTime(0.4f), new CCCallFunc(() =>
               {
                   SetDeafultChipLocation();

               }));
                AnimationCLS.PlaySoundEffect("Pot");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  CollectAllChipsToPot " + ex.Message.ToString() + ex.StackTrace);

            }
        }

        /// <summary>
        /// seatNumber arrives boxed as object and is unboxed with (int). Any other boxed type
        /// throws InvalidCastException, which the catch block logs.
        /// </summary>
        public async void MovePotToWinner(object seatNumber)
        {

            try
            {

                // A SplitPotCount of 0 or 1 takes the single-winner path. Any higher count takes
                // the per-share loop below.
                if (this.SplitPotCount == 1 || this.SplitPotCount == 0)
                {
                    this.WaitForAnimation(0.6f);

                    // The pot shows its amount after rake. For example, MainPot 100 with
                    // currentHandRake 5 shows 95.
                    mainPot.ChipValue = (float)(MainPot - currentHandRake);


                    // The pot slides for 0.4 seconds, rests on the winner for 3 seconds, and is
                    // then emptied and sent back to (260, 880). That makes about 3.4 seconds
                    // before the pot is ready again.
                    mainPot.RunActions(new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)), new CCDelayTime(3), new CCCallFunc(() =>
                    {
                        mainPot.ChipValue = 0;
                        mainPot.Position = new CCPoint(260, 880);

                    }));
                }
                else
                {

                    // Each entry's Key is used as the winning seat and its Value as that seat's
                    // share. Each step is awaited, so shares are paid one after another, never
                    // together. With two winners, the second share starts moving only after the
                    // first pot has returned home and its callout has finished.
                    for (int i = 0; i < splitPotList.Count; i++)
                    {

                        // ElementAt(i) is read three times per pass. Key and Value come from the
                        // same entry, as long as splitPotList is not changed during the loop.
                        mainPot.ChipValue = splitPotList.ElementAt(i).Value;

                        // The hold here is 0.5 seconds rather than the single-winner 3 seconds.
                        // This keeps a run of split payouts short.
                        await mainPot.RunActionsAsync(new CCMoveTo(0.4f, GetChipLocation(splitPotList.ElementAt(i).Key)), new CCDelayTime(0.5f), new CCCallFunc(() =>
                        {
                            mainPot.ChipValue = 0;
                            mainPot.Position = new CCPoint(260, 880);

                        }));

                        // The winner callout for a seat is shown only after that seat's share has
                        // landed and the pot sprite has gone home.
                        await OnSetToSinglePlayerAction(splitPotList.ElementAt(i).Key, "CALLOUT", "WINNER");

                    }

                }


            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MovePotToWinner " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// The pot moves for 0.4 seconds, holds on the winner for 3 seconds, then is emptied and
        /// placed back at (150, 945). The value shown while it moves is whatever was set on
        /// sidePot1 before this call.
        /// </summary>
        public async void MoveSidePotToWinner1(object seatNumber)
        {
            try
            {
                await sidePot1.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot1.ChipValue = 0;
                        sidePot1.Position = new CCPoint(150, 945);

                    })
                );
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner1 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot2, which returns to (395, 945).
        /// </summary>
        public async void MoveSidePotToWinner2(object seatNumber)
        {
            try
            {
                await sidePot2.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot2.ChipValue = 0;
                        sidePot2.Position = new CCPoint(395, 945);

                    })
                );

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner2 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot3, which returns to (395, 580).
        /// </summary>
        public async void MoveSidePotToWinner3(object seatNumber)
        {
            try
            {
                await sidePot3.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot3.ChipValue = 0;
                        sidePot3.Position = new CCPoint(395, 580);

                    })
                );
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner3 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot4, which returns to (150, 580).
        /// </summary>
        public async void MoveSidePotToWinner4(object seatNumber)
        {
            try
            {
                await sidePot4.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot4.ChipValue = 0;
                        sidePot4.Position = new CCPoint(150, 580);

                    })
                );
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner4 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot5, which returns to (150, 650).
        /// </summary>
        public async void MoveSidePotToWinner5(object seatNumber)
        {
            try
            {
                await sidePot5.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot5.ChipValue = 0;
                        sidePot5.Position = new CCPoint(150, 650);

                    })
                );

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner5 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot6, which returns to (150, 950).
        /// </summary>
        public async void MoveSidePotToWinner6(object seatNumber)
        {
            try
            {
                await sidePot6.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot6.ChipValue = 0;
                        sidePot6.Position = new CCPoint(150, 950);

                    })
                );

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner6 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot7, which also returns to (150,
        /// 950).
        /// </summary>
        public async void MoveSidePotToWinner7(object seatNumber)
        {
            try
            {
                await sidePot7.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot7.ChipValue = 0;
                        sidePot7.Position = new CCPoint(150, 950);

                    })
                );
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner7 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as MoveSidePotToWinner1, but for sidePot8, which also returns to (150,
        /// 950).
        /// </summary>
        public async void MoveSidePotToWinner8(object seatNumber)
        {
            try
            {
                await sidePot8.RunActionsAsync(
                    new CCMoveTo(0.4f, GetChipLocation((int)seatNumber)),
                    new CCDelayTime(3),
                    new CCCallFunc(() =>
                    {

                        sidePot8.ChipValue = 0;
                        sidePot8.Position = new CCPoint(150, 950);

                    })
                );
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MoveSidePotToWinner8 " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
