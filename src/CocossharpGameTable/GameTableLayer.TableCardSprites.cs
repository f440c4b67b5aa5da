/*
 * Sets the amounts on two bet-shortcut buttons and builds the sprites for the shared table cards.
 * Calculate1By4 and CalculatePot each work out a target amount, round it to two decimals and
 * compare it with bettingBar's MinimumValue and MaximumValue to set a button's ButtonValue and
 * IsEnable. CreateTableCard adds five hidden card sprites, each followed by a hidden highlight
 * sprite, to this layer at z-order 0. It then calls CreateAnimationObjects and, when IsRITTable is
 * set, adds a second, smaller row built the same way. Each method catches any exception and writes
 * it to ModCommon.TraceLog instead of rethrowing.
 */
using System;
using Garmerel.ViewModels.GameTables;
using CocosSharp;
using Garmerel.Models;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Dynamic;
using System.Diagnostics;
using CCRect = CocosSharp.CCRect;
using Garmerel.UtilityClasses;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        /// <summary>
        /// Sets btn2X's value and enabled state; every branch below overwrites NewAmount, so the
        /// result depends on IsPreflop, the stake settings and MainPot.
        /// </summary>
        private void Calculate1By4(double amount)
        {
            try
            {
                var NewAmount = Math.Round(amount, 2);
                // Before the flop the amount is based on MaxStake; after it, on MainPot.
                if (IsPreflop)
                {
                    // For "PL" stakes the amount is half of MaxStake times four, so MaxStake 10
                    // gives 5 * 4 = 20.
                    if (objTable.StakeType == "PL")
                    {
                        // Tournament tables read MaxStake from objGameTablesViewModel instead of
                        // objTable.
                        if (IsTourney)
                        {
                            NewAmount = Math.Round((objGameTablesViewModel.MaxStake / 2) * 4, 2);
                        }
                        else
                        {
                            NewAmount = Math.Round(objTable.MaxStake / 2 * 4, 2);
                        }
                    }
                    else if (IsTourney)
                    {
                        // For other stake types the amount is four times MaxStake, so MaxStake 10
                        // gives 40.
                        NewAmount = Math.Round(Convert.ToDouble(objGameTablesViewModel.MaxStake * 4), 2);
                    }
                    else
                    {
                        NewAmount = Math.Round(objTable.MaxStake * 4, 2);
                    }
                }
                else
                {
                    // After the flop the amount is twice the main pot, so MainPot 12.345 gives
                    // 24.69.
                    NewAmount = Math.Round(Convert.ToDouble(MainPot * 2), 2);
                }

                // An amount inside the bar's range sets the value and enables the button.
                if (bettingBar.MaximumValue >= NewAmount && bettingBar.MinimumValue <= NewAmount)
                {
                    btn2X.ButtonValue = NewAmount;
                    btn2X.IsEnable = true;
                }
                else if (bettingBar.MaximumValue < NewAmount)
                {
                    btn2X.ButtonValue = NewAmount;
                    btn2X.IsEnable = true;
                }
                else if (NewAmount < bettingBar.MinimumValue)
                {
                    btn2X.ButtonValue = NewAmount;
                    btn2X.IsEnable = false;
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace; btn2X keeps whatever was set before the
                // failure.
                ModCommon.TraceLog("Error Calculate1By4 " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets btnPot from the main pot. It uses the same three-way range check as Calculate1By4
        /// but with MainPot itself as the target, so MainPot 30 inside the range gives a value of
        /// 30 and an enabled button.
        /// </summary>
        private void CalculatePot()
        {
            try
            {
                var NewAmount = 0.0;
                NewAmount = Math.Round(Convert.ToDouble(MainPot), 2);
                // Inside the bar's range the button is enabled with the pot amount.
                if (bettingBar.MaximumValue >= NewAmount && bettingBar.MinimumValue <= NewAmount)
                {
                    btnPot.ButtonValue = NewAmount;
                    btnPot.IsEnable = true;
                }
                else if (bettingBar.MaximumValue < NewAmount)
                {
                    btnPot.ButtonValue = NewAmount;
                    btnPot.IsEnable = true;
                }
                else if (NewAmount < bettingBar.MinimumValue)
                {
                    btnPot.ButtonValue = NewAmount;
                    btnPot.IsEnable = false;
                }

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CalculatePot " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// Creates the shared-card sprites and their highlights, then the animation objects, then
        /// the second row for RIT tables. Each sprite is hidden and carries UserObject -1, and
        /// every one is added at z-order 0.
        /// </summary>
        private void CreateTableCard()
        {
            try
            {
                // Each card sprite starts with the "card/c_2" texture from the shared cache, is
                // hidden and is scaled by App.DisplayScaleX and App.DisplayScaleY.
                TableCard1 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                {
                    Position = new CCPoint(190, 820),
                    ContentSize = new CCSize(63, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc=CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableCard1, 0);

                // The highlight sits 2 units left of its card and is 67 wide against the card's
                // 63. It is added after its card at the same z-order, so it is drawn after it.
                TableWinCard1 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    Position = new CCPoint(188, 820),
                    ContentSize = new CCSize(67, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc=CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableWinCard1, 0);

                // The main row steps 85 units in x at y 820: 190, 275, 360, 445 and 530.
                TableCard2 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                {
                    Position = new CCPoint(275, 820),
                    ContentSize = new CCSize(63, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableCard2, 0);

                TableWinCard2 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    Position = new CCPoint(273, 820),
                    ContentSize = new CCSize(67, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableWinCard2, 0);

                TableCard3 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                {
                    Position = new CCPoint(360, 820),
                    ContentSize = new CCSize(63, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableCard3, 0);

                TableWinCard3 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    Position = new CCPoint(358, 820),
                    ContentSize = new CCSize(67, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableWinCard3, 0);

                TableCard4 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                {
                    Position = new CCPoint(445, 820),
                    ContentSize = new CCSize(63, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableCard4, 0);

                TableWinCard4 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    Position = new CCPoint(443, 820),
                    ContentSize = new CCSize(67, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableWinCard4, 0);

                TableCard5 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                {
                    Position = new CCPoint(530, 820),
                    ContentSize = new CCSize(63, 90),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableCard5, 0);

                // This fifth highlight is 93 high, while the other four highlights in the row are
                // 90 high.
                TableWinCard5 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                {
                    Position = new CCPoint(528, 820),
                    ContentSize = new CCSize(67, 93),
                    Visible = false,
                    ScaleX = App.DisplayScaleX,
                    ScaleY = App.DisplayScaleY,
                    UserObject = -1,
                    BlendFunc = CCBlendFunc.NonPremultiplied,
                };
                AddChild(TableWinCard5, 0);

                // Runs after the main row is added and before the RIT row, whether or not
                // IsRITTable is set.
                CreateAnimationObjects();
                // The RIT row is only built when IsRITTable is true. Otherwise the TableRITCard
                // and TableWinRITCard fields are not assigned here, so code that reads them must
                // allow for that.
                if (IsRITTable)
                {
                    // The second row sits at y 700 with smaller 58 by 82 cards, stepping 75 units:
                    // 210, 285, 360, 435 and 510, so its middle card shares x 360 with the main
                    // row. These card sprites set no BlendFunc, unlike the main-row cards.
                    TableRITCard1 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                    {
                        Position = new CCPoint(210, 700),
                        ContentSize = new CCSize(58, 82),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1
                    };
                    AddChild(TableRITCard1, 0);
                    // Each RIT highlight shares its card's x, sits one unit higher at y 701 and is
                    // 61 by 84.
                    TableWinRITCard1 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                    {
                        Position = new CCPoint(210, 701),
                        ContentSize = new CCSize(61, 84),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1,
                        BlendFunc=CCBlendFunc.NonPremultiplied
                    };
                    AddChild(TableWinRITCard1, 0);

                    TableRITCard2 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                    {
                        Position = new CCPoint(285, 700),
                        ContentSize = new CCSize(58, 82),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1
                    };
                    AddChild(TableRITCard2, 0);
                    TableWinRITCard2 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                    {
                        Position = new CCPoint(285, 701),
                        ContentSize = new CCSize(61, 84),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1,
                        BlendFunc = CCBlendFunc.NonPremultiplied
                    };
                    AddChild(TableWinRITCard2, 0);

                    TableRITCard3 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                    {
                        Position = new CCPoint(360, 700),
                        ContentSize = new CCSize(58, 82),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1
                    };
                    AddChild(TableRITCard3, 0);
                    TableWinRITCard3 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                    {
                        Position = new CCPoint(360, 701),
                        ContentSize = new CCSize(61, 84),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1,
                        BlendFunc = CCBlendFunc.NonPremultiplied
                    };
                    AddChild(TableWinRITCard3, 0);

                    TableRITCard4 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                    {
                        Position = new CCPoint(435, 700),
                        ContentSize = new CCSize(58, 82),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1
                    };
                    AddChild(TableRITCard4, 0);
                    TableWinRITCard4 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                    {
                        Position = new CCPoint(435, 701),
                        ContentSize = new CCSize(61, 84),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1,
                        BlendFunc = CCBlendFunc.NonPremultiplied
                    };
                    AddChild(TableWinRITCard4, 0);

                    TableRITCard5 = new CCSprite(CCTextureCache.SharedTextureCache["card/c_2"])
                    {
                        Position = new CCPoint(510, 700),
                        ContentSize = new CCSize(58, 82),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1
                    };
                    AddChild(TableRITCard5, 0);
                    TableWinRITCard5 = new CCSprite(CCTextureCache.SharedTextureCache["cardHighlight"])
                    {
                        Position = new CCPoint(510, 701),
                        ContentSize = new CCSize(61, 84),
                        Visible = false,
                        ScaleX = App.DisplayScaleX,
                        ScaleY = App.DisplayScaleY,
                        UserObject = -1,
                        BlendFunc = CCBlendFunc.NonPremultiplied
                    };
                    AddChild(TableWinRITCard5, 0);
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through leaves the sprites created so far attached to the
                // layer, and the later fields are not assigned by this call.
                ModCommon.TraceLog("Error CreateTableCard " + ex.Message.ToString() + ex.StackTrace);
            }
        }

    }
}
