/*
 * Wires the sit-and-go settings section of the table-creation page to its view model `vm`. Tab and
 * image taps pass a short mode key to shared helpers (`BtnTabMTTBlindStructure`,
 * `BtnRadioGameTypeActive`, `BtnRadioActionTimeActive`, `BtnTableTypeActive`). Range sliders turn
 * their position into an index into a value array on `vm`. Checkbox callbacks write flags and
 * dependent defaults into `vm`. Most handlers catch every exception and only log it through
 * `ModCommon.TraceLog`, so a failed step leaves later assignments undone without stopping the
 * page. `SetSNGBuyIn` derives the buy-in, fee and display strings, and `OnDisappearing` removes
 * two message subscriptions and clears the page content.
 */
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.NewTable;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.CocossharpGameTable.SubViews;

namespace Garmerel.Views.NewTable
{
    public partial class CreateTable : ContentPage
    {
        /// <summary>
        /// Selects the turbo blind layout by passing the key "ST" to the same helper the
        /// blind-structure tab uses with "SB".
        /// </summary>
        private void OnSNGBlindTurbo(object sender, EventArgs args)
        {
            try
            {
                BtnTabMTTBlindStructure("ST");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBlindTurbo " + e.Message.ToString());
            }
        }

        private void OnSNGBlindStructure(object sender, EventArgs args)
        {
            try
            {
                BtnTabMTTBlindStructure("SB");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnMTTBlindStructure " + e.Message.ToString());
            }
        }

        private void SNGRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // `UpperValue` is a double, and `Convert.ToInt32` rounds it to the nearest integer
                // with ties to even, so 2.5 gives index 2 and 3.5 gives index 4; an index past the
                // array end throws and is only logged.
                var AddonChipsIndex = Convert.ToInt32(AddonSNGRangeSlider.UpperValue);

