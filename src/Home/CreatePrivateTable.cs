/*
 * Form page for a private cash table. The constructor seeds the view model and wires the three
 * range sliders, and each appearance re-enables the Start button and resets the main choices to
 * their defaults. Slider positions are indexes into the view model's arrays. Each choice is a pair
 * of stacked images whose opacities both show the selection and hold it, and other handlers read
 * that state back. When the view model raises PrivateTableCreated, the page pops itself off the
 * modal stack.
 */
using System;
using Garmerel.NativeControls;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Home;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Garmerel.Views.Menu;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.RangeSlider.Forms;

namespace Garmerel.Views.Home
{
    /// <summary>
    /// Starts the player's private (home game) table: the cash table form of CreateTable, with
    /// the same handlers; the Start button submits it and the page closes once it is created.
    /// </summary>
    public partial class CreatePrivateTable : ContentPage
    {
        /// <summary>
        /// In every pair the second image (the ones ending in 2, and TableType2 for 6 seats,
        /// TableType4 for 9) is at opacity 1 when that option is selected or ticked; handlers test
        /// these opacities instead of separate flags.
        /// </summary>
        Image BtnClose, BtnHoldem1, BtnHoldem2, BtnOmaha1, BtnOmaha2, TableType1, TableType2, TableType3, TableType4;
        Image Img15s, Img15s2, Img20s, Img20s2, Img30s, Img30s2;
        Image BtnAuthorizedToBuyIn1, BtnAuthorizedToBuyIn2, ChkRunItMultiTimes1, ChkRunItMultiTimes2, ChkInsurance1, ChkInsurance2;
        Label lblHoldem, lblOmaha, lblRake, lblcap, Time0, Time1, Time2, Time3, Time4, Time5, Time6;
        Frame FrmCreateTable, BlindsFrame, RiskMgmtFrame, TotalTimeFrame;
        RangeSlider BlindsRangeSlider, BuyInRangeSlider, TotalTimeRangeSlider;
        NativeEntry txtTableName;
        SubmitImage ImgStartPrivate;
        NewTableRakeSlide RakeSlide;
        NewTableCapSlide CapSlide;

        /// <summary>
        /// Created once with the page, so its values live across appearances; SetValuesOnLoad
        /// resets only blinds, buy-in limits, table time, seats, game and action time, while rake,
        /// cap, insurance, buy-in authorisation and the name keep earlier values.
        /// </summary>
        CreatePrivateTableViewModel vm = new CreatePrivateTableViewModel();

        public CreatePrivateTable()
        {
            // Closing the page on success happens through this event, not in OnSubmitPrivateTable
            // itself.
            vm.PrivateTableCreated += () => OnGameTableCreatedSuccessfully();
            // The starting rake 3 and cap 3 are the same values the OnRakeSlide3Tap and
            // OnCapSlideTap3BBS choices set.
            vm.Rakepercent = 3;
            vm.Maxrake = 3;
            // The sliders' positions index ArrBlinds and ArrMinMaxLimit.
            vm.BlindMaxCount = vm.ArrBlinds.Length - 1;
            // The buy-in thumbs start at both ends of ArrMinMaxLimit, so the first limits are its
            // first and last entries times the big blind.
            vm.BuyInLower = 0;
            vm.BuyInUpper = vm.ArrMinMaxLimit.Length - 1;
            // BindingContext is set before InitializeComponent, so the XAML's bindings find vm as
            // soon as they are created.
            BindingContext = vm;
            InitializeComponent();
            // The slider fields are used only after InitializeComponent, which loads the XAML they
            // come from.
            BlindsRangeSlider.UpperValueChanged += BlindsRangeSliderOnUpperValueChanged;
            BuyInRangeSlider.UpperValueChanged += BuyInRangeSliderOnUpperValueChanged;
            BuyInRangeSlider.LowerValueChanged += BuyInRangeSliderOnLowerValueChanged;
            TotalTimeRangeSlider.UpperValueChanged += TotalTimeRangeSliderOnUpperValueChanged;
            // The rake and cap choice lists start hidden; their Show handlers toggle them, and
            // picking any value hides the list again.
            RakeSlide.IsVisible = false;
            CapSlide.IsVisible = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Start becomes usable each time the page shows, including after a submit that threw
            // before re-enabling it.
            vm.IsEnableButton = true;
            SetValuesOnLoad();
        }

