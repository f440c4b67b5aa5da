/*
 * Shows a popup listing blind levels, filtered by LevelID "1" for Standard or "5" for Turbo. The
 * constructor uses the structure type to choose between the Standard/Turbo tabs and a single fixed
 * label. OnAppearing loads all rows from the view model into _AllBlindList, and every later bind
 * filters that cached list. The tabs call SetTab, which swaps the tab background opacities and
 * rebinds.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.CommanPages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.NewTable
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlindStructurePopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        ViewModels.NewTable.CreateTableViewModel vm = new ViewModels.NewTable.CreateTableViewModel();
        /// <summary>
        /// Holds the result of ShowBlindDetails and is null until the first load finishes, so any
        /// bind before then leaves the list unchanged.
        /// </summary>
        IEnumerable<ViewModels.NewTable.CreateTableViewModel.AllBlindList> _AllBlindList;
        /// <summary>
        /// Compared as a string once data arrives, so a non-string value falls through to Standard
        /// rows.
        /// </summary>
        object BlindSType;

        public BlindStructurePopup(dynamic CurrentLvl, dynamic BStructureType)
        {
            // Set before InitializeComponent so XAML bindings resolve against vm from the start.
            this.BindingContext = vm;
            InitializeComponent();
            BlindSType = BStructureType;
            if (CurrentLvl.ToString().Trim() != "") 
            { 
                // Keeps only the first two slash-separated parts, so "3/12/x" becomes "3/12".
                // Input without a slash makes Level[1] throw.
                string[] Level = CurrentLvl.Split('/');
                vm.CurrentLevel = Level[0] + "/" + Level[1];
            }

            if (BStructureType == "")
            {
                vm.IsVisibleTab = true;
                // Runs before any data is loaded, so here it only sets the tab images. Rows appear
                // later, when OnAppearing's load calls BindStandardData.
                SetTab("S");
            }else if(BStructureType != "")
            {
                vm.IsVisibleTab = false;
                if(BStructureType == "1")
                    lblStandardTab1.Text = "Standard";
                else
                    lblStandardTab1.Text = "Turbo";
            }
            
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            BindDataToListView();
        }

        /// <summary>
        /// Because this is async void, callers cannot await it. Failures are only logged, and the
        /// list keeps its previous items.
        /// </summary>
        public async void BindDataToListView()
        {
            try
            {
                _AllBlindList = await vm.ShowBlindDetails();
                // A fixed Turbo structure ("5") shows its own rows; otherwise Standard.
                if (BlindSType as string == "5")
                    BindTurboData();
                else
                    BindStandardData();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Blind-BindDataToListView " + ex.Message.ToString());
            }
        }

        void BindStandardData()
        {
            if (_AllBlindList != null)
            {
                var stdList = _AllBlindList.Where(x => x.LevelID == "1").ToList();
                BlindListView.ItemsSource = stdList;
                // Scrolls back to the first row so that switching tabs starts at the top.
                BlindListView.ScrollTo(stdList.FirstOrDefault(), position: ScrollToPosition.Start, animated: false);
            }
        }
        void BindTurboData()
        {
            if (_AllBlindList != null)
            {
                var turboList = _AllBlindList.Where(x => x.LevelID == "5").ToList();
                BlindListView.ItemsSource = turboList;
                BlindListView.ScrollTo(turboList.FirstOrDefault(), position: ScrollToPosition.Start, animated: false);
            }
        }
        void OnStandardTab(object sender, EventArgs args)
        {
            SetTab("S");
        }
        void OnTurboTab(object sender, EventArgs args)
        {
            SetTab("T");
        }
        public void SetTab(string Header)
        {
            try
            {
                // Any other header value changes nothing.
                if (Header == "S")
                {
                    ImgStandardTabBG.Opacity = 1;
                    ImgTurboTabBG.Opacity = 0;            
                    BindStandardData();
                }
                else if (Header == "T")
                {
                    ImgTurboTabBG.Opacity = 1;
                    ImgStandardTabBG.Opacity = 0;
                    BindTurboData();
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error NewTable-SetTab " + ex.Message.ToString());
            }
        }
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup());
            });
            // Returning true marks the back press as handled, so the system does not pop this
            // page.
            return true;
        }
    }
}
