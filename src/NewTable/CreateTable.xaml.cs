/*
 * Code-behind for a page that creates a cash table, a sit-and-go or a multi-table tournament, with
 * every choice bound to one shared CreateTableViewModel. The constructor fills in club data, binds
 * the view model, builds the XAML, then wires slider, date and time events and sets iOS-only
 * margins. Each time the page appears, SetValuesOnLoad resets the view model and sliders to
 * default indexes and MessagingCenter subscriptions route custom buy-in and guaranteed-pool
 * strings in. Slider handlers use each slider value as an index into a view-model array, and the
 * tab and table-type methods switch images by opacity and set game ids and seat counts.
 */
using System;
using Garmerel.ViewModels.NewTable;
using Garmerel.UtilityClasses;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.NewTable
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class CreateTable : ContentPage
    {
        /// <summary>
        /// Created when the field is initialised, so it exists before the constructor body runs;
        /// every handler below reads and writes this one instance.
        /// </summary>
        CreateTableViewModel vm = new CreateTableViewModel();
        public CreateTable()
        {
            
            // Bind View Model to this View
            vm.CurrentClubID = UtilityClasses.ClubCommon.CurrentClubID;
            // Club id and credit are copied once here, so later changes to ClubCommon are not seen
            // by this page instance.
            vm.ClubCredit = UtilityClasses.ClubCommon.ClubCredit;
            // The lambda is added once per page instance, so every GameTables raise from the view
            // model calls OnGameTableCreatedSuccessfully on this page.
            vm.GameTables += () => OnGameTableCreatedSuccessfully();
            // Rake and cap both start at 3; their sliders are hidden further down, so nothing in
            // this file changes these values.
            vm.Rakepercent = 3;
            vm.Maxrake = 3;
            // The binding context is set before InitializeComponent, so XAML bindings find the
            // view model as soon as they are created.
            this.BindingContext = vm;
            // Must run before the code below, because it assigns the named controls
            // (BlindsRangeSlider and the others) that the later lines use.
            InitializeComponent();
            #region "Blinds & Stakes"            
            // when Blinds changed
            BlindsRangeSlider.UpperValueChanged += BlindsRangeSliderOnUpperValueChanged;

            // when max buyin changed
            BuyInRangeSlider.UpperValueChanged += BuyInRangeSliderOnUpperValueChanged;

            // when min buyin changed
            BuyInRangeSlider.LowerValueChanged += BuyInRangeSliderOnLowerValueChanged;


            // When total time is changed
            TotalTimeRangeSlider.UpperValueChanged += TotalTimeRangeSliderOnUpperValueChanged;

            // hide rake and cap sliders

            RakeSlide.IsVisible = false;
            // Hidden right after InitializeComponent, so these sliders start hidden whatever the
            // XAML says.
            CapSlide.IsVisible = false;          

      
            

            // Give each range slider a special renderer
            BlindsRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            BuyInRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            TotalTimeRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
          
            AddonSNGRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            AddonMTTRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            StartingChipsRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            SngStartingChipsRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            BlindUpRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            SngBlindUpRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            SngMinRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            MinMaxPlayerRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));
            LateRegRangeSlider.Effects.Add(Effect.Resolve("EffectsSlider.NativeRangeSliderRenderer"));

            // when tournament sliders are changed

            AddonMTTRangeSlider.UpperValueChanged += AddonMTTRangeSliderOnUpperValueChanged;
            // Most tournament sliders only handle UpperValueChanged, so they are used as
            // single-value pickers; MinMaxPlayerRangeSlider also handles its lower thumb.
            AddonSNGRangeSlider.UpperValueChanged += SNGRangeSliderOnUpperValueChanged;
            StartingChipsRangeSlider.UpperValueChanged += StartingChipsRangeSliderOnUpperValueChanged;
            SngStartingChipsRangeSlider.UpperValueChanged += SngStartingChipsRangeSliderOnUpperValueChanged;
            BlindUpRangeSlider.UpperValueChanged += BlindUpRangeSliderOnUpperValueChanged;
            SngBlindUpRangeSlider.UpperValueChanged += SngBlindUpRangeSliderOnUpperValueChanged;
            SngMinRangeSlider.UpperValueChanged += SngMinRangeSliderOnUpperValueChanged;
            MinMaxPlayerRangeSlider.UpperValueChanged += MinMaxPlayerRangeSliderOnUpperValueChanged;
            MinMaxPlayerRangeSlider.LowerValueChanged += MinMaxPlayerRangeSliderOnLowerValueChanged;
            LateRegRangeSlider.UpperValueChanged += LateRegRangeSliderOnUpperValueChanged;

            #endregion

            // Closing the date picker records the date and moves focus to the time picker; closing
            // the time picker then builds the full start date from both parts.
            MTTStartDate.Unfocused += MTTStartDate_Unfocused;
            MTTStartDate.DateSelected += StartDate_Selected;
            MTTStartTime.PropertyChanged += MTTStartTime_PropertyChanged;
            MTTStartTime.Unfocused += MTTStartTime_Unfocused;
            // Compares the runtime platform string so these margin tweaks apply on iOS only;
            // Thickness(0, 5) means 0 left and right, 5 top and bottom.
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                BlindsRangeSlider.Margin = new Thickness(0, 0, 0, 0);
                BuyInRangeSlider.Margin = new Thickness(0, 11, 0, -11);
                TotalTimeRangeSlider.Margin = new Thickness(0, 2, 0, 0);
                SngStartingChipsRangeSlider.Margin = new Thickness(5, 6, 0, 5);
                SngBlindUpRangeSlider.Margin = new Thickness(5, 6, 0, 5);
                SngMinRangeSlider.Margin = new Thickness(5, 6, 0, 5);
                AddonMTTRangeSlider.Margin = new Thickness(5, 6, 0, 5);
                StartingChipsRangeSlider.Margin = new Thickness(0, 0, 0, 0);
                BlindUpRangeSlider.Margin = new Thickness(0, 0, 0, 0);
                MinMaxPlayerRangeSlider.Margin = new Thickness(0, 0, 0, 0);
                LateRegRangeSlider.Margin = new Thickness(0, 0, 0, 0);
                STableName.Margin = new Thickness(0, 5); 
                MTTBuyIn.Margin = new Thickness(0, 5);
                MTTRebuyCost.Margin = new Thickness(0, 5);
                MTTAddonCost.Margin = new Thickness(0, 5);
                TableName.Margin = new Thickness(0, 5);
                MTTTournamentName.Margin = new Thickness(0, 5);
                SBuyIn.Margin = new Thickness(0, 5);
                SPrize.Margin = new Thickness(0, 5);
                SPrize.Margin = new Thickness(0, 5);
                SRebuyCost.Margin = new Thickness(0, 5);
                SAddonCost.Margin = new Thickness(0, 5);
                SAddonCost.Margin = new Thickness(0, 5);
                LblRebuyEnd.Margin = new Thickness(0, 5);
                SNgThreshold.Margin = new Thickness(0, 5);
            }
        }


        /// <summary>
        /// Runs every time the page is shown, not only the first time, so each return to this page
        /// resets the form to its defaults.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Turns the view model's button flag back on each time the page appears.
            vm.IsEnableButton = true;
            // Defaults are applied before the message subscriptions below, so a custom value that
            // arrives later overwrites the default rather than being reset by it.
            SetValuesOnLoad();
            // Only messages with this name, a string payload and the current App instance as
            // sender reach SetCustomeBuyIn.
            MessagingCenter.Subscribe<App, string>(App.Current as App, "MTTCustomeValuesBuyIn", (sender, MTTBuyIn) =>
            {
                SetCustomeBuyIn(MTTBuyIn);
            });

            MessagingCenter.Subscribe<App, string>(App.Current as App, "MTTCustomeValuesGTDPool", (sender, MTTGTDPool) =>
            {
                SetCustomeGTDProzePool(MTTGTDPool);
            });
        }

        /// <summary>
        /// Each slider's UpperValue is set to the same index used to read its array, so the slider
        /// position and the shown text agree; if any array is too short, the catch logs it and
        /// every default after the failing line stays unset.
        /// </summary>
        public void SetValuesOnLoad()
        {
            try
            {
                // First Blinds details
                string strBlinds = vm.ArrBlinds[0].ToString();
                lblBlinds.Text = strBlinds;
                // Parsing the first blind string also recomputes the min and max buy-in from the
                // buy-in slider's current thumbs.
                SetMinMaxBlinds(strBlinds);


                // Reloads the total-time list from the view model and then picks its second entry
                // as the default.
                vm.ArrTotalTime = vm.TotalTime();

                if (vm.ArrTotalTime.Count > 0)
                {
                    vm.Tableshowtime = Convert.ToDouble(vm.ArrTotalTime[1].ToString());
                }

                // Cash-table defaults: 9 seats, Hold'em tab, 20-second action time, No Limit;
                // BtnTabActive also checks ChkRunItMultiTimes2, so GameId ends up 1 or 13.
                BtnTableTypeActive("TableType9");
                BtnTabActive("BtnHoldem");
                BtnRadioActionTimeActive("Img20s");
                BtnRadioGameTypeActive("NoLimit");
                vm.GpsRestriction = false;
                vm.IpRestriction = false;


                // MTT defaults are set as well, so switching to the MTT tab shows them without
                // another load.
                BtnTableTypeActive("MTTTableType9");
                BtnRadioActionTimeActive("MTTImg20s");
                // Each chip value is stored twice: the raw array text and a form converted by
                // ModCommon.ToKMB.
                vm.MTTStartChipsCon = ModCommon.ToKMB(Convert.ToDouble(vm.ArrMTTStartingChips[2]));
                vm.MTTStartChips = vm.ArrMTTStartingChips[2].ToString();
                StartingChipsRangeSlider.UpperValue = 2;
                vm.MTTAddonChipsConverted = ModCommon.ToKMB(Convert.ToDouble(vm.ArrMTTStartingChips[0]));
                vm.MTTAddonChips = vm.ArrMTTStartingChips[0].ToString();
                AddonMTTRangeSlider.UpperValue = 0;



                vm.SNGStartChips = vm.ArrMTTStartingChips[2].ToString();
                vm.SNGStartChipsConverter = ModCommon.ToKMB(Convert.ToDouble(vm.ArrMTTStartingChips[2]));
                SngStartingChipsRangeSlider.UpperValue = 2;
                vm.SNGAddonChipsConverted = ModCommon.ToKMB(Convert.ToDouble(vm.ArrMTTStartingChips[0]));
                vm.SNGAddonChips = vm.ArrMTTStartingChips[0].ToString();
                AddonSNGRangeSlider.UpperValue = 0;

                vm.MTTBlindUps = vm.ArrMTTBlindUp[2].ToString();
                BlindUpRangeSlider.UpperValue = 2;

                vm.SNGBlindUps = vm.ArrMTTBlindUp[2].ToString();
                SngBlindUpRangeSlider.UpperValue = 2;

                // The player slider's upper thumb is index 3 and its lower thumb index 0; the
                // values go into MTTBuyInUpper and MTTBuyInLower as named.
                vm.MTTBuyInUpper = vm.ArrMTTMinMaxPlayers[3].ToString();
                MinMaxPlayerRangeSlider.UpperValue = 3;
                
                vm.MTTBuyInLower = vm.ArrMTTMinMaxPlayers[0].ToString();
                MinMaxPlayerRangeSlider.LowerValue = 0;

                vm.SNGBuyInLower = vm.ArrMTTMinMaxPlayers[0].ToString();
                // The SNG minimum uses the upper thumb of its own slider as a single-value picker.
                SngMinRangeSlider.UpperValue = 0 ;


                vm.MTTLateRegistration= vm.ArrMTTLateReg[2].ToString();
                LateRegRangeSlider.UpperValue = 2;

                RebuySlide.IsVisible = false;
                AddOnSlide.IsVisible = false;
                SNGRebuySlide.IsVisible = false;
                SNGAddOnSlide.IsVisible = false;
                // Placeholder text shown until the date and time pickers fill in a real start
                // date.
                vm.MTTStartDate = "Set start time";
                // Chained assignment gives the MTT and SNG properties the same value.
                vm.MTTRebuy = vm.SNGRebuy = "No";
                vm.MTTRebuyValue = vm.SNGRebuyValue= "0";


                vm.MAddon = vm.SAddon = "No";
                vm.MTTAddOn = vm.SNGAddOn = "0";

                vm.MTTBlindStructure = "1";
                vm.SNGBlindStructure = "1";

                vm.MTTBountyType = "";
                vm.SNGBountyType = "";

                // Break settings are stored as strings: a break of 5 minutes after every 55, for
                // both formats.
                vm.MTTBreakAfterEvery = "55";
               vm.SNGBreakAfterEvery = "55";


               vm.MTTBreakForMinute = "5";
              vm.SNGBreakForMinute = "5";

                vm.MTTBounty = "";
                vm.SNGBounty = "";
                vm.MTTLateRegistrationTime = "12";

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetValuesOnLoad " + ex.Message.ToString());
            }
        }

      

        /// <summary>
        /// Only acts when the date picker has just set IsTimeSelected; a time-picker blur without a
        /// date step first recomputes nothing.
        /// </summary>
        private void MTTStartTime_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                if (IsTimeSelected)
                {
                    // TimeSpan text has the form hh:mm:ss and is joined to the dd/MM/yyyy date
                    // from the date handler, for example "dd/MM/yyyy 14:30:00".
                    vm.MTTStartTimeTemp = MTTStartTime.Time.ToString();
                TempdateTime = vm.MTTStartDateTemp + " " + vm.MTTStartTimeTemp;
                // de-DE culture reads the day before the month, matching the dd/MM/yyyy order
                // stored by the date handler.
                DateTime parsedDate = DateTime.Parse(TempdateTime, new System.Globalization.CultureInfo("de-DE"));
                // Two forms are kept, both on a 24-hour clock: the shown value, and the saved value
                // converted to UTC.
                vm.MTTStartDate = parsedDate.ToString("MM/dd/yyyy HH:mm");
                    // Parse gives a value with no time-zone kind, so ToUniversalTime treats it as
                    // local time and moves it by the device's UTC offset.
                    var CurrentDate = parsedDate.ToUniversalTime();
                    // The invariant culture keeps "/" as the separator in the saved text; the
                    // displayed value above uses the current culture's date separator.
                    vm.MTTSaveStartDate = CurrentDate.ToString("MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                }
               
               
                // Cleared after a successful pass so the next time-picker blur does nothing until
                // a date is chosen again.
                IsTimeSelected = false;
                
                
            }
            catch (Exception ex)
            {
                // On a parse failure both the shown and the saved value fall back to the raw
                // combined text, with no reformatting or UTC conversion.
                vm.MTTStartDate = TempdateTime;
                vm.MTTSaveStartDate = TempdateTime;
                ModCommon.TraceLog("Error NewTable-MTTStartTime_PropertyChanged " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Shared by both handlers so each catch can fall back to the last combined date-and-time
        /// text.
        /// </summary>
        string TempdateTime = "";
        bool IsTimeSelected;
        /// <summary>
        /// Stores the chosen date, opens the time picker, and updates the start date at once using
        /// the last stored time, so the label changes even before a time is picked.
        /// </summary>
        private void MTTStartDate_Unfocused(object sender, FocusEventArgs e)
        {
            try
            {
                this.IsTimeSelected = false;
                var datestr =  MTTStartDate.Date.ToString();
                
                vm.MTTStartDateTemp = MTTStartDate.Date.ToString("dd/MM/yyyy");
                MTTStartTime.Focus();
                // Set after Focus so the time picker's next Unfocused event rebuilds the start
                // date with the new date.
                this.IsTimeSelected = true;
                TempdateTime = vm.MTTStartDateTemp + " " + vm.MTTStartTimeTemp;
                DateTime parsedDate = DateTime.Parse(TempdateTime, new System.Globalization.CultureInfo("de-DE"));
                vm.MTTStartDate = parsedDate.ToString("MM/dd/yyyy HH:mm");
                // Saved in UTC like the time handler's value.
                vm.MTTSaveStartDate=parsedDate.ToUniversalTime().ToString("MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);                
            }
            catch (Exception ex)
            {
                vm.MTTStartDate = TempdateTime;
                vm.MTTSaveStartDate = TempdateTime;
                ModCommon.TraceLog("Error NewTable-StartDate_Selected " + ex.Message.ToString());
            }
        }

        // for Blinds changed
        private void BlindsRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                // Convert.ToInt32 on a number rounds to the nearest index, so a thumb between two
                // stops picks the closer blind entry.
                int blindIndex = Convert.ToInt32(BlindsRangeSlider.UpperValue);
                string strBlinds = vm.ArrBlinds[blindIndex].ToString();
                lblBlinds.Text = strBlinds; // set blind value
                SetMinMaxBlinds(strBlinds);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BlindsRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Expects text of the form "small/big"; for example "1/2" gives MinBlind 1 and MaxBlind 2,
        /// then buy-in limits are recomputed from the new big blind.
        /// </summary>
        public void SetMinMaxBlinds(string BlindValue)
        {
            try
            {
                string[] strBlinds = BlindValue.Split('/');
                vm.MinBlind = Convert.ToDouble(strBlinds[0].ToString());
                // Text without a "/" has no second part and throws here; the catch logs it and
                // leaves MaxBlind and the buy-in limits as they were.
                vm.MaxBlind = Convert.ToDouble(strBlinds[1].ToString());
                SetMinMaxBuyIn();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetMinMaxBlinds " + ex.Message.ToString());
            }
        }


        // set Min and MAx buyin
        public void SetMinMaxBuyIn()
        {
            try
            {
                // The thumb values go through text before conversion, so a value whose text is not
                // a whole number throws and the catch keeps the previous limits.
                int maxIndex = Convert.ToInt32(BuyInRangeSlider.UpperValue.ToString());
                int minIndex = Convert.ToInt32(BuyInRangeSlider.LowerValue.ToString());
                double minRange = Convert.ToDouble(vm.ArrMinMaxLimit[minIndex]);
                double maxRange = Convert.ToDouble(vm.ArrMinMaxLimit[maxIndex]);
                // Both limits are multiples of the big blind: with MaxBlind 2 and array entries 50
                // and 200 at the two thumbs, MinLimit is 100 and MaxLimit 400.
                vm.MinLimit = Convert.ToDouble(minRange * vm.MaxBlind);
                vm.MaxLimit = Convert.ToDouble(maxRange * vm.MaxBlind);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetMinMaxBuyIn " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Either buy-in thumb recomputes both limits, because SetMinMaxBuyIn always reads both
        /// thumbs.
        /// </summary>
        private void BuyInRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                SetMinMaxBuyIn();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BuyInRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }

        private void BuyInRangeSliderOnLowerValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                SetMinMaxBuyIn();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BuyInRangeSliderOnLowerValueChanged " + ex.Message.ToString());
            }
        }
       

        /// <summary>
        /// Reloads the total-time list if it is empty before using the slider value as an index
        /// into it.
        /// </summary>
        private void TotalTimeRangeSliderOnUpperValueChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                int index = Convert.ToInt32(TotalTimeRangeSlider.UpperValue);
                if (vm.ArrTotalTime.Count == 0)
                {
                    vm.ArrTotalTime = vm.TotalTime();
                }
                // The selected entry's text is converted to a number; an index past the end throws
                // and only the log entry records it.
                vm.Tableshowtime = Convert.ToDouble(vm.ArrTotalTime[index].ToString());

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-TotalTimeRangeSliderOnUpperValueChanged " + ex.Message.ToString());
            }
        }


        #region Radio Button Parameters


        public void RakePickerSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void CapPickerSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Table-type buttons only pass a fixed name to BtnTableTypeActive, which holds the
        /// selection logic.
        /// </summary>
        void OnTableType6(object sender, EventArgs args)
        {
            try
            {
                BtnTableTypeActive("TableType6");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnTableType6 " + ex.Message.ToString());
            }
        }

        void OnTableType9(object sender, EventArgs args)
        {
            try
            {
                BtnTableTypeActive("TableType9");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnTableType9 " + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Each table type shows one of two image pairs: the selected pair's images have opacity 1
        /// and the other pair's 0; the name prefix chooses cash, MTT or SNG, and a name that
        /// matches none changes nothing.
        /// </summary>
        public void BtnTableTypeActive(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "TableType6")
                {
                    TableType1.Opacity = 0;
                    TableType2.Opacity = 1;
                    TableType3.Opacity = 1;
                    TableType4.Opacity = 0;
                    // Cash tables store the seat count in MaxPlayer; MTT and SNG use their own
                    // properties below.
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
                else if (StrBtnName == "MTTTableType6")
                {
                    MTT_TableType1.Opacity = 0;
                    MTT_TableType2.Opacity = 1;
                    MTT_TableType3.Opacity = 1;
                    MTT_TableType4.Opacity = 0;
                    vm.MTTMaxPlayer = 6;
                }
                else if (StrBtnName == "MTTTableType9")
                {
                    MTT_TableType3.Opacity = 0;
                    MTT_TableType4.Opacity = 1;
                    MTT_TableType1.Opacity = 1;
                    MTT_TableType2.Opacity = 0;
                    vm.MTTMaxPlayer = 9;
                }
                else if (StrBtnName == "STableType6")
                {
                    STableType1.Opacity = 0;
                    STableType2.Opacity = 1;
                    STableType3.Opacity = 1;
                    STableType4.Opacity = 0;
                    vm.SNGMaxPlayer = 6;
                }
                else if (StrBtnName == "STableType9")
                {
                    STableType3.Opacity = 0;
                    STableType4.Opacity = 1;
                    STableType1.Opacity = 1;
                    STableType2.Opacity = 0;
                    vm.SNGMaxPlayer = 9;
                }
               
               
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BtnTableTypeActive " + ex.Message.ToString());
            }
        }

        void OnBtnHoldem(object sender, EventArgs args)
        {
            try
            {
                BtnTabActive("BtnHoldem");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnHoldem " + ex.Message.ToString());
            }
        }

        void OnBtnOmaha(object sender, EventArgs args)
        {
            try
            {
                BtnTabActive("BtnOmaha");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnOmaha " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// TournamentType is set before the tab switch; the Hold'em and Omaha buttons leave it
        /// unchanged, so it keeps the last tournament choice.
        /// </summary>
        void OnBtnSitngo(object sender, EventArgs args)
        {
            try
            {
                vm.TournamentType = "S";
                BtnTabActive("BtnSitngo");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnSitngo " + ex.Message.ToString());
            }
        }

        void OnBtnMTT(object sender, EventArgs args)
        {
            try
            {
                vm.TournamentType = "M";
                BtnTabActive("BtnMTT");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-OnBtnMTT " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each tab has two images and the chosen tab shows its second one; the chosen tab also
        /// sets GameId and shows one of the three form frames while hiding the other two.
        /// </summary>
        public void BtnTabActive(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "BtnHoldem")
                {
                    BtnHoldem1.Opacity = 0;
                    BtnHoldem2.Opacity = 1;
                    BtnOmaha1.Opacity = 1;
                    BtnOmaha2.Opacity = 0;
                    BtnSitngo1.Opacity = 1;
                    BtnSitngo2.Opacity = 0;
                    BtnMTT1.Opacity = 1;
                    BtnMTT2.Opacity = 0;
                    vm.GameId = 1;
                    // ChkRunItMultiTimes2 is read only when a tab is chosen here, so the 1-or-13
                    // GameId choice follows that check image's opacity at that moment.
                    if (ChkRunItMultiTimes2.Opacity == 1)
                    {
                        vm.GameId = 13;
                    }
                    FrmCreateTable.IsVisible = true;
                    FrmCreateMTT.IsVisible = false;
                    FrmCreateSNGMTT.IsVisible = false;
                }
                else if (StrBtnName == "BtnOmaha")
                {
                    BtnOmaha1.Opacity = 0;
                    BtnOmaha2.Opacity = 1;
                    BtnHoldem1.Opacity = 1;
                    BtnHoldem2.Opacity = 0;
                    BtnSitngo1.Opacity = 1;
                    BtnSitngo2.Opacity = 0;
                    BtnMTT1.Opacity = 1;
                    BtnMTT2.Opacity = 0;
                   
                    vm.GameId = 2;
                    // The same check picks GameId 14 instead of 2 for Omaha.
                    if (ChkRunItMultiTimes2.Opacity == 1)
                    {
                        vm.GameId = 14;
                    }
                    FrmCreateTable.IsVisible = true;
                    FrmCreateMTT.IsVisible = false;
                    FrmCreateSNGMTT.IsVisible = false;
                }
                else if (StrBtnName == "BtnSitngo")
                {
                    BtnSitngo1.Opacity = 0;
                    BtnSitngo2.Opacity = 1;

                    BtnHoldem1.Opacity = 1;
                    BtnHoldem2.Opacity = 0;
                    BtnOmaha1.Opacity = 1;
                    BtnOmaha2.Opacity = 0;
                    BtnMTT1.Opacity = 1;
                    BtnMTT2.Opacity = 0;
                    // Choosing the SNG tab resets its seat count to 9, No Limit, the Texas variant
                    // and 20-second action time on every click.
                    BtnTableTypeActive("STableType9");
                    BtnRadioGameTypeActive("SngNoLimit");
                    BtnRadioGameTypeActive("SngTexas");
                    BtnRadioActionTimeActive("SImg20s");
                    // Sit-and-go always uses GameId 8 here, with no check for the multiple-run
                    // option.
                    vm.GameId = 8;

                    FrmCreateTable.IsVisible = false;
                    FrmCreateMTT.IsVisible = false;
                    FrmCreateSNGMTT.IsVisible = true;
                }
                else if (StrBtnName == "BtnMTT")
                {
                    BtnMTT1.Opacity = 0;
                    BtnMTT2.Opacity = 1;
                    BtnSitngo1.Opacity = 1;
                    BtnSitngo2.Opacity = 0;
                    BtnHoldem1.Opacity = 1;
                    BtnHoldem2.Opacity = 0;
                    BtnOmaha1.Opacity = 1;
                    BtnOmaha2.Opacity = 0;
                    // Choosing the MTT tab resets its seat count, game type and action time the
                    // same way as the SNG tab, then sets GameId 9.
                    BtnTableTypeActive("MTTTableType9");
                    BtnRadioGameTypeActive("MTTNoLimit");
                    BtnRadioGameTypeActive("MTTTexas");
                    BtnRadioActionTimeActive("MTTImg20s");
                    vm.GameId = 9;

                    FrmCreateMTT.IsVisible = true;
                    FrmCreateTable.IsVisible = false;
                    FrmCreateSNGMTT.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-BtnTabActive " + ex.Message.ToString());
            }
        }

        #endregion
    }
}