        /// <summary>
        /// The form starts as a 9-seat No Limit Hold'em table with the lowest blinds, a 20 second
        /// action time and one hour of play.
        /// </summary>
        public void SetValuesOnLoad()
        {
            try
            {
                // The blinds start at ArrBlinds[0] whatever the blinds slider's position is; the
                // slider itself is not moved here.
                vm.Blinds = vm.ArrBlinds[0];
                SetMinMaxBlinds(vm.Blinds);
                // ArrTotalTime is rebuilt from the view model's TotalTime() on each load, and
                // TotalTimeRangeSlider later indexes this same array.
                vm.ArrTotalTime = vm.TotalTime();
                vm.Tableshowtime = vm.ArrTotalTime[1];
                // Between them these calls set MaxPlayer 9, GameId 1 (or 13 if the run-it box is
                // ticked) and TimeToAct 20.
                BtnTableTypeActive("TableType9");
                BtnTabActive("BtnHoldem");
                BtnRadioActionTimeActive("Img20s");
                vm.GameType = "NL";
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-SetValuesOnLoad " + ex.Message);
            }
        }

        private void BlindsRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // UpperValue is a double; Convert.ToInt32 rounds it to the nearest integer, halves
                // to even (2.5 gives 2, 3.5 gives 4). An index past the array's end throws, and
                // the catch only logs it.
                vm.Blinds = vm.ArrBlinds[Convert.ToInt32(BlindsRangeSlider.UpperValue)];
                SetMinMaxBlinds(vm.Blinds);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-BlindsRangeSliderOnUpperValueChanged " + ex.Message);
            }
        }

        /// <summary>
        /// "1/2" gives MinBlind 1 and MaxBlind 2; the buy-in limits follow the big blind.
        /// </summary>
        public void SetMinMaxBlinds(string BlindValue)
        {
            try
            {
                // A value with no '/' throws at strBlinds[1]; by then MinBlind has already
                // changed, and the buy-in limits are not recomputed.
                string[] strBlinds = BlindValue.Split('/');
                vm.MinBlind = Convert.ToDouble(strBlinds[0]);
                vm.MaxBlind = Convert.ToDouble(strBlinds[1]);
                // The limits are recomputed here because they are multiples of the big blind just
                // set.
                SetMinMaxBuyIn();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-SetMinMaxBlinds " + ex.Message);
            }
        }

        /// <summary>
        /// Both thumbs index ArrMinMaxLimit, a multiple of the big blind.
        /// </summary>
        public void SetMinMaxBuyIn()
        {
            try
            {
                // For example, if the thumbs sit on entries 40 and 200 with blinds 1/2, MinLimit
                // is 80 and MaxLimit is 400.
                vm.MinLimit = vm.ArrMinMaxLimit[Convert.ToInt32(BuyInRangeSlider.LowerValue)] * vm.MaxBlind;
                vm.MaxLimit = vm.ArrMinMaxLimit[Convert.ToInt32(BuyInRangeSlider.UpperValue)] * vm.MaxBlind;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-SetMinMaxBuyIn " + ex.Message);
            }
        }

        private void BuyInRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            // Both thumbs recompute both limits, since SetMinMaxBuyIn reads the two positions
            // together.
            SetMinMaxBuyIn();
        }

        private void BuyInRangeSliderOnLowerValueChanged(object sender, EventArgs eventArgs)
        {
            SetMinMaxBuyIn();
        }

        private void TotalTimeRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // Rounding works as for the blinds slider; the chosen ArrTotalTime entry becomes
                // Tableshowtime.
                vm.Tableshowtime = vm.ArrTotalTime[Convert.ToInt32(TotalTimeRangeSlider.UpperValue)];
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-TotalTimeRangeSliderOnUpperValueChanged " + ex.Message);
            }
        }

        void OnTableType6(object sender, EventArgs args)
        {
            BtnTableTypeActive("TableType6");
        }

        void OnTableType9(object sender, EventArgs args)
        {
            BtnTableTypeActive("TableType9");
        }

        /// <summary>
        /// Two stacked images per choice; the chosen one shows its second image.
        /// </summary>
        public void BtnTableTypeActive(string StrBtnName)
        {
            // Any other name leaves the images and MaxPlayer unchanged.
            if (StrBtnName == "TableType6")
            {
                TableType1.Opacity = 0;
                TableType2.Opacity = 1;
                TableType3.Opacity = 1;
                TableType4.Opacity = 0;
                vm.MaxPlayer = 6;
            }
            else if (StrBtnName == "TableType9")
            {
                TableType3.Opacity = 0;
                TableType4.Opacity = 1;
                TableType1.Opacity = 1;
                TableType2.Opacity = 0;
                vm.MaxPlayer = 9;
            }
        }

        void OnBtnHoldem(object sender, EventArgs args)
        {
            BtnTabActive("BtnHoldem");
        }

        void OnBtnOmaha(object sender, EventArgs args)
        {
            BtnTabActive("BtnOmaha");
        }

        /// <summary>
        /// Hold'em is GameId 1 and Omaha 2, or 13 and 14 with run-it-multiple-times ticked.
        /// </summary>
        public void BtnTabActive(string StrBtnName)
        {
            if (StrBtnName == "BtnHoldem")
            {
                BtnHoldem1.Opacity = 0;
                BtnHoldem2.Opacity = 1;
                BtnOmaha1.Opacity = 1;
                BtnOmaha2.Opacity = 0;
                // The run-it state is read from ChkRunItMultiTimes2's opacity, so the tick carries
                // over when the game tab changes.
                vm.GameId = ChkRunItMultiTimes2.Opacity == 1 ? 13 : 1;
            }
            else if (StrBtnName == "BtnOmaha")
            {
                BtnOmaha1.Opacity = 0;
                BtnOmaha2.Opacity = 1;
                BtnHoldem1.Opacity = 1;
                BtnHoldem2.Opacity = 0;
                vm.GameId = ChkRunItMultiTimes2.Opacity == 1 ? 14 : 2;
            }
        }

        void OnImageFifteenS(object sender, EventArgs args)
        {
            BtnRadioActionTimeActive("Img15s");
        }

        void OnImageTwentyS(object sender, EventArgs args)
        {
            BtnRadioActionTimeActive("Img20s");
        }

        void OnImageThirtyS(object sender, EventArgs args)
        {
            BtnRadioActionTimeActive("Img30s");
        }

        public void BtnRadioActionTimeActive(string StrBtnName)
        {
            // Each pair is set from the name alone, so at most one shows selected; an unknown name
            // shows none selected, yet TimeToAct still falls to 20.
            Img15s.Opacity = StrBtnName == "Img15s" ? 0 : 1;
            Img15s2.Opacity = StrBtnName == "Img15s" ? 1 : 0;
            Img20s.Opacity = StrBtnName == "Img20s" ? 0 : 1;
            Img20s2.Opacity = StrBtnName == "Img20s" ? 1 : 0;
            Img30s.Opacity = StrBtnName == "Img30s" ? 0 : 1;
            Img30s2.Opacity = StrBtnName == "Img30s" ? 1 : 0;
            vm.TimeToAct = StrBtnName == "Img15s" ? 15 : StrBtnName == "Img30s" ? 30 : 20;
        }

        void OnChkRunItMultiTimes(object sender, EventArgs args)
        {
            // isOn is true when the unticked image was showing, so it describes the state after
            // this tap.
            bool isOn = ChkRunItMultiTimes1.Opacity == 1;
            ChkRunItMultiTimes1.Opacity = isOn ? 0 : 1;
            ChkRunItMultiTimes2.Opacity = isOn ? 1 : 0;
            // The game comes from whichever tab's second image is showing; with neither selected,
            // GameId is left as it was.
            if (BtnHoldem2.Opacity == 1)
                vm.GameId = isOn ? 13 : 1;
            else if (BtnOmaha2.Opacity == 1)
                vm.GameId = isOn ? 14 : 2;
        }

        void OnChkInsurance(object sender, EventArgs args)
        {
            // Same toggle pattern: the flag becomes true when the unticked image was showing, then
            // the images swap to match it.
            vm.Insurance = ChkInsurance1.Opacity == 1;
            ChkInsurance1.Opacity = vm.Insurance ? 0 : 1;
            ChkInsurance2.Opacity = vm.Insurance ? 1 : 0;
        }

        void OnBtnAuthorizedToBuyIn(object sender, EventArgs args)
        {
            // The flag is read from the image state before the swap, so each tap flips it.
            vm.AuthorizedTobuyIn = BtnAuthorizedToBuyIn1.Opacity == 1;
            BtnAuthorizedToBuyIn1.Opacity = vm.AuthorizedTobuyIn ? 0 : 1;
            BtnAuthorizedToBuyIn2.Opacity = vm.AuthorizedTobuyIn ? 1 : 0;
        }

        // The table name is cut to 15 characters, as in CreateTable.
        private void txtTableName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Remove(15) keeps characters 0 to 14; setting Text raises TextChanged again, but the
            // new 15-character value passes this check.
            if (e.NewTextValue != null && e.NewTextValue.Length > 15)
            {
                txtTableName.Text = txtTableName.Text.Remove(15);
            }
        }

        void OnShowRakeSlide(object sender, EventArgs args)
        {
            RakeSlide.IsVisible = !RakeSlide.IsVisible;
        }

        void OnRakeSlide5Tap(object sender, EventArgs args)
        {
            // The rake choices are whole percents 5, 3, 2 and 1, and each one also closes the
            // list.
            vm.Rakepercent = 5;
            RakeSlide.IsVisible = false;
        }

        void OnRakeSlide3Tap(object sender, EventArgs args)
        {
            vm.Rakepercent = 3;
            RakeSlide.IsVisible = false;
        }

        void OnRakeSlide2Tap(object sender, EventArgs args)
        {
            vm.Rakepercent = 2;
            RakeSlide.IsVisible = false;
        }

        void OnRakeSlide1Tap(object sender, EventArgs args)
        {
            vm.Rakepercent = 1;
            RakeSlide.IsVisible = false;
        }

        void OnShowCapSlide(object sender, EventArgs args)
        {
            CapSlide.IsVisible = !CapSlide.IsVisible;
        }

        void OnCapSlideTap3BBS(object sender, EventArgs args)
        {
            // The cap choices set Maxrake to 3, 2, 1 or 0.5, and each one also closes the list.
            vm.Maxrake = 3;
            CapSlide.IsVisible = false;
        }

        void OnCapSlideTap2BBS(object sender, EventArgs args)
        {
            vm.Maxrake = 2;
            CapSlide.IsVisible = false;
        }

        void OnCapSlideTap1BBS(object sender, EventArgs args)
        {
            vm.Maxrake = 1;
            CapSlide.IsVisible = false;
        }

        void OnCapSlideTapHalfBBS(object sender, EventArgs args)
        {
            vm.Maxrake = 0.5;
            CapSlide.IsVisible = false;
        }

        void OnBtnClose(object sender, EventArgs args)
        {
            // Closes the page without submitting; nothing on vm is cleared.
            Navigation.PopModalAsync();
        }

        private async void OnSubmitPrivateTable(TouchEffect.TouchView sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // The busy flag stops a second tap from sending another request while one runs.
                if (vm.IsEnableButton)
                {
                    // The flag is cleared before the await, so a tap that arrives during the
                    // request sees it false and does nothing.
                    vm.IsEnableButton = false;
                    await vm.OnSubmitPrivateTable();
                    // This line is reached only when the submit returns; if it throws, the button
                    // stays disabled until OnAppearing runs again.
                    vm.IsEnableButton = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error HomeGames-OnSubmitPrivateTable " + ex.Message);
            }
        }

        private async void OnGameTableCreatedSuccessfully()
        {
            // The constructor subscribes this handler to PrivateTableCreated; it removes this page
            // from the modal stack.
            await Navigation.PopModalAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            // Back is always consumed: instead of leaving the page, it opens CloseApplicationPopup
            // on the main thread.
            Device.BeginInvokeOnMainThread(async () => await PopupNavigation.PushAsync(new CloseApplicationPopup(), true));
            return true;
        }
    }
}
