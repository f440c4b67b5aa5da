/*
 * Handles pre-selected player actions and the value of the half-pot bet button on the game table
 * layer. IsPrePlay matches the stored PreplayActionType against the button code it receives and,
 * on a match, sends that action through OnButtonClickEvent. Calculate1By2 works out a bet amount
 * and sets btn1X's value and enabled state against the betting bar's limits.
 */
using Garmerel.ViewModels.GameTables;
using CocosSharp;
using Plugin.Settings;
using System;
using Xamarin.Forms;
using Garmerel.Models;
using System.Linq;
using Microcharts;
using Garmerel.UtilityClasses;
using Plugin.SimpleAudioPlayer;
using Xamarin.Forms.PlatformConfiguration;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Diagnostics;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
        /// <summary>
        /// Returns true only when a stored pre-play action was sent, and false when nothing matched
        /// or an exception was logged.
        /// </summary>
        public bool IsPrePlay(string btn, string btnActionValues)
        {
            try
            {
                // A CALL goes through only when the button code contains "L". The amount is the
                // first comma-separated entry, so "2.5,10" gives 2.5.
                if (btn.Contains("L") && PreplayActionType == "CALL")
                {
                    PreplayActionValue = (float)Convert.ToDouble(btnActionValues.Split(',')[0]);
                    OnButtonClickEvent(PreplayActionType, PreplayActionValue);
                    return true;
                }
                else if (PreplayActionType == "FOLD")
                {
                    OnButtonClickEvent(PreplayActionType, PreplayActionValue);
                    return true;
                }
                else if (PreplayActionType == "CHECK" && btn.Contains("K"))
                {
                    OnButtonClickEvent(PreplayActionType, PreplayActionValue);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTableLayer -  IsPrePlay " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Whatever amount is passed in, a later branch always replaces it.
        /// </summary>
        private void Calculate1By2(double amount)
        {
            try
            {
                double amonut;
                amonut = Math.Round(amount, 2);
                // Before the flop, the amount comes from MaxStake. Tourney play reads it from the
                // view model and other play reads it from the table. The PL stake type uses
                // MaxStake / 2 * 2, and other stake types double it.
                if (IsPreflop)
                {
                    if (objTable.StakeType == "PL")
                    {
                        if (IsTourney)
                        {
                            amonut = Math.Round(objGameTablesViewModel.MaxStake / 2 * 2, 2);
                        }
                        else
                        {
                            amonut = Math.Round(objTable.MaxStake / 2 * 2, 2);
                        }
                    }
                    else
                    {
                        if (IsTourney)
                        {
                            amonut = Math.Round(objGameTablesViewModel.MaxStake * 2, 2);
                        }
                        else
                        {
                            amonut = Math.Round(objTable.MaxStake * 2, 2);
                        }
                    }
                }
                else
                {
                    // After the flop, the amount is half the main pot, so a pot of 37.5 gives
                    // 18.75.
                    amonut = Math.Round(Convert.ToDouble(MainPot * 0.5), 2);
                }
                if (bettingBar.MaximumValue >= amonut && bettingBar.MinimumValue <= amonut)
                {
                    btn1X.ButtonValue = amonut;
                    btn1X.IsEnable = true;
                }
                else if (bettingBar.MaximumValue < amonut)
                {
                    btn1X.ButtonValue = amonut;
                    btn1X.IsEnable = true;
                }
                else if (amonut < bettingBar.MinimumValue)
                {
                    btn1X.ButtonValue = amonut;
                    btn1X.IsEnable = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Calculate1By2 " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
