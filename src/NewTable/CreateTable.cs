/*
 * Handles the controls of a table-creation page for tournament (MTT), SNG and plain game tables,
 * and writes every user choice into the shared vm object. Slider handlers turn a slider position
 * into an index into an array held on vm. Paired images act as radio buttons, where opacity 1 on
 * the first image means unselected and on the second means selected. Text handlers parse cost
 * fields and split them into an amount plus a ten percent fee. Submit handlers use
 * vm.IsEnableButton as a busy flag around the awaited vm submit call, and nearly every handler
 * logs exceptions through ModCommon.TraceLog instead of letting them escape the UI event.
 */
using System;
using Garmerel.UtilityClasses;
using Xamarin.Forms;

namespace Garmerel.Views.NewTable
{
    public partial class CreateTable : global::Xamarin.Forms.ContentPage
    {
        void BlindUpRangeSliderOnUpperValueChanged(object sender, System.EventArgs eventArgs)
        {
            try
            {
                // Convert.ToInt32 on the slider's double value rounds to the nearest whole number,
                // with halves going to the even neighbour. The result is used as an index into
                // vm.ArrMTTBlindUp, so an index outside the array throws and is logged in the
                // catch below.
                int value = Convert.ToInt32(BlindUpRangeSlider.UpperValue);
                vm.MTTBlindUps = vm.ArrMTTBlindUp[value].ToString();
                // Late registration time is the product of blind-up and late-registration values;
                // for example blind ups "3" and late registration "4" give "12". The same formula
                // runs in LateRegRangeSliderOnUpperValueChanged, so the result stays current
                // whichever slider moves last, and text that is not a number throws and is logged.
                vm.MTTLateRegistrationTime = (Convert.ToInt32(vm.MTTBlindUps) * Convert.ToInt32(vm.MTTLateRegistration)).ToString();
    
            }
            catch (Exception ex)
            {
                // Logging here means a bad index or bad text leaves vm holding whatever was
                // assigned before the failing step, and the page keeps running.
                ModCommon.TraceLog("Error NewTable-BlindUpRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }

        private void OnMTTBlindStructure(object sender, EventArgs args)
        {
            try
            {
                // Both MTT tab handlers only pass a code to BtnTabMTTBlindStructure, which holds
                // all the switching logic.
                BtnTabMTTBlindStructure("S");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBlindStructure " + ex.Message.ToString());
            }
        }
        private void OnMTTBlindTurbo(object sender, EventArgs args)
        {
            try
            {
                BtnTabMTTBlindStructure("T");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBlindTurbo " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Switches the two-option blind structure selector for either MTT ("S"/"T") or SNG
        /// ("SB"/"ST"). Each option has an unselected image (…1) and a selected image (…2), and the
        /// chosen option's pair is flipped while the other pair is reset. Any other code changes
        /// nothing.
        /// </summary>
        public void BtnTabMTTBlindStructure(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "S")
                {
                    MTTBStructure1.Opacity = 0;
                    MTTBStructure2.Opacity = 1;

                    MTTBTurbo1.Opacity = 1;
                    MTTBTurbo2.Opacity = 0;
                    // The standard option stores "1" and the turbo option stores "5" in
                    // vm.MTTBlindStructure. OnBlindStructureClick later passes this value to
                    // BlindStructurePopup.
                    vm.MTTBlindStructure = "1";
                }
                else if (StrBtnName == "T")
                {
                    MTTBTurbo1.Opacity = 0;
                    MTTBTurbo2.Opacity = 1;
                    MTTBStructure1.Opacity = 1;
                    MTTBStructure2.Opacity = 0;
                    vm.MTTBlindStructure = "5";
                }
                // SNGKO

                else if (StrBtnName == "SB")
                {
                    // These SNG branches mirror the MTT ones but write to the SNGB images and
                    // vm.SNGBlindStructure, using the same "1" and "5" codes.
                    SNGBStructure1.Opacity = 0;
                    SNGBStructure2.Opacity = 1;

                    SNGBTurbo1.Opacity = 1;
                    SNGBTurbo2.Opacity = 0;
                    vm.SNGBlindStructure = "1";
                }
                else if (StrBtnName == "ST")
                {
                    SNGBTurbo1.Opacity = 0;
                    SNGBTurbo2.Opacity = 1;
                    SNGBStructure1.Opacity = 1;
                    SNGBStructure2.Opacity = 0;
                    vm.SNGBlindStructure = "5";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BtnTabMTTBlindStructure " + ex.Message.ToString());
            }
        }

        void MinMaxPlayerRangeSliderOnUpperValueChanged(object sender, System.EventArgs eventArgs)
        {
            try
            {
                // The slider position is rounded and used as an index into vm.ArrMTTMinMaxPlayers,
                // and the upper value is stored in vm.MTTBuyInUpper as a string.
                int value = Convert.ToInt32(MinMaxPlayerRangeSlider.UpperValue);
                vm.MTTBuyInUpper = vm.ArrMTTMinMaxPlayers[value].ToString();
              
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-MinMaxPlayerRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }
        void MinMaxPlayerRangeSliderOnLowerValueChanged(object sender, System.EventArgs eventArgs)
        {
            try
            {
                // Works like the upper handler but reads LowerValue and writes vm.MTTBuyInLower
                // from the same array.
                int value = Convert.ToInt32(MinMaxPlayerRangeSlider.LowerValue);
                vm.MTTBuyInLower = vm.ArrMTTMinMaxPlayers[value].ToString();
              
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-MinMaxPlayerRangeSliderOnLowerValueChanged " + ex.Message.ToString());
            }
        }

        void LateRegRangeSliderOnUpperValueChanged(object sender, System.EventArgs eventArgs)
        {
            try
            {
                int value = Convert.ToInt32(LateRegRangeSlider.UpperValue);
                // The chosen late-registration value is stored before the time is recomputed,
                // because the product on the next line reads vm.MTTLateRegistration.
                vm.MTTLateRegistration = vm.ArrMTTLateReg[value].ToString();
                vm.MTTLateRegistrationTime = (Convert.ToInt32(vm.MTTBlindUps) * Convert.ToInt32(vm.MTTLateRegistration)).ToString();
            

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-LateRegRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }


        private void OnBtnMTTKOBounty(object sender, EventArgs args)
        {
            try
            {
                // Works as a toggle by testing the unselected image's opacity for exactly 1. If
                // neither image is exactly 1, neither branch runs and vm is left unchanged.
                if (RB_KOBounty1.Opacity == 1)
                {
                    RB_KOBounty1.Opacity = 0;
                    RB_KOBounty2.Opacity = 1;
                    vm.MTTKOBounty = true;
                    // Turning the bounty on sets both the flag and the bounty type "KO"; turning
                    // it off at 155 clears the type to an empty string.
                    vm.MTTBountyType = "KO";

                }
                else if (RB_KOBounty2.Opacity == 1)
                {
                    RB_KOBounty2.Opacity = 0;
                    RB_KOBounty1.Opacity = 1;
                    vm.MTTKOBounty = false;
                    vm.MTTBountyType = "";
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnKOBounty " + ex.Message.ToString());
            }
        }
        private void OnBtnMTTAuthorisedReg(object sender, EventArgs args)
        {
            try
            {
                // Uses the same opacity toggle as the KO bounty, flipping vm.MTTAuthorisedToReg
                // between true and false.
                if (RB_AuthorizedReg1.Opacity == 1)
                {
                    RB_AuthorizedReg1.Opacity = 0;
                    RB_AuthorizedReg2.Opacity = 1;

                    vm.MTTAuthorisedToReg = true;
                   
                }
                else if (RB_AuthorizedReg2.Opacity == 1)
                {
                    RB_AuthorizedReg2.Opacity = 0;
                    RB_AuthorizedReg1.Opacity = 1;
                    vm.MTTAuthorisedToReg = false;
                  
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnGPSRestriction " + ex.Message.ToString());
            }
        }
        private void OnBtnMTTBreakTime(object sender, EventArgs args)
        {
            try
            {
                // Turning breaks on also fills default values, with a break after every "55"
                // lasting "5". Turning breaks off clears both to empty strings, so the values
                // always follow the flag.
                if (RB_Break1.Opacity == 1)
                {
                    RB_Break1.Opacity = 0;
                    RB_Break2.Opacity = 1;
                    vm.MTTBreakTime = true;
                    vm.MTTBreakAfterEvery = "55";
                    vm.MTTBreakForMinute = "5";

                }
                else if (RB_Break2.Opacity == 1)
                {
                    RB_Break2.Opacity = 0;
                    RB_Break1.Opacity = 1;
                    vm.MTTBreakTime = false;
                    vm.MTTBreakAfterEvery = "";
                    vm.MTTBreakForMinute = "";

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnIPRestriction " + ex.Message.ToString());
            }
        }

        private void OnMTTBounty1(object sender, EventArgs args)
        {
            try
            {
                // The four bounty handlers only pass the option number "1" to "4" to BtnMTTBounty.
                BtnMTTBounty("1");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBounty1 " + ex.Message.ToString());
            }
        }
        private void OnMTTBounty2(object sender, EventArgs args)
        {
            try
            {
                BtnMTTBounty("2");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBounty2 " + ex.Message.ToString());
            }
        }
        private void OnMTTBounty3(object sender, EventArgs args)
        {
            try
            {
                BtnMTTBounty("3");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBounty3 " + ex.Message.ToString());
            }
        }
        private void OnMTTBounty4(object sender, EventArgs args)
        {
            try
            {
                BtnMTTBounty("4");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBounty4 " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Acts as a four-way radio group: the chosen option's image pair is flipped to selected
        /// and the other three pairs are reset. For example, "3" sets ImgBounty31 to 0 and
        /// ImgBounty32 to 1, resets pairs 1, 2 and 4, and copies lblBounty3.Text. An unknown code
        /// changes nothing.
        /// </summary>
        public void BtnMTTBounty(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "1")
                {
                    ImgBounty11.Opacity = 0;
                    ImgBounty12.Opacity = 1;
                    ImgBounty21.Opacity = 1;
                    ImgBounty22.Opacity = 0;
                    ImgBounty31.Opacity = 1;
                    ImgBounty32.Opacity = 0;
                    ImgBounty41.Opacity = 1;
                    ImgBounty42.Opacity = 0;
                    // vm.MTTBounty takes the label's displayed text, so the stored bounty is
                    // whatever that label currently shows.
                    vm.MTTBounty = lblBounty1.Text;
                }
                else if (StrBtnName == "2")
                {
                    ImgBounty21.Opacity = 0;
                    ImgBounty22.Opacity = 1;
                    ImgBounty11.Opacity = 1;
                    ImgBounty12.Opacity = 0;
                    ImgBounty31.Opacity = 1;
                    ImgBounty32.Opacity = 0;
                    ImgBounty41.Opacity = 1;
                    ImgBounty42.Opacity = 0;
                    vm.MTTBounty = lblBounty2.Text;
                }
                else if (StrBtnName == "3")
                {
                    ImgBounty31.Opacity = 0;
                    ImgBounty32.Opacity = 1;
                    ImgBounty21.Opacity = 1;
                    ImgBounty22.Opacity = 0;
                    ImgBounty11.Opacity = 1;
                    ImgBounty12.Opacity = 0;
                    ImgBounty41.Opacity = 1;
                    ImgBounty42.Opacity = 0;
                    vm.MTTBounty = lblBounty3.Text;
                }
                else if (StrBtnName == "4")
                {
                    ImgBounty41.Opacity = 0;
                    ImgBounty42.Opacity = 1;
                    ImgBounty31.Opacity = 1;
                    ImgBounty32.Opacity = 0;
                    ImgBounty21.Opacity = 1;
                    ImgBounty22.Opacity = 0;
                    ImgBounty11.Opacity = 1;
                    ImgBounty12.Opacity = 0;
                    vm.MTTBounty = lblBounty4.Text;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BtnMTTBounty " + ex.Message.ToString());
            }
        }


        private void OnShowRebuySlide(object sender, EventArgs args)
        {
            try
            {
                // Flips the visibility of the rebuy choice panel. OnRebuySlideClicked hides the
                // panel again once a choice is made.
                if (RebuySlide.IsVisible)
                {
                    RebuySlide.IsVisible = false;
                }
                else
                {
                    RebuySlide.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnShowRebuySlide " + ex.Message.ToString());
            }
        }

        private void OnShowAddOnSlide(object sender, EventArgs args)
        {
            try
            {
                // Flips the visibility of the add-on choice panel, which OnAddOnSlideClicked hides
                // after a choice.
                if (AddOnSlide.IsVisible)
                {
                    AddOnSlide.IsVisible = false;
                }
                else
                {
                    AddOnSlide.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-AddOnSlide " + ex.Message.ToString());
            }
        }

        //SNG
        private void OnSNGShowRebuySlide(object sender, EventArgs args)
        {
            try
            {
                // Flips the SNG rebuy panel in the same way; OnSNGRebuySlideClicked hides it after
                // a selection.
                if (SNGRebuySlide.IsVisible)
                {
                    SNGRebuySlide.IsVisible = false;
                }
                else
                {
                    SNGRebuySlide.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnShowRebuySlide " + ex.Message.ToString());
            }
        }

        private void OnSNGShowAddOnSlide(object sender, EventArgs args)
        {
            try
            {
                // Flips the SNG add-on panel; OnSNGAddOnSlideClicked hides it after a selection.
                if (SNGAddOnSlide.IsVisible)
                {
                    SNGAddOnSlide.IsVisible = false;
                }
                else
                {
                    SNGAddOnSlide.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-AddOnSlide " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Public callback that receives the chosen rebuy label and value. It stores both on vm and
        /// closes the SNG rebuy panel. Unlike the handlers above, it has no try/catch.
        /// </summary>
        public void OnSNGRebuySlideClicked(string RebuyData, string Value)
        {
            vm.SNGRebuyValue = Value;
            vm.SNGRebuy = RebuyData;
            SNGRebuySlide.IsVisible = false;
        }
        public void OnSNGAddOnSlideClicked(string AddOnData)
        {
            // The choice "0" is stored as the display text "No" with the stored value "0". Any
            // other choice is written to both SAddon and SNGAddOn unchanged.
            if (AddOnData == "0")
            {
                vm.SAddon = "No";
                vm.SNGAddOn = "0";
            }
            else
            {
                vm.SNGAddOn = vm.SAddon = AddOnData;
            }
            SNGAddOnSlide.IsVisible = false;
         
        }

        /// <summary>
        /// Does the same as the SNG version, but for the MTT rebuy fields and RebuySlide.
        /// </summary>
        public void OnRebuySlideClicked(string RebuyData, string Value)
        {
            vm.MTTRebuy = RebuyData;
            vm.MTTRebuyValue = Value;
            RebuySlide.IsVisible = false;
        }

        public void OnAddOnSlideClicked(string AddOnData)
        {
            // Uses the same mapping as the SNG add-on, with "0" becoming the display text "No" in
            // vm.MAddon while vm.MTTAddOn keeps "0".
            if (AddOnData == "0")
            {
                vm.MAddon = "No";
                vm.MTTAddOn = "0";
            }
            else
            {
                vm.MTTAddOn = vm.MAddon = AddOnData;
            }
            AddOnSlide.IsVisible = false;
        }

        private async void OnAdvancedSettingsClick(object sender, EventArgs args)
        {
            try
            {
                // The popup receives the same vm, so settings changed in it go straight into the
                // object this page reads and submits. The second argument asks Rg.Plugins.Popup to
                // animate the push.
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new SetMTTCustomeSettings(vm), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnAdvancedSettingsClick " + ex.Message.ToString());
            }
        }
        private async void OnExplanationClick(object sender, EventArgs args)
        {
            try
            {
                // Opens the explanation popup without passing any page state.
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new MTTExplanationPopup(), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-AddOnSlide " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Always stores the custom buy-in, even when it is empty. Only a non-empty value goes on
        /// to SetMTTBuyIn, so clearing the custom value leaves the earlier buy-in figures in place.
        /// </summary>
        private void SetCustomeBuyIn(string MTTBuyIn)
        {
            vm.MTTCustomeBuyIn = MTTBuyIn;
            if (!string.IsNullOrEmpty(MTTBuyIn))
            {
                SetMTTBuyIn(MTTBuyIn);
            }
        }
        /// <summary>
        /// A non-empty guaranteed prize pool makes its row visible and adds 15 units of bottom
        /// margin under lblAdvancedSettings. An empty value hides the row and removes that margin.
        /// </summary>
        private void SetCustomeGTDProzePool(string MTTGTDPool)
        {
            vm.MTTCustomeGTDPrizePool = MTTGTDPool;
            if (!string.IsNullOrEmpty(MTTGTDPool))
            {
                vm.MTTIsVisibleGTDPrizePool = true;
                lblAdvancedSettings.Margin = new Thickness(15, 0, 0, 15);
            }
            else
            {
                vm.MTTIsVisibleGTDPrizePool = false;
                lblAdvancedSettings.Margin = new Thickness(15, 0, 0, 0);
            }
        }

        private void OnBtnStartDateBGClick(object sender, EventArgs args)
        {
            try
            {
                // Tapping the background gives focus to the MTTStartDate picker, so the picker
                // opens from a larger touch area.
                MTTStartDate.Focus();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnKOBounty " + ex.Message.ToString());
            }
        }

        private void StartDate_Selected(Object sender, DateChangedEventArgs e)
        {
        }
        /// <summary>
        /// OnSubmitCreateMTT detaches this handler from MTTStartTime.PropertyChanged before it
        /// submits.
        /// </summary>
        void MTTStartTime_PropertyChanged(object sender, EventArgs eventArgs)
        {

        }

        private async void OnBlindStructureClick(object sender, EventArgs args)
        {
            try
            {
                // Opens the blind structure popup with the currently chosen structure code ("1" or
                // "5") taken from vm.MTTBlindStructure.
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new BlindStructurePopup("", vm.MTTBlindStructure), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-AddOnSlide " + ex.Message.ToString());
            }
        }
        private async void OnSubmitCreateMTT(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Detaches the start-time handler on every tap, even when the busy flag blocks the
                // submit.
                MTTStartTime.PropertyChanged -= MTTStartTime_PropertyChanged;
                // IsEnableButton works as a busy flag. It is cleared before the await and set
                // again only after vm.OnSubmitClubMTT completes, so taps made while the submit is
                // running are ignored.
                if (vm.IsEnableButton)
                {
                    vm.IsEnableButton = false;
                    await vm.OnSubmitClubMTT();
                    vm.IsEnableButton = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSubmitCreateMTT " + ex.Message.ToString());
            }
        }


        //Tournament tab
        private void MTTBuyIn_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string Mtt = MTTBuyIn.Text;
                // An empty field clears both chip fields and turns free-roll off. The fee fields
                // are left as they were.
                if (Mtt == "")
                {
                    vm.MTTIsFreeRoll = false;
                    vm.MTTBuyInChips = vm.MTTBuyInChipsCon = "";
                }
                else
                {
                    double MTTBuyIn = Convert.ToDouble(Mtt);
                    // A buy-in of exactly zero marks the tournament as a free-roll and sets the
                    // buy-in, total and both fee fields to "0" without calling SetMTTBuyIn.
                    if (MTTBuyIn == 0)
                    {
                        vm.MTTIsFreeRoll = true;
                        vm.MTTBuyInChips = MTTBuyIn.ToString();
                        vm.TournamentBuyIn = vm.MTTTotalBuyIn = "0";
                        vm.MTTTourneyFee = "0";
                        vm.MTTTourneyFeeMinLimit = "0";
                    }
                    else
                    {
                        vm.MTTIsFreeRoll = false;
                        // The value goes to SetMTTBuyIn after being parsed and formatted back to a
                        // string, so input such as "050" arrives as "50".
                        SetMTTBuyIn(MTTBuyIn.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-MTTBuyIn_TextChanged " + ex.Message.ToString());
            }
        }
        private void MTTRebuyCost_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string MttRebuyCost = MTTRebuyCost.Text;
                // An empty field clears the formatted rebuy text and vm.TournamentRebuyCost.
                if (MttRebuyCost == "")
                {
                    vm.RebuyFeeCon = vm.TournamentRebuyCost = "";
                }
                else
                {
                    // Only whole numbers inside the Int32 range parse here. Other text, such as
                    // "12.5", throws, and the empty catch ends the handler without logging.
                    int Rebuy = Convert.ToInt32(MttRebuyCost);
                    // A zero cost sets the fee text, amount and fee part to "0" and skips the ten
                    // percent split.
                    if (Rebuy == 0)
                    {
                        vm.RebuyFee = Rebuy.ToString();
                        vm.MTTRebuyAmount = "0";
                        vm.MTTRebuyFeeMinLimit = "0";
                    }
                    else
                    {
                        SetMTTREbuyFee(Rebuy.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Splits a rebuy cost into a ten percent fee and the remaining amount. With 250, for
        /// example, MinusValue is 2500 / 100 = 25, RebuyFirst is 225, and RebuyFee becomes
        /// "250(225+25)".
        /// </summary>
        private void SetMTTREbuyFee(string Rebuy)
        {
            try
            {
                int RebuyCost = Convert.ToInt32(Rebuy);
                // Integer division drops the fraction, so the fee is rounded down. A cost of 15
                // gives a fee of 1 and an amount of 14, and any cost below 10 gives a fee of 0.
                int MinusValue = (RebuyCost * 10) / 100;
                int RebuyFirst = RebuyCost - MinusValue;
                vm.MTTTotalRebuy = RebuyCost.ToString();
                vm.MTTRebuyAmount = RebuyFirst.ToString();
                vm.MTTRebuyFeeMinLimit = MinusValue.ToString();
                // The plain text has the form total(amount+fee), built from the strings just
                // stored on vm. This is why it has to come after the three assignments above.
                vm.RebuyFee = vm.MTTTotalRebuy + "(" + vm.MTTRebuyAmount + "+" + vm.MTTRebuyFeeMinLimit + ")";
                // This is the same breakdown as the line above, but each part passes through
                // ModCommon.ToKMB for display.
                vm.RebuyFeeCon = ModCommon.ToKMB(Convert.ToDouble(vm.MTTTotalRebuy)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTRebuyAmount)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTRebuyFeeMinLimit)) + ")";

            }
            catch (Exception )
            {
            }
        }
        private void MTTAddonCost_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string MttAddonCost = MTTAddonCost.Text;
                if (MttAddonCost == "")
                {
                    vm.AddOnFeeCon = vm.TournamentAddonCost = "";
                }
                else
                {
                    // Works like the rebuy cost: only whole numbers parse, and zero sets every
                    // add-on fee field to "0". In this handler a parse failure is logged.
                    int Addon = Convert.ToInt32(MttAddonCost);
                    if (Addon == 0)
                    {
                        vm.AddOnFee = Addon.ToString();
                        vm.MTTAddonAmount = "0";
                        vm.MTTAddonFeeMinLimit = "0";
                    }
                    else
                    {
                        SetMTTAddonFee(Addon.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-MTTAddonCost_TextChanged " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Uses the same ten percent split as SetMTTREbuyFee. An add-on of 1000 gives a fee of 100
        /// and an amount of 900, shown as "1000(900+100)".
        /// </summary>
        private void SetMTTAddonFee(string Addon)
        {
            try
            {
                int AddOnCost = Convert.ToInt32(Addon);
                int MinusValue = (AddOnCost * 10) / 100;
                int AddOnFirst = AddOnCost - MinusValue;
                vm.MTTTotalAddon = AddOnCost.ToString();
                vm.MTTAddonAmount = AddOnFirst.ToString();
                vm.MTTAddonFeeMinLimit = MinusValue.ToString();
                vm.AddOnFee = vm.MTTTotalAddon + "(" + vm.MTTAddonAmount + "+" + vm.MTTAddonFeeMinLimit + ")";
                vm.AddOnFeeCon = ModCommon.ToKMB(Convert.ToDouble(vm.MTTTotalAddon)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTAddonAmount)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.MTTAddonFeeMinLimit)) + ")";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetMTTAddonFee " + ex.Message.ToString());
            }
        }

        //SNG
        private void SPrize_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the SNG prize text straight into vm with no parsing.
            vm.SNGPrizePool = SPrize.Text;
        }
        private void SNGBuyIn_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string Mtt = SBuyIn.Text;
                // An empty SNG buy-in clears the formatted text and vm.SNGBuyIn. Unlike the MTT
                // handler, it has no free-roll flag to reset.
                if (Mtt == "")
                {
                    vm.SNGBuyInChipsConverter = vm.SNGBuyIn = "";
                }
                else
                {
                    double MTTBuyIn = Convert.ToDouble(Mtt);
                    // A zero SNG buy-in sets the buy-in, total and fee fields to "0" and skips
                    // SetSNGBuyIn.
                    if (MTTBuyIn == 0)
                    {
                        vm.SNGBuyInChips = MTTBuyIn.ToString();
                        vm.SNGBuyIn = vm.SNGTotalBuyIn = "0";
                        vm.SNGTourneyFee = "0";
                        vm.SNGTourneyFeeMinLimit = "0";
                    }
                    else
                    {
                        // As in the MTT case, the parsed value is formatted back to a string
                        // before being handed on.
                        SetSNGBuyIn(MTTBuyIn.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SNGBuyIn_TextChanged " + ex.Message.ToString());
            }
        }
        private void SNGRebuyCost_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string MttRebuyCost = SRebuyCost.Text;
                if (MttRebuyCost == "")
                {
                    vm.SRebuyFeeCon = vm.SNGRebuyCost = "";
                }
                else
                {
                    // Only whole numbers parse here. A failure ends the handler in the empty
                    // catch, and zero sets the SNG rebuy fee fields to "0".
                    int Rebuy = Convert.ToInt32(MttRebuyCost);
                    if (Rebuy == 0)
                    {
                        vm.SRebuyFee = Rebuy.ToString();
                        vm.SRebuyAmount = "0";
                        vm.SRebuyFeeMinLimit = "0";
                    }
                    else
                    {
                        SetSNGREbuyFee(Rebuy.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Uses the same ten percent split for SNG rebuys. A cost of 99 gives a fee of 9 (990 / 100
        /// rounded down) and an amount of 90, shown as "99(90+9)".
        /// </summary>
        private void SetSNGREbuyFee(string Rebuy)
        {
            try
            {
                int RebuyCost = Convert.ToInt32(Rebuy);
                int MinusValue = (RebuyCost * 10) / 100;
                int RebuyFirst = RebuyCost - MinusValue;
                vm.STotalRebuy = RebuyCost.ToString();
                vm.SRebuyAmount = RebuyFirst.ToString();
                vm.SRebuyFeeMinLimit = MinusValue.ToString();
                vm.SRebuyFee = vm.STotalRebuy + "(" + vm.SRebuyAmount + "+" + vm.SRebuyFeeMinLimit + ")";
                vm.SRebuyFeeCon = ModCommon.ToKMB(Convert.ToDouble(vm.STotalRebuy)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.SRebuyAmount)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.SRebuyFeeMinLimit)) + ")";

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetSNGREbuyFee " + ex.Message.ToString());
            }
        }
        private void SNGAddonCost_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string MttAddonCost = SAddonCost.Text;
                if (MttAddonCost == "")
                {
                    vm.SAddOnFeeCon = vm.SNGAddonCost = "";
                }
                else
                {
                    // Parses the SNG add-on as a whole number. Zero sets its fee fields to "0",
                    // and any other value is split by SetSNGAddonFee.
                    int Addon = Convert.ToInt32(MttAddonCost);
                    if (Addon == 0)
                    {
                        vm.SAddOnFee = Addon.ToString();
                        vm.SNGAddonAmount = "0";
                        vm.SNGAddonFeeMinLimit = "0";
                    }
                    else
                    {
                        SetSNGAddonFee(Addon.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-MTTAddonCost_TextChanged " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Uses the same ten percent split for SNG add-ons. A value of 5 gives a fee of 0 and an
        /// amount of 5, shown as "5(5+0)".
        /// </summary>
        private void SetSNGAddonFee(string Addon)
        {
            try
            {
                int AddOnCost = Convert.ToInt32(Addon);
                int MinusValue = (AddOnCost * 10) / 100;
                int AddOnFirst = AddOnCost - MinusValue;
                vm.SNGTotalAddon = AddOnCost.ToString();
                vm.SNGAddonAmount = AddOnFirst.ToString();
                vm.SNGAddonFeeMinLimit = MinusValue.ToString();
                vm.SAddOnFee = vm.SNGTotalAddon + "(" + vm.SNGAddonAmount + "+" + vm.SNGAddonFeeMinLimit + ")";
                vm.SAddOnFeeCon = ModCommon.ToKMB(Convert.ToDouble(vm.SNGTotalAddon)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.SNGAddonAmount)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.SNGAddonFeeMinLimit)) + ")";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetSNGAddonFee " + ex.Message.ToString());
            }
        }

        private void SNGRebuyEnd_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the control's text into two vm fields at once, so both always hold the same
            // value. The three handlers below follow the same pattern.
            vm.SRebuyPeriod = vm.SNGRebuyPeriod = LblRebuyEnd.Text;
        }
        private void SNGThreshold_TextChanged(object sender, TextChangedEventArgs e)
        {
            vm.SRebuyThreshold = vm.SNGRebuyThreshold = SNgThreshold.Text;
        }
        private void LblRebuyEnd_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies MTTThreshold.Text into both MRebuyThreshold and RebuyThreshold.
            vm.MRebuyThreshold = vm.RebuyThreshold = MTTThreshold.Text;
        }
        private void MTTRebuyEnd_TextChanged(object sender, TextChangedEventArgs e)
        {
            vm.MRebuyPeriod = vm.RebuyPeriod = MTTRebuy.Text;
        }
        private async void SubmitCreateTable(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Uses the same busy flag as the MTT submit, here around vm.OnSubmitGameTables, so
                // a second tap while a submit is running does nothing.
                if (vm.IsEnableButton)
                {
                    vm.IsEnableButton = false;
                    await vm.OnSubmitGameTables();
                    vm.IsEnableButton = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSubmitCreateMTT " + ex.Message.ToString());
            }
        }
        private async void OnSubmitCreateSNG(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Guards the SNG submit with the same IsEnableButton flag, so only one of the
                // three submit actions can run at a time.
                if (vm.IsEnableButton)
                {
                    vm.IsEnableButton = false;
                    await vm.OnSubmitSNG();
                    vm.IsEnableButton = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnSubmitCreateMTT " + ex.Message.ToString());
            }
        }
    }
}