                // The add-on slider indexes the same `ArrMTTStartingChips` array as the
                // starting-chips slider, so both choose from one list of chip amounts.
                var AddonChips = vm.ArrMTTStartingChips[AddonChipsIndex].ToString();
                vm.SNGAddonChips = AddonChips;
                // The raw amount and its compact `ToKMB` form are stored separately, one for the
                // value and one for display.
                vm.SNGAddonChipsConverted = ModCommon.ToKMB(Convert.ToDouble(AddonChips));
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-AddonMTTRangeSliderOnUpperValueChanged " + e.Message.ToString());
            }
        }

        /// <summary>
        /// `arg1` is a key naming the checkbox and `arg2` its new checked state; a key that matches
        /// no branch changes nothing.
        /// </summary>
        private void CSTCheckBox_OnCheckedChanged(string arg1, bool arg2)
        {
            try
            {
                if (arg1 == "AutorizedBuyin")
                {
                    vm.SngAuthorizedTobuyIn = arg2;
                }
                else if (arg1 == "GPSRestriction")
                {
                    vm.SngGpsRestriction = arg2;
                }
                else if (arg1 == "IPRestriction")
                {
                    vm.SngIpRestriction = arg2;
                }
                else if (arg1 == "KOBounty")
                {
                    vm.SNGKOBounty = arg2;
                    // Turning the bounty on shows row 1 of `GRD_SNGSettings` at 60 units high;
                    // turning it off collapses that row to 0 and clears the bounty type to an
                    // empty string.
                    if (vm.SNGKOBounty == true)
                    {
                        vm.SNGBountyType = "KO";
                        GRD_SNGSettings.RowDefinitions[1].Height = new GridLength(60);
                    }
                    else
                    {
                        vm.SNGBountyType = "";
                        GRD_SNGSettings.RowDefinitions[1].Height = new GridLength(0);
                    }
                }
                else if (arg1 == "BreakTime")
                {
                    vm.SNGBreakTime = arg2;
                    // Enabling breaks fills in the defaults 55 and 5; disabling sets both back to
                    // empty strings.
                    if (vm.SNGBreakTime == true)
                    {
                        vm.SNGBreakAfterEvery = "55";
                        vm.SNGBreakForMinute = "5";
                    }
                    else
                    {
                        vm.SNGBreakAfterEvery = "";
                        vm.SNGBreakForMinute = "";
                    }
                }
                else if (arg1 == "1/4")
                {
                    // The four bounty boxes act as one choice: checking any box records its
                    // fraction in `SNGBounty` and unchecks the other three. Unchecking a box only
                    // clears its own flag, and `SNGBounty` keeps its last value.
                    vm.Bounty0 = arg2;
                    if (vm.Bounty0 == true)
                    {
                        vm.SNGBounty = "1/4";
                        chkBounty1.IsChecked = false;
                        chkBounty2.IsChecked = false;
                        chkBounty3.IsChecked = false;
                    }
                }
                else if (arg1 == "1/3")
                {
                    vm.Bounty1 = arg2;
                    if (vm.Bounty1 == true)
                    {
                        vm.SNGBounty = "1/3";
                        chkBounty0.IsChecked = false;
                        chkBounty2.IsChecked = false;
                        chkBounty3.IsChecked = false;
                    }
                }
                else if (arg1 == "1/2")
                {
                    vm.Bounty2 = arg2;
                    if (vm.Bounty2 == true)
                    {
                        vm.SNGBounty = "1/2";
                        chkBounty1.IsChecked = false;
                        chkBounty0.IsChecked = false;
                        chkBounty3.IsChecked = false;
                    }
                }
                else if (arg1 == "2/3")
                {
                    vm.Bounty3 = arg2;
                    if (vm.Bounty3 == true)
                    {
                        vm.SNGBounty = "2/3";
                        chkBounty1.IsChecked = false;
                        chkBounty0.IsChecked = false;
                        chkBounty2.IsChecked = false;
                    }
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error ShowOtherProfileData CSTCheckBox_OnCheckedChanged " + e.Message.ToString() + e.StackTrace);
            }
        }

        private void OnSImageBetLimit(object sender, EventArgs args)
        {
            try
            {
                // The game-type helper receives a "Sng"-prefixed key, and each of the image
                // handlers below differs only in that key.
                BtnRadioGameTypeActive("SngBetLimit");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + e.Message.ToString());
            }
        }

        private void OnSImageTexas(object sender, EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("SngTexas");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + e.Message.ToString());
            }
        }

        private void OnSImageOmaha(object sender, EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("SngOmaha");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnImageBetLimit " + e.Message.ToString());
            }
        }

        private void OnSImagePotLimit(object sender, EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("SngPotLimit");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnImagePotLimit " + e.Message.ToString());
            }
        }

        private void OnSImageNoLimit(object sender, EventArgs args)
        {
            try
            {
                BtnRadioGameTypeActive("SngNoLimit");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnImageNoLimit " + e.Message.ToString());
            }
        }

        private void OnSImageThirtyS(object sender, EventArgs args)
        {
            try
            {
                // Action time is chosen with the keys "SImg30s" or "SImg20s" through the same
                // helper.
                BtnRadioActionTimeActive("SImg30s");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnSImageThirtyS " + e.Message.ToString());
            }
        }

        private void OnSImageTwentyS(object sender, EventArgs args)
        {
            try
            {
                BtnRadioActionTimeActive("SImg20s");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnSImageTwentyS " + e.Message.ToString());
            }
        }

        private void OnSTableType6(object sender, EventArgs args)
        {
            try
            {
                // Table size is chosen with the keys "STableType6" or "STableType9".
                BtnTableTypeActive("STableType6");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnTableType6 " + e.Message.ToString());
            }
        }

        private void OnSTableType9(object sender, EventArgs args)
        {
            try
            {
                BtnTableTypeActive("STableType9");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error NewTable-OnSTableType9 " + e.Message.ToString());
            }
        }

        private void SngMinRangeSliderOnUpperValueChanged(object sender, EventArgs e)
        {
            // This handler has no try/catch, so a slider index outside `ArrMTTMinMaxPlayers`
            // throws out of the event handler instead of being logged.
            var SNGBuyInLowerIndex = Convert.ToInt32(SngMinRangeSlider.UpperValue);
            vm.SNGBuyInLower = vm.ArrMTTMinMaxPlayers[SNGBuyInLowerIndex].ToString();
        }

        private void SngBlindUpRangeSliderOnUpperValueChanged(object sender, EventArgs e)
        {
            try
            {
                var BlindUpsIndex = Convert.ToInt32(SngBlindUpRangeSlider.UpperValue);
                // The rounded slider position selects a blind-up value, which is stored as a
                // string.
                vm.SNGBlindUps = vm.ArrMTTBlindUp[BlindUpsIndex].ToString();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BlindUpRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }

        private void SngStartingChipsRangeSliderOnUpperValueChanged(object sender, EventArgs e)
        {
            try
            {
                var StartChipsIndex = Convert.ToInt32(SngStartingChipsRangeSlider.UpperValue);

                var StartChips = vm.ArrMTTStartingChips[StartChipsIndex].ToString();
                vm.SNGStartChips = StartChips;
                // Stores the compact `ToKMB` form next to the raw starting-chip amount for
                // display.
                vm.SNGStartChipsConverter = ModCommon.ToKMB(Convert.ToDouble(StartChips));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-StartingChipsRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }

        }

        private void SetSNGBuyIn(string BuyIn)
        {
            // A non-numeric `BuyIn` makes `Convert.ToInt32` throw, and with no catch here the
            // exception reaches the caller.
            var intBuyIn = Convert.ToInt32(BuyIn);
            // Integer arithmetic truncates the 10% share: 1000 gives 100 and 155 gives 1550 / 100
            // = 15.
            var TourneyFeeMinLimit = intBuyIn * 10 / 100; // 10% of t_buy_in, for minimum limit
            // The remainder after the 10% share, so 1000 yields 900 and 155 yields 140.
            var TourneyFee = intBuyIn - TourneyFeeMinLimit;

            vm.SNGTotalBuyIn = intBuyIn.ToString();
            vm.SNGTourneyFee = TourneyFee.ToString();
            vm.SNGTourneyFeeMinLimit = TourneyFeeMinLimit.ToString();
            // Produces text such as "1000(900+100)": the total, then the two parts in parentheses,
            // which always add back to the total.
            vm.SNGBuyInChips = vm.SNGTotalBuyIn + "(" + vm.SNGTourneyFee + "+" + vm.SNGTourneyFeeMinLimit + ")";
            // Same layout as the line above, but each of the three numbers goes through `ToKMB`
            // for compact display.
            vm.SNGBuyInChipsConverter = ModCommon.ToKMB(Convert.ToDouble(vm.SNGTotalBuyIn)) + "(" + ModCommon.ToKMB(Convert.ToDouble(vm.SNGTourneyFee)) + "+" + ModCommon.ToKMB(Convert.ToDouble(vm.SNGTourneyFeeMinLimit)) + ")";
            // `SNGBuyIn` holds the full total, not the reduced fee part.
            vm.SNGBuyIn = vm.SNGTotalBuyIn;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The first argument of `Unsubscribe` is the subscriber, so these calls remove
            // subscriptions to the two named messages that were registered with the current `App`
            // as subscriber.
            MessagingCenter.Unsubscribe<App, string>(Xamarin.Forms.Application.Current as App, "MTTCustomeValuesBuyIn");
            MessagingCenter.Unsubscribe<App, string>(Xamarin.Forms.Application.Current as App, "MTTCustomeValuesGTDPool");
            // Clearing `Content` detaches the page's view tree once it leaves the screen.
            Content = null;
        }

    }
}
