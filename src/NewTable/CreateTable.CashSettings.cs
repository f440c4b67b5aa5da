/*
 * Event handlers for a table-creation page's cash, SNG and MTT settings turn taps, slider moves
 * and text edits into values on the shared view model `vm`. Each option is drawn as two stacked
 * images; their opacities are swapped to show it as selected or unselected. The opacities are the
 * selection state itself: the toggle handlers and the run-it-multiple-times handler read them back
 * to decide what to do next. Radio-style choices pass a string key to BtnRadioActionTimeActive or
 * BtnRadioGameTypeActive, whose branches set both the images and the matching `vm` field. Rake and
 * cap panels open on one tap and close once a value is picked. SetMTTBuyIn splits a buy-in into
 * its fee parts for display.
 */
using System;
using Garmerel.UtilityClasses;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Garmerel.Views.CommanPages;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace Garmerel.Views.NewTable
{
    public partial class CreateTable : ContentPage
    {
        // Binding source for the action time choice -  15 Seconds
        void OnImageFifteenS(object sender, System.EventArgs args)
        {
            try
            {
                // The key must match a branch in BtnRadioActionTimeActive exactly, because string
                // comparison there is case-sensitive. An unmatched key leaves every image and `vm`
                // value unchanged.
                BtnRadioActionTimeActive("Img15s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageFifteenS " + ex.Message);
            }
        }

        // Binding source for the action time choice -  15 Seconds - SNG(6, 9 Max)
        void OnSImageFifteenS(object sender, System.EventArgs args)
        {
            try
            {
                // The "S" prefix routes to the SNG image set and vm.SngTimeToAct, so the
                // cash-table TimeToAct stays as it was.
                BtnRadioActionTimeActive("SImg15s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSImageFifteenS " + ex.Message);
            }
        }

        // Binding source for the action time choice -  20 Seconds
        void OnImageTwentyS(object sender, System.EventArgs args)
        {
            try
            {
                // Selects the cash-table 20-second row, which sets vm.TimeToAct to 20 and returns
                // the other two rows to their unselected look.
                BtnRadioActionTimeActive("Img20s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageTwentyS " + ex.Message);
            }
        }

        // Binding source for the action time choice -  30 Seconds
        void OnImageThirtyS(object sender, System.EventArgs args)
        {
            try
            {
                // Selects the cash-table 30-second row, which sets vm.TimeToAct to 30.
                BtnRadioActionTimeActive("Img30s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageThirtyS " + ex.Message);
            }
        }

        // Binding source for the game type choice - No Limit
        void OnImageNoLimit(object sender, System.EventArgs args)
        {
            try
            {
                // The plain keys "NoLimit", "PotLimit" and "BetLimit" reach the cash-table
                // branches, which write vm.GameType. The SNG and MTT limits have their own keys
                // and fields.
                BtnRadioGameTypeActive("NoLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageNoLimit " + ex.Message);
            }
        }

        // Binding source for the game type choice - Pot Limit
        void OnImagePotLimit(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("PotLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImagePotLimit " + ex.Message);
            }
        }

        // Binding source for the game type choice - Bet Limit
        void OnImageBetLimit(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("BetLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }
        }

        // Binding source for the game type choice - Texas
        void OnMImageTexas(object sender, System.EventArgs args)
        {
            try
            {
                // MTT game-type keys change vm.GameId as well as vm.MTTGameType. Switching between
                // Texas and Omaha therefore also replaces whatever GameId an earlier choice set.
                BtnRadioGameTypeActive("MTTTexas");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }        
        }

        // Binding source for the game type choice - Omaha
        void OnMImageOmaha(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("MTTOmaha");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }
        }

        // Binding source for the game type choice - No Limit
        void OnMImageNoLimit(object sender, System.EventArgs args)
        {
            try
            {
                // MTT limit keys only write vm.MTTTypeLimit and the MTT limit images. GameId is
                // not touched here.
                BtnRadioGameTypeActive("MTTNoLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }
        }
        
        // Binding source for the game type choice - Pot Limit
        void OnMImagePotLimit(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("MTTPotLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }
        }

        // Binding source for the game type choice - Bet Limit
        void OnMImageBetLimit(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("MTTBetLimit");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + ex.Message);
            }
        }

        /// <summary>
        /// Acts as the radio-button logic for three separate action-time groups: cash (Img…), MTT
        /// (MTT_Img…) and SNG (SImg…). Each branch updates only its own group's six images and its
        /// own `vm` field, so the groups never affect each other.
        /// </summary>
        public void BtnRadioActionTimeActive(string StrBtnName)
        {
            try
            {
                // In each pair, the image without the "2" suffix is the unselected look and the
                // "2" image is the selected look. For "Img15s", Img15s goes to 0 and Img15s2 to 1,
                // while the 20s and 30s pairs are reset to 1/0. Exactly one pair in the group ends
                // up showing as selected.
                if (StrBtnName == "Img15s")
                {
                    Img15s.Opacity = 0;
                    Img15s2.Opacity = 1;
                    Img20s.Opacity = 1;
                    Img20s2.Opacity = 0;
                    Img30s.Opacity = 1;
                    Img30s2.Opacity = 0;
                    // The value is the choice's number of seconds, so the three cash options store
                    // 15, 20 or 30.
                    vm.TimeToAct = 15;  
                }
                else if (StrBtnName == "Img20s")
                {
                    Img20s.Opacity = 0;
                    Img20s2.Opacity = 1;
                    Img15s.Opacity = 1;
                    Img15s2.Opacity = 0;
                    Img30s.Opacity = 1;
                    Img30s2.Opacity = 0;
                    vm.TimeToAct = 20;
                }
                else if (StrBtnName == "Img30s")
                {
                    Img30s.Opacity = 0;
                    Img30s2.Opacity = 1;
                    Img20s.Opacity = 1;
                    Img20s2.Opacity = 0;
                    Img15s.Opacity = 1;
                    Img15s2.Opacity = 0;
                    vm.TimeToAct = 30;
                }
                else if (StrBtnName == "MTTImg15s")
                {
                    // The key "MTTImg15s" differs from the control names, which use an underscore
                    // (MTT_Img15s). Callers must pass the key without the underscore.
                    MTT_Img15s.Opacity = 0;
                    MTT_Img15s2.Opacity = 1;
                    MTT_Img20s.Opacity = 1;
                    MTT_Img20s2.Opacity = 0;
                    MTT_Img30s.Opacity = 1;
                    MTT_Img30s2.Opacity = 0;
                    vm.MTTTimeToAct = 15;
                }
                else if (StrBtnName == "MTTImg20s")
                {
                    MTT_Img20s.Opacity = 0;
                    MTT_Img20s2.Opacity = 1;
                    MTT_Img15s.Opacity = 1;
                    MTT_Img15s2.Opacity = 0;
                    MTT_Img30s.Opacity = 1;
                    MTT_Img30s2.Opacity = 0;
                    vm.MTTTimeToAct = 20;
                }
                else if (StrBtnName == "MTTImg30s")
                {
                    MTT_Img30s.Opacity = 0;
                    MTT_Img30s2.Opacity = 1;
                    MTT_Img20s.Opacity = 1;
                    MTT_Img20s2.Opacity = 0;
                    MTT_Img15s.Opacity = 1;
                    MTT_Img15s2.Opacity = 0;
                    vm.MTTTimeToAct = 30;
                }

                else if (StrBtnName == "SImg15s")
                {
                    // The SNG group keeps the same 15/20/30 pattern but stores the result in
                    // vm.SngTimeToAct.
                    SImg15s.Opacity = 0;
                    SImg15s2.Opacity = 1;
                    SImg20s.Opacity = 1;
                    SImg20s2.Opacity = 0;
                    SImg30s.Opacity = 1;
                    SImg30s2.Opacity = 0;
                    vm.SngTimeToAct = 15;
                }
                else if (StrBtnName == "SImg20s")
                {
                    SImg20s.Opacity = 0;
                    SImg20s2.Opacity = 1;
                    SImg15s.Opacity = 1;
                    SImg15s2.Opacity = 0;
                    SImg30s.Opacity = 1;
                    SImg30s2.Opacity = 0;
                    vm.SngTimeToAct = 20;
                }
                else if (StrBtnName == "SImg30s")
                {
                    SImg30s.Opacity = 0;
                    SImg30s2.Opacity = 1;
                    SImg20s.Opacity = 1;
                    SImg20s2.Opacity = 0;
                    SImg15s.Opacity = 1;
                    SImg15s2.Opacity = 0;
                    vm.SngTimeToAct = 30;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an image control not yet created, is logged with this
                // method's name and then swallowed. Selection stays at whatever point the branch
                // had reached.
                ModCommon.TraceLog("Error NewTable-BtnRadioActionTimeActive " + ex.Message);
            }
        }

        /// <summary>
        /// Acts as the radio-button logic for several independent groups: cash limit, SNG limit,
        /// SNG game, MTT game and MTT limit. Each branch resets only the other options in its own
        /// group and writes one or two `vm` fields.
        /// </summary>
        public void BtnRadioGameTypeActive(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "NoLimit")
                {
                    ImgNoLimit1.Opacity = 0;
                    ImgNoLimit2.Opacity = 1;
                    ImgPotLimit1.Opacity = 1;
                    ImgPotLimit2.Opacity = 0;
                    ImgBetLimit1.Opacity = 1;
                    ImgBetLimit2.Opacity = 0;
                    // Limits are stored as the two-letter codes "NL", "PL" and "BL". The SNG and
                    // MTT limit branches use the same codes in their own fields.
                    vm.GameType = "NL";
                }
                else if (StrBtnName == "PotLimit")
                {
                    ImgPotLimit1.Opacity = 0;
                    ImgPotLimit2.Opacity = 1;
                    ImgNoLimit1.Opacity = 1;
                    ImgNoLimit2.Opacity = 0;
                    ImgBetLimit1.Opacity = 1;
                    ImgBetLimit2.Opacity = 0;
                    vm.GameType = "PL";
                }
                else if (StrBtnName == "BetLimit")
                {
                    ImgBetLimit1.Opacity = 0;
                    ImgBetLimit2.Opacity = 1;
                    ImgPotLimit1.Opacity = 1;
                    ImgPotLimit2.Opacity = 0;
                    ImgNoLimit1.Opacity = 1;
                    ImgNoLimit2.Opacity = 0;
                    vm.GameType = "BL";
                }

                // SNG Game Type & Limits

                else if (StrBtnName == "SngBetLimit")
                {
                    SImgBetLimit1.Opacity = 0;
                    SImgBetLimit2.Opacity = 1;
                    SImgPotLimit1.Opacity = 1;
                    SImgPotLimit2.Opacity = 0;
                    SImgNoLimit1.Opacity = 1;
                    SImgNoLimit2.Opacity = 0;
                    vm.SNGTypeLimit = "BL";
                }
                else if (StrBtnName == "SngPotLimit")
                {
                    SImgPotLimit1.Opacity = 0;
                    SImgPotLimit2.Opacity = 1;
                    SImgNoLimit1.Opacity = 1;
                    SImgNoLimit2.Opacity = 0;
                    SImgBetLimit1.Opacity = 1;
                    SImgBetLimit2.Opacity = 0;
                    vm.SNGTypeLimit = "PL";
                }
                else if (StrBtnName == "SngNoLimit")
                {
                    SImgNoLimit1.Opacity = 0;
                    SImgNoLimit2.Opacity = 1;
                    SImgPotLimit1.Opacity = 1;
                    SImgPotLimit2.Opacity = 0;
                    SImgBetLimit1.Opacity = 1;
                    SImgBetLimit2.Opacity = 0;
                    vm.SNGTypeLimit = "NL";
                }
                else if (StrBtnName == "SngTexas")
                {
                    // The SNG game group has only two options, so each branch sets two image pairs
                    // instead of three.
                    SImgTexas1.Opacity = 0;
                    SImgTexas2.Opacity = 1;
                    SImgOmaha1.Opacity = 1;
                    SImgOmaha2.Opacity = 0;

                    // vm.GameId is shared by the SNG game, the MTT game and the
                    // run-it-multiple-times toggle, so the last of these actions decides it. For
                    // example, choosing SngTexas (8) and then MTTOmaha (11) leaves GameId at 11.
                    vm.GameId = 8;
                    vm.SNGGameType = "TexasHoldem";
                }
                else if (StrBtnName == "SngOmaha")
                {
                    SImgTexas1.Opacity = 1;
                    SImgTexas2.Opacity = 0;
                    SImgOmaha1.Opacity = 0;
                    SImgOmaha2.Opacity = 1;
                    // Omaha in the SNG group maps to GameId 10, while Texas maps to 8.
                    vm.GameId = 10;
                    vm.SNGGameType = "Omaha";
                }

                // MTT Game Type
                else if (StrBtnName == "MTTOmaha")
                {
                    MImgTexas1.Opacity = 1;
                    MImgTexas2.Opacity = 0;
                    MImgOmaha1.Opacity = 0;
                    MImgOmaha2.Opacity = 1;
                    // The MTT game branches use their own ids: 11 for Omaha and 9 for Texas.
                    vm.GameId = 11;
                    vm.MTTGameType = "Omaha";
                }
                else if (StrBtnName == "MTTTexas")
                {
                    MImgTexas1.Opacity = 0;
                    MImgTexas2.Opacity = 1;
                    MImgOmaha1.Opacity = 1;
                    MImgOmaha2.Opacity = 0;
                    vm.GameId = 9;
                    vm.MTTGameType = "TexasHoldem";
                }

                // MTT Game Type and Limit
                else if (StrBtnName == "MTTBetLimit")
                {
                    // As in the other groups, the "1" image is the unselected look and the "2"
                    // image is the selected one.
                    MImgBetLimit1.Opacity = 0;
                    MImgBetLimit2.Opacity = 1;
                    MImgPotLimit1.Opacity = 1;
                    MImgPotLimit2.Opacity = 0;
                    MImgNoLimit1.Opacity = 1;
                    MImgNoLimit2.Opacity = 0;
                    vm.MTTTypeLimit = "BL";
                }
                else if (StrBtnName == "MTTPotLimit")
                {
                    MImgPotLimit1.Opacity = 0;
                    MImgPotLimit2.Opacity = 1;
                    MImgNoLimit1.Opacity = 1;
                    MImgNoLimit2.Opacity = 0;
                    MImgBetLimit1.Opacity = 1;
                    MImgBetLimit2.Opacity = 0;
                    vm.MTTTypeLimit = "PL";
                }
                else if (StrBtnName == "MTTNoLimit")
                {
                    MImgNoLimit1.Opacity = 0;
                    MImgNoLimit2.Opacity = 1;
                    MImgPotLimit1.Opacity = 1;
                    MImgPotLimit2.Opacity = 0;
                    MImgBetLimit1.Opacity = 1;
                    MImgBetLimit2.Opacity = 0;
                    vm.MTTTypeLimit = "NL";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BtnRadioGameTypeActive " + ex.Message);
            }
        }

        // Binding source for the Run It Multiple Time choice
        void OnChkRunItMultiTimes(object sender, System.EventArgs args)
        {
            try
            {
                // Acts as a checkbox whose state is read from ChkRunItMultiTimes1's opacity. If
                // neither image is exactly at opacity 1, neither branch runs and the tap does
                // nothing.
                if (ChkRunItMultiTimes1.Opacity == 1)
                {
                    ChkRunItMultiTimes1.Opacity = 0;
                    ChkRunItMultiTimes2.Opacity = 1;
                    // Turning the option on switches the game id according to whichever game
                    // button's "2" image is showing: Hold'em becomes 13 and Omaha becomes 14. If
                    // neither button is shown as selected, GameId stays as it was.
                    if (BtnHoldem2.Opacity == 1)
                    {
                        vm.GameId = 13;
                    }
                    else if (BtnOmaha2.Opacity == 1)
                    {
                        vm.GameId = 14;
                    }

                }
                else if (ChkRunItMultiTimes2.Opacity == 1)
                {
                    // Turning the option off restores the base ids: Hold'em goes back to 1 and
                    // Omaha to 2. Again, GameId is left alone when neither game is shown as
                    // selected.
                    ChkRunItMultiTimes2.Opacity = 0;
                    ChkRunItMultiTimes1.Opacity = 1;
                    if (BtnHoldem2.Opacity == 1)
                    {
                        vm.GameId = 1;
                    }
                    else if (BtnOmaha2.Opacity == 1)
                    {
                        vm.GameId = 2;
                    }
                }
            } catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnChkRunItMultiTimes " + ex.Message);
            }
        }

        // Binding source for the insurance choice
        void OnChkInsurance(object sender, System.EventArgs args)
        {
            try
            {
                // Works the same way as the other checkboxes: the opacity of the "1" image decides
                // the direction, and vm.Insurance follows the visible state.
                if (ChkInsurance1.Opacity == 1)
                {
                    ChkInsurance1.Opacity = 0;
                    ChkInsurance2.Opacity = 1;
                    vm.Insurance = true;

                }
                else if (ChkInsurance2.Opacity == 1)
                {
                    ChkInsurance2.Opacity = 0;
                    ChkInsurance1.Opacity = 1;
                    vm.Insurance = false;

                }
            } catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnChkInsurance " + ex.Message);
            }
        }        

        // Character Limit - Table Name
        private void TableName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Cuts the table name to its first 15 characters; for example, a 17-character
                // entry keeps characters 0 to 14. Setting Text raises TextChanged again, but the
                // new value is 15 long and does not pass the check, so the handler does not loop.
                if (e.NewTextValue != null && e.NewTextValue.Length > 15)
                {
                    TableName.Text = TableName.Text.Remove(15);
                }
            } catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-TableName_TextChanged " + ex.Message);
            }
        }

        // Binding source for the AuthorizedTobuyIn choice.
        void OnBtnAuthorizedToBuyIn(object sender, System.EventArgs args)
        {
            try
            {
                // Flips the buy-in authorization checkbox and mirrors the new state into
                // vm.AuthorizedTobuyIn.
                if (BtnAuthorizedToBuyIn1.Opacity == 1)
                {
                    BtnAuthorizedToBuyIn1.Opacity = 0;
                    BtnAuthorizedToBuyIn2.Opacity = 1;
                    vm.AuthorizedTobuyIn = true;

                }
                else if (BtnAuthorizedToBuyIn2.Opacity == 1)
                {
                    BtnAuthorizedToBuyIn2.Opacity = 0;
                    BtnAuthorizedToBuyIn1.Opacity = 1;
                    vm.AuthorizedTobuyIn = false;

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnAuthorizedToBuyIn " + ex.Message);
            }
        }


        // Binding source for the GpsRestriction choice.
        void OnBtnGPSRestriction(object sender, System.EventArgs args)
        {
            try
            {
                // Flips the GPS restriction checkbox, storing true when the "2" image becomes the
                // visible one.
                if (BtnGPSRestriction1.Opacity == 1)
                {
                    BtnGPSRestriction1.Opacity = 0;
                    BtnGPSRestriction2.Opacity = 1;
                    vm.GpsRestriction = true;

                }
                else if (BtnGPSRestriction2.Opacity == 1)
                {
                    BtnGPSRestriction2.Opacity = 0;
                    BtnGPSRestriction1.Opacity = 1;
                    vm.GpsRestriction = false;

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnGPSRestriction " + ex.Message);
            }
        }

        // Binding source for the Ip Restriction choice.
        void OnBtnIPRestriction(object sender, System.EventArgs args)
        {
            try
            {
                // Flips the IP restriction checkbox, storing true when the "2" image becomes the
                // visible one.
                if (BtnIPRestriction1.Opacity == 1)
                {
                    BtnIPRestriction1.Opacity = 0;
                    BtnIPRestriction2.Opacity = 1;
                    vm.IpRestriction = true;
                }
                else if (BtnIPRestriction2.Opacity == 1)
                {
                    BtnIPRestriction2.Opacity = 0;
                    BtnIPRestriction1.Opacity = 1;
                    vm.IpRestriction = false;
                }
            } catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnIPRestriction " + ex.Message);
            }          
        }

        // Rake slidebox visibility
        void OnShowRakeSlide(object sender, System.EventArgs args)
        {
            try
            {
                // Each tap on the rake field opens or closes the panel. Picking a percentage below
                // also closes it.
                if (RakeSlide.IsVisible)
                {
                    RakeSlide.IsVisible = false;
                }
                else
                {
                    RakeSlide.IsVisible = true;
                }
            } catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnShowRakeSlide " + ex.Message);
            }
        }


        // Rake slidebox - 5%
        void OnRakeSlide5Tap(object sender, System.EventArgs args)
        {
            // Rakepercent holds a whole percent, so 5 here means five percent. These handlers have
            // no try/catch, unlike the toggles above.
            vm.Rakepercent = 5;
            HideRakeSlide();
        }

        // Rake slidebox - 3%
        void OnRakeSlide3Tap(object sender, System.EventArgs args)
        {
            vm.Rakepercent = 3;
            HideRakeSlide();
        }

        // Rake slidebox - 2%
        void OnRakeSlide2Tap(object sender, System.EventArgs args)
        {
            vm.Rakepercent = 2;
            HideRakeSlide();
        }

        // Rake slidebox - 1%
        void OnRakeSlide1Tap(object sender, System.EventArgs args)
        {
            vm.Rakepercent = 1;
            HideRakeSlide();
        }

        // Hides the rake slide box.
        void HideRakeSlide()
        {
            // Only hides the panel; the value chosen by the caller is already in `vm`.
            RakeSlide.IsVisible = false;
        }

        // Shows the rake cap slide box.
        void OnShowCapSlide(object sender, System.EventArgs args)
        {
            // Behaves like the rake panel: each tap flips CapSlide's visibility.
            if (CapSlide.IsVisible)
            {
                CapSlide.IsVisible = false;
            }
            else
            {
                CapSlide.IsVisible = true;
            }
        }

        // Rake cap - 3 BB's
        void OnCapSlideTap3BBS(object sender, System.EventArgs args)
        {
            // Maxrake is counted in big blinds, so 3 means a cap of three big blinds.
            vm.Maxrake = 3;
            HideCapSlide();
        }

        // Rake cap - 2 BB's
        void OnCapSlideTap2BBS(object sender, System.EventArgs args)
        {
            vm.Maxrake = 2;
            HideCapSlide();
        }

        // Rake cap - 1 BB's
        void OnCapSlideTap1BBS(object sender, System.EventArgs args)
        {
            vm.Maxrake = 1;
            HideCapSlide();
        }

        // Rake cap - Half BB's
        void OnCapSlideTapHalfBBS(object sender, System.EventArgs args)
        {
            // The half-big-blind option stores 0.5, so whatever type Maxrake has must accept a
            // fractional value.
            vm.Maxrake = 0.5;
            HideCapSlide();
        }

        // Hides the rake cap slide box.
        void HideCapSlide()
        {
            CapSlide.IsVisible = false;
        }        

        // Hide the create table screen.
        void OnBtnClose(object sender, System.EventArgs args)
        {            
            // Removes the top modal page from the application's main page. The returned task is
            // not awaited, so the handler returns at once.
            Application.Current.MainPage.Navigation.PopModalAsync();
        }      
                
        // Back button shows the close application popup.
        protected override bool OnBackButtonPressed()
        {            
            // Returning true marks the hardware back press as handled, so the page stays open. The
            // close-application popup is pushed on the main thread instead.
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.PushAsync(new CloseApplicationPopup(), true));            
            return true;
        }

        /// <summary>
        /// async void, so any exception from the pop is not returned to a caller. It closes the
        /// modal page the same way OnBtnClose does, but waits for the pop to finish.
        /// </summary>
        private async void OnGameTableCreatedSuccessfully()
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }

        // Binding source for the MTT table type choice - 6 Max
        void OnMTTTableType6(object sender, System.EventArgs args)
        {
            try
            {
                // Passes the 6-max key to BtnTableTypeActive, which is not defined among these
                // handlers.
                BtnTableTypeActive("MTTTableType6");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTTableType6 " + ex.Message);
            }
        }

        // Binding source for the MTT table type choice - 9 Max
        void OnMTTTableType9(object sender, System.EventArgs args)
        {
            try
            {
                BtnTableTypeActive("MTTTableType9");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTTableType9 " + ex.Message);
            }
        }

        // Binding source for the Action time choice = 15 Seconds
        void OnMTTImageFifteenS(object sender, System.EventArgs args)
        {
            try
            {
                // The "MTTImg" keys select the MTT group in BtnRadioActionTimeActive and write
                // vm.MTTTimeToAct.
                BtnRadioActionTimeActive("MTTImg15s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTImageFifteenS " + ex.Message);
            }

        }

        // Binding source for the Action time choice = 20 Seconds
        void OnMTTImageTwentyS(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioActionTimeActive("MTTImg20s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTImageTwentyS " + ex.Message);
            }
        }

        // Binding source for the Action time choice = 30 Seconds
        void OnMTTImageThirtyS(object sender, System.EventArgs args)
        {
            try
            {
                BtnRadioActionTimeActive("MTTImg30s");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTImageThirtyS " + ex.Message);
            }
        }
        
        /// <summary>
        /// Treats the slider position as an index into vm.ArrMTTStartingChips and stores both the
        /// raw chip count and the form returned by ModCommon.ToKMB.
        /// </summary>
        private void AddonMTTRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // Convert.ToInt32 rounds the slider value to the nearest whole index; a value
                // halfway between two indexes rounds to the even one.
                Int32 UpperIndex = Convert.ToInt32(AddonMTTRangeSlider.UpperValue);
                // An index past the end of the array throws. The catch then logs it and leaves
                // both add-on fields unchanged.
                string AddOnValue = vm.ArrMTTStartingChips[UpperIndex].ToString();
                vm.MTTAddonChips = AddOnValue;
                vm.MTTAddonChipsConverted = ModCommon.ToKMB(Convert.ToDouble(AddOnValue));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-AddonMTTRangeSliderOnUpperValueChanged " + ex.Message);
            }
        }

        // MTT Buyin 
        public void SetMTTBuyIn(string BuyIn)
        {
            // MTT Display - Buyin(Fee+Minfee)Text
            Int32 convertedBuyIn = Convert.ToInt32(BuyIn);
            // Integer arithmetic takes 10 percent, rounded down. For BuyIn "1000", MinimumFee is
            // 100 and ActualTourneyFee is 900; for "15", MinimumFee is 150/100 = 1 and
            // ActualTourneyFee is 14.
            int MinimumFee = (convertedBuyIn * 10) / 100;
            Int32 ActualTourneyFee = convertedBuyIn - MinimumFee;
            // There is no try/catch here, so a non-numeric BuyIn throws FormatException back to
            // the caller before any `vm` field is written. A null BuyIn converts to 0 and every
            // field becomes "0".
            vm.MTTTotalBuyIn = (convertedBuyIn).ToString();
            vm.MTTTourneyFee = (ActualTourneyFee).ToString();
            vm.MTTTourneyFeeMinLimit = MinimumFee.ToString();
            // Builds the label as total(fee+minimum); "1000" gives "1000(900+100)". The next line
            // builds the same shape from ToKMB forms.
            vm.MTTBuyInChips = vm.MTTTotalBuyIn + "(" + vm.MTTTourneyFee + "+" + vm.MTTTourneyFeeMinLimit + ")";
            vm.MTTBuyInChipsCon = ModCommon.ToKMB(Convert.ToDouble(vm.MTTTotalBuyIn)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTTourneyFee)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTTourneyFeeMinLimit)) + ")";
            // TournamentBuyIn receives the full buy-in, not the share left after the fee.
            vm.TournamentBuyIn = vm.MTTTotalBuyIn;
        }

        /// <summary>
        /// Maps the slider position to an entry of vm.ArrMTTStartingChips, the same array the
        /// add-on slider reads, and stores the chosen starting chips.
        /// </summary>
        private void StartingChipsRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // The index is rounded by Convert.ToInt32. An out-of-range index throws, and the
                // catch below logs it and leaves MTTStartChips and MTTStartChipsCon unchanged.
                Int32 UpperIndex = Convert.ToInt32(StartingChipsRangeSlider.UpperValue);
                string StratingValue = vm.ArrMTTStartingChips[UpperIndex].ToString();
                vm.MTTStartChips = StratingValue;
                vm.MTTStartChipsCon = ModCommon.ToKMB(Convert.ToDouble(StratingValue));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-StartingChipsRangeSliderOnUpperValueChanged " + ex.Message);
            }
        }        
    }
}
