/*
 * Connects this page's XAML-declared controls to its fields at runtime. It first loads the XAML
 * for CreateTable into the current instance. It then asks the resulting name scope for each named
 * element and stores it under the type given as the type argument. The lookups fall into a top row
 * of game-type selectors, then three ScrollView forms named FrmCreateTable, FrmCreateMTT and
 * FrmCreateSNGMTT, each followed by its own controls. __InitComponentRuntime must finish before
 * any code reads these fields, because until then they hold nothing from the XAML.
 */
using Newtonsoft.Json;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmerel.Views.Menu;
using ModernHttpClient;
using Rg.Plugins.Popup.Extensions;
using Xamarin.RangeSlider.Forms;
using Plugin.Permissions;
using Plugin.Geolocator;
using Garmerel.Views.ActionButton;

namespace Garmerel.Views.NewTable
{
	public partial class CreateTable : ContentPage
	{
        /// <summary>
        /// Builds the visual tree and fills the fields in two stages: one LoadFromXaml call, then a
        /// run of independent FindByName lookups. No lookup depends on another, so their order
        /// among themselves does not matter. Every lookup must still come after the load, and
        /// calling the method a second time on the same page would load the XAML again into an
        /// already built page.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Parses the XAML tied to the CreateTable type and applies it to this instance,
            // creating the child elements and registering every x:Name in the page's name scope.
            // Each FindByName call below reads from that scope. Moving any lookup above this line
            // would make it find nothing.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Garmerel.Views.NewTable.CreateTable));
            // FindByName matches the exact x:Name string. For example, if the XAML declares an
            // Image with x:Name="BtnClose", this returns that Image. If the XAML name were changed
            // to "BtnExit", nothing would match, BtnClose would stay null, and the problem would
            // only show up later as a null reference wherever the field is used.
            BtnClose = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnClose");
            // The type argument has to agree with the element the XAML declares under this name.
            // The stored field is used with exactly that type, so changing an element's type in
            // XAML also means changing the type argument here.
            BtnHoldem1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnHoldem1");
            BtnHoldem2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnHoldem2");
            // Each of the four selector groups (Holdem, Omaha, Sitngo, MTT) is fetched as two
            // Images followed by one Label, so the XAML must keep all three names in each group.
            lblHoldem = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblHoldem");
            BtnOmaha1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnOmaha1");
            BtnOmaha2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnOmaha2");
            lblOmaha = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblOmaha");
            // The Sitngo group follows the same two-Image-plus-Label pattern as the Holdem and
            // Omaha groups above.
            BtnSitngo1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnSitngo1");
            BtnSitngo2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnSitngo2");
            lblSitngo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblSitngo");
            // The MTT group is the last of the four selector groups. The next lookup starts on the
            // first of the three ScrollView forms.
            BtnMTT1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnMTT1");
            BtnMTT2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnMTT2");
            lblMTT = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblMTT");
            // FrmCreateTable is a ScrollView. The lookups up to BtnStart come right after it and
            // share no prefix, while the later forms use MTT_, M, MTT or S prefixes to keep their
            // names apart.
            FrmCreateTable = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "FrmCreateTable");
            // TableName is a NativeEntry from Garmerel.NativeControls, not a plain Xamarin Entry.
            // Code reading it depends on that custom type's members.
            TableName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "TableName");
            // Four table-type Images are fetched, numbered 1 to 4. The MTT and SNG forms repeat
            // the same set under the prefixes MTT_ and S.
            TableType1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "TableType1");
            TableType2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "TableType2");
            TableType3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "TableType3");
            TableType4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "TableType4");
            // The 15s, 20s and 30s images come as pairs, the second of each pair suffixed with 2.
            // The same six names appear again with MTT_ and S prefixes further down, so all three
            // copies must be kept distinct in the XAML.
            Img15s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img15s");
            Img15s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img15s2");
            Img20s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img20s");
            Img20s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img20s2");
            Img30s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img30s");
            Img30s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Img30s2");
            // The NoLimit, PotLimit and BetLimit pairs here have no prefix. The MTT form's copies
            // use the letter M and the SNG form's copies use S.
            ImgNoLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgNoLimit1");
            ImgNoLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgNoLimit2");
            ImgPotLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgPotLimit1");
            ImgPotLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgPotLimit2");
            ImgBetLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBetLimit1");
            ImgBetLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBetLimit2");
            // BlindsFrame is a RoundedBoxView from the RoundedBoxView plugin, so this lookup needs
            // that plugin's type to match what the XAML declares.
            BlindsFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView>(this, "BlindsFrame");
            lblBlinds = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBlinds");
            // BlindsRangeSlider and BuyInRangeSlider are RangeSlider controls from
            // Xamarin.RangeSlider.Forms, the library brought in by the using at the top.
            BlindsRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "BlindsRangeSlider");
            BuyInRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "BuyInRangeSlider");
            // RiskMgmtFrame is another RoundedBoxView, fetched just before the run-it and
            // insurance image pairs that follow.
            RiskMgmtFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView>(this, "RiskMgmtFrame");
            // The ChkRunItMultiTimes and ChkInsurance controls are fetched as Image pairs, not as
            // CSTRadioButton like the chk-prefixed controls near the end.
            ChkRunItMultiTimes1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ChkRunItMultiTimes1");
            ChkRunItMultiTimes2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ChkRunItMultiTimes2");
            ChkInsurance1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ChkInsurance1");
            ChkInsurance2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ChkInsurance2");
            // lblRake and lblcap differ in letter case. FindByName matches names exactly, so the
            // XAML must use these spellings as written.
            lblRake = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblRake");
            lblcap = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblcap");
            // TableSettings is a RoundedBoxView, fetched ahead of the three Btn image pairs for
            // buy-in authorisation, GPS and IP.
            TableSettings = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView>(this, "TableSettings");
            // These Btn image pairs are separate elements from chkAutorizedBuyin,
            // chkGPSRestriction and chkIPRestriction, which are fetched later as CSTRadioButton.
            // Both sets must exist in the XAML under their own names.
            BtnAuthorizedToBuyIn1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnAuthorizedToBuyIn1");
            BtnAuthorizedToBuyIn2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnAuthorizedToBuyIn2");
            BtnGPSRestriction1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnGPSRestriction1");
            BtnGPSRestriction2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnGPSRestriction2");
            BtnIPRestriction1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnIPRestriction1");
            BtnIPRestriction2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "BtnIPRestriction2");
            // TotalTimeFrame is a RoundedBoxView that comes before seven Labels named Time0
            // through Time6.
            TotalTimeFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView>(this, "TotalTimeFrame");
            // Time0 to Time6 are seven separately named Labels, not a collection. Adding or
            // removing one means adding or removing a matching lookup here.
            Time0 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time0");
            Time1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time1");
            Time2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time2");
            Time3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time3");
            Time4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time4");
            Time5 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time5");
            Time6 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Time6");
            // TotalTimeRangeSlider is the last RangeSlider fetched for the FrmCreateTable group.
            TotalTimeRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "TotalTimeRangeSlider");
            // BtnStart is a SubmitImage from Garmerel.Views.ActionButton. ImgMTTStart and
            // ImgSNGStart later use the same type.
            BtnStart = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.ActionButton.SubmitImage>(this, "BtnStart");
            // The rake and cap slides are custom views from Garmerel.Views.Menu declared inside
            // this page's XAML. They are resolved by name like any other control.
            RakeSlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewTableRakeSlide>(this, "RakeSlide");
            // FindByName from this page reaches CapSlide itself. It does not reach names declared
            // inside CapSlide's own XAML, because a view loaded from its own XAML gets its own
            // name scope.
            CapSlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewTableCapSlide>(this, "CapSlide");
            // The MTT form starts with the FrmCreateMTT ScrollView. The lookups that follow up to
            // AddOnSlide belong to it.
            FrmCreateMTT = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "FrmCreateMTT");
            // MTTTournamentName is a NativeEntry, the same custom type as TableName and
            // STableName.
            MTTTournamentName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTTournamentName");
            MTT_TableType1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_TableType1");
            MTT_TableType2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_TableType2");
            MTT_TableType3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_TableType3");
            MTT_TableType4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_TableType4");
            // The MTT_-prefixed 15s, 20s and 30s pairs mirror the unprefixed ones above and must
            // stay distinct names in the XAML.
            MTT_Img15s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img15s");
            MTT_Img15s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img15s2");
            MTT_Img20s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img20s");
            MTT_Img20s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img20s2");
            MTT_Img30s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img30s");
            MTT_Img30s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTT_Img30s2");
            // The MTT form's game and limit image pairs use the single-letter prefix M, for
            // example MImgTexas1 and MImgTexas2.
            MImgTexas1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgTexas1");
            MImgTexas2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgTexas2");
            MImgOmaha1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgOmaha1");
            MImgOmaha2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgOmaha2");
            MImgNoLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgNoLimit1");
            MImgNoLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgNoLimit2");
            MImgPotLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgPotLimit1");
            MImgPotLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgPotLimit2");
            MImgBetLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgBetLimit1");
            MImgBetLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MImgBetLimit2");
            // MTTFeesFrame is a Grid here, whereas the cash form's frames are RoundedBoxView. The
            // type argument follows each element's declared type.
            MTTFeesFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "MTTFeesFrame");
            // MTTBuyIn, MTTRebuyCost and MTTAddonCost are fetched as NativeEntry, so they are text
            // inputs of that custom type.
            MTTBuyIn = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTBuyIn");
            MTTRebuyCost = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTRebuyCost");
            MTTAddonCost = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTAddonCost");
            // ProgressbarFrame is a Grid and is fetched between the fee entries and the MTT
            // RangeSliders.
            ProgressbarFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "ProgressbarFrame");
            // AddonMTTRangeSlider, StartingChipsRangeSlider and BlindUpRangeSlider are
            // RangeSliders. The SNG form has its own sliders under separate names.
            AddonMTTRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "AddonMTTRangeSlider");
            StartingChipsRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "StartingChipsRangeSlider");
            BlindUpRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "BlindUpRangeSlider");
            // lblAdvancedSettings is a Label, followed by the MTTRebuy and MTTThreshold
            // NativeEntry fields.
            lblAdvancedSettings = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblAdvancedSettings");
            MTTRebuy = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTRebuy");
            MTTThreshold = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "MTTThreshold");
            // MTTBStructure and MTTBTurbo are fetched as Image pairs. The SNG form repeats them as
            // SNGBStructure and SNGBTurbo.
            MTTBStructure1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTTBStructure1");
            MTTBStructure2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTTBStructure2");
            MTTBTurbo1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTTBTurbo1");
            MTTBTurbo2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "MTTBTurbo2");
            // MTTStartDate is a Xamarin DatePicker. It is the only DatePicker fetched by this
            // method.
            MTTStartDate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.DatePicker>(this, "MTTStartDate");
            // MTTStartTime is a Xamarin TimePicker, the only TimePicker fetched here.
            MTTStartTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.TimePicker>(this, "MTTStartTime");
            // MinMaxPlayerRangeSlider and LateRegRangeSlider are RangeSliders fetched just before
            // the MTTSettings Grid.
            MinMaxPlayerRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "MinMaxPlayerRangeSlider");
            LateRegRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "LateRegRangeSlider");
            // MTTSettings is a Grid. The KO bounty, bounty, authorised registration and break
            // controls follow it.
            MTTSettings = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "MTTSettings");
            // RB_KOBounty comes as an Image pair, separate from the chkBounty CSTRadioButton
            // fetched later.
            RB_KOBounty1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_KOBounty1");
            RB_KOBounty2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_KOBounty2");
            // The four bounty groups are fetched as ImgBountyN1, ImgBountyN2 and lblBountyN for N
            // from 1 to 4, so each group needs all three names.
            ImgBounty11 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty11");
            ImgBounty12 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty12");
            lblBounty1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBounty1");
            ImgBounty21 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty21");
            ImgBounty22 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty22");
            lblBounty2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBounty2");
            ImgBounty31 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty31");
            ImgBounty32 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty32");
            lblBounty3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBounty3");
            ImgBounty41 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty41");
            ImgBounty42 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBounty42");
            lblBounty4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblBounty4");
            // RB_AuthorizedReg and RB_Break are Image pairs, distinct from chkAutorizedBuyin and
            // chkBreakTime.
            RB_AuthorizedReg1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_AuthorizedReg1");
            RB_AuthorizedReg2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_AuthorizedReg2");
            RB_Break1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_Break1");
            RB_Break2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "RB_Break2");
            // ImgMTTStart is the MTT form's SubmitImage, a separate element from BtnStart and
            // ImgSNGStart.
            ImgMTTStart = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.ActionButton.SubmitImage>(this, "ImgMTTStart");
            // RebuySlide and AddOnSlide are the custom NewMTTRebuy and NewMTTAddOn views. The same
            // two types are looked up again later as SNGRebuySlide and SNGAddOnSlide, which gives
            // two separate instances held in different fields.
            RebuySlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewMTTRebuy>(this, "RebuySlide");
            AddOnSlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewMTTAddOn>(this, "AddOnSlide");
            // The SNG form starts with the FrmCreateSNGMTT ScrollView. Every lookup from here to
            // the end belongs to that form.
            FrmCreateSNGMTT = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "FrmCreateSNGMTT");
            // STableName is a NativeEntry. The SNG form uses the S prefix to keep its names apart
            // from the cash form's TableName.
            STableName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "STableName");
            STableType1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "STableType1");
            STableType2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "STableType2");
            STableType3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "STableType3");
            STableType4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "STableType4");
            // The S-prefixed 15s, 20s and 30s pairs are the third copy of this set, after the
            // unprefixed and MTT_ ones.
            SImg15s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg15s");
            SImg15s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg15s2");
            SImg20s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg20s");
            SImg20s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg20s2");
            SImg30s = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg30s");
            SImg30s2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImg30s2");
            // SImgTexas and SImgOmaha pairs mirror the MTT form's MImgTexas and MImgOmaha pairs
            // under the S prefix.
            SImgTexas1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgTexas1");
            SImgTexas2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgTexas2");
            SImgOmaha1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgOmaha1");
            SImgOmaha2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgOmaha2");
            SImgNoLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgNoLimit1");
            SImgNoLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgNoLimit2");
            SImgPotLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgPotLimit1");
            SImgPotLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgPotLimit2");
            SImgBetLimit1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgBetLimit1");
            SImgBetLimit2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SImgBetLimit2");
            // SNGFeesFrame is a Grid holding the SNG fee entries that follow.
            SNGFeesFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "SNGFeesFrame");
            // SBuyIn, SPrize, SRebuyCost and SAddonCost are all fetched as NativeEntry.
            SBuyIn = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "SBuyIn");
            SPrize = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "SPrize");
            SRebuyCost = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "SRebuyCost");
            SAddonCost = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "SAddonCost");
            // Despite its Lbl prefix, LblRebuyEnd is looked up as a NativeEntry, so the XAML
            // element under that name must be a NativeEntry and code using the field sees an
            // entry, not a Label.
            LblRebuyEnd = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "LblRebuyEnd");
            SNgThreshold = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.NativeControls.NativeEntry>(this, "SNgThreshold");
            // BuyInSNGFrame is a Grid that comes before the four SNG RangeSliders.
            BuyInSNGFrame = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "BuyInSNGFrame");
            // AddonSNGRangeSlider, SngStartingChipsRangeSlider, SngBlindUpRangeSlider and
            // SngMinRangeSlider are the SNG form's RangeSliders, separate from the MTT ones.
            AddonSNGRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "AddonSNGRangeSlider");
            SngStartingChipsRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "SngStartingChipsRangeSlider");
            SngBlindUpRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "SngBlindUpRangeSlider");
            // SngMinRangeSlider is the last RangeSlider fetched by this method.
            SngMinRangeSlider = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.RangeSlider.Forms.RangeSlider>(this, "SngMinRangeSlider");
            // SNGBStructure and SNGBTurbo are Image pairs, parallel to MTTBStructure and
            // MTTBTurbo.
            SNGBStructure1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SNGBStructure1");
            SNGBStructure2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SNGBStructure2");
            SNGBTurbo1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SNGBTurbo1");
            SNGBTurbo2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "SNGBTurbo2");
            // SNGTableSettings is a RoundedBoxView, while GRD_SNGSettings right after it is a
            // Grid.
            SNGTableSettings = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView>(this, "SNGTableSettings");
            // GRD_SNGSettings is a Grid, fetched just before the CSTRadioButton controls.
            GRD_SNGSettings = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "GRD_SNGSettings");
            // chkBounty is a CSTRadioButton from Garmerel.Views.CocossharpGameTable.SubViews,
            // while chkBounty0 to chkBounty3 are CSTRoundRadioButton, so code must use each one as
            // its own type.
            chkBounty = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRadioButton>(this, "chkBounty");
            // chkBounty0 through chkBounty3 are four separately named CSTRoundRadioButton fields,
            // not a collection.
            chkBounty0 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRoundRadioButton>(this, "chkBounty0");
            chkBounty1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRoundRadioButton>(this, "chkBounty1");
            chkBounty2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRoundRadioButton>(this, "chkBounty2");
            chkBounty3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRoundRadioButton>(this, "chkBounty3");
            // chkAutorizedBuyin, chkGPSRestriction, chkIPRestriction and chkBreakTime are
            // CSTRadioButton. The XAML must use the same spelling, since FindByName needs an exact
            // match.
            chkAutorizedBuyin = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRadioButton>(this, "chkAutorizedBuyin");
            chkGPSRestriction = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRadioButton>(this, "chkGPSRestriction");
            chkIPRestriction = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRadioButton>(this, "chkIPRestriction");
            // chkBreakTime is the last radio button looked up before the SNG form's SubmitImage.
            chkBreakTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.CocossharpGameTable.SubViews.CSTRadioButton>(this, "chkBreakTime");
            // ImgSNGStart is the SNG form's SubmitImage, one of three SubmitImage fields next to
            // BtnStart and ImgMTTStart.
            ImgSNGStart = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.ActionButton.SubmitImage>(this, "ImgSNGStart");
            // SNGRebuySlide and SNGAddOnSlide reuse the NewMTTRebuy and NewMTTAddOn types but are
            // different named elements, so changes made through them do not reach RebuySlide or
            // AddOnSlide.
            SNGRebuySlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewMTTRebuy>(this, "SNGRebuySlide");
            SNGAddOnSlide = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Garmerel.Views.Menu.NewMTTAddOn>(this, "SNGAddOnSlide");
        }
    }
}
