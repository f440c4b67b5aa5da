/*
 * Runs a shop popup with three tabs: gold, diamond and VIP. Each tab is a frame with a list view
 * and a highlighted background image. Shop data is loaded once through the view model; the diamond
 * list is bound directly, and the gold and VIP lists are filtered by shop type. Tapping a gold or
 * VIP item opens a detail popup, while tapping a diamond item runs an in-app purchase under a
 * server-issued transaction id and passes the result to the view model. ClosedByButton, reset in
 * OnAppearing, stops OnDisappearing from raising PopupClose and popping a second time after the
 * close button has already done both.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Shop;

using Plugin.InAppBilling;

using Rg.Plugins.Popup.Services;

using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Career
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DimondTips
    {
        /// <summary>
        /// Serves as the binding context and supplies the shop data, transaction ids and purchase
        /// recording used below.
        /// </summary>
        ShopPageViewModel vm = new ShopPageViewModel();
        /// <summary>
        /// Stays null until a load succeeds; BindStandardData and BindVipData do nothing while it
        /// is null, and BindDataToListView loads only while it is null.
        /// </summary>
        Models.ShopItemsData ObjShopDetails;
        /// <summary>
        /// Tag given by the caller: "TABLE" opens on the diamond tab, and "APP" makes
        /// OnDisappearing release the page content.
        /// </summary>
        private string CallFrom;
        /// <summary>
        /// Set only by the close button; OnDisappearing reads it to avoid a second PopupClose call
        /// and pop.
        /// </summary>
        private bool ClosedByButton;

        public event CocossharpGameTable.POPUPPAGES.PopupCloseDelegate PopupClose;

        public DimondTips(string FromCall)
        {        
            CallFrom = FromCall;       

            BindingContext = vm;

            InitializeComponent();       

            // This async void call is not awaited, so the constructor continues while the data is
            // still loading and SetTab below can run while ObjShopDetails is null.
            BindDataToListView();

            if(CallFrom == "TABLE")
            {
                SetTab("DIAMOND");
            }
            
        }

        /// <summary>
        /// OnAppearing reads this: "DIAMOND" and "VIP" select that tab, and any other value leaves
        /// the current tab as it is.
        /// </summary>
        public string GlbSetTab;
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Resetting on each appearance means a later disappearance counts as not by button
            // unless the button is pressed again.
            ClosedByButton = false;
            if (GlbSetTab == "DIAMOND")
            {
                SetTab("DIAMOND");
            }
            else if (GlbSetTab == "VIP")
            {
                SetTab("VIP");
            }
        }
        
        /// <summary>
        /// Loads the shop data only if none is held yet, then binds the diamond list and the gold
        /// list; the VIP list is bound only when its tab is selected.
        /// </summary>
        public async void BindDataToListView()
        {
            try
            {
                if (ObjShopDetails == null)
                {
                    ObjShopDetails = await vm.ShowShopDetails();

                    // If ShowShopDetails returns null, this line throws and the exception is
                    // logged, and ObjShopDetails stays null so a later call tries again.
                    DiamondListView.ItemsSource = ObjShopDetails.DiamondList;

                    BindStandardData();
                }                
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-BindDataToListView " + ex.Message.ToString());
            }

        
        }

        private void Handle_VIPItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // A tap without an item opens nothing.
                if (e.Item == null)
                {
                    return;
                }
                OnVIPTap(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-Handle_VIPItemTapped " + ex.Message.ToString());
            }
        }

        private void Handle_GoldItemTapped(object sender, ItemTappedEventArgs g)
        {
            try
            {
                if (g.Item == null)
                {
                    return;
                }
                OnGoldListTap(g.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-Handle_GoldItemTapped " + ex.Message.ToString());
            }
        }
       
        private void Handle_GoldDiamondTapped(object sender, ItemTappedEventArgs g)
        {
            try
            {
                if (g.Item == null)
                {
                    return;
                }
                OnDiamondListTap(g.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-Handle_GoldDiamondTapped " + ex.Message.ToString());
            }

        }

        public async void OnGoldListTap(object GobjSetting)
        {
            try
            {
                // The dynamic cast defers the type check to run time, so an item of the wrong
                // shape throws here and is logged.
                await PopupNavigation.PushAsync(new GoldItem((dynamic)GobjSetting, "CAREER"), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-OnGoldListTap " + ex.Message.ToString());
            }
        }

        public async void OnDiamondListTap(object ObjDiamondData)
        {
            try
            {
                // The loader stays visible for the whole purchase; the finally block hides it on
                // every exit, including the early return when billing cannot connect.
                PageLoader.IsVisible = true;

                string ProductId = "";
                // On any platform other than Android or iOS, ProductId stays "".
                if (Device.RuntimePlatform == "Android")
                {                    
                    ProductId = ((dynamic)ObjDiamondData).PidPlayStore;
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    ProductId = ((dynamic)ObjDiamondData).PidAppStore;
                }

                // Without a transaction id (GetTransId answers "" when the server gave none) billing
                // is skipped entirely, so nothing is charged.
                string TransactionId = await vm.GetTransId();
                if (!string.IsNullOrEmpty(TransactionId))
                {
                    // The billing service must be connected before PurchaseAsync; if it is not
                    // connected, the method returns without purchasing.
                    var connected = await CrossInAppBilling.Current.ConnectAsync(Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase);
                    if (!connected)
                    {
                        return;
                    }
                    // The transaction id is passed as the purchase payload, and no verifier is
                    // given.
                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(ProductId, Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase, TransactionId, null);
                    // A null result, such as a cancelled purchase, records nothing.
                    if (purchase != null)
                    {
                        var Id = purchase.Id;
                        var PurchaseToken = purchase.PurchaseToken;
                        var State = purchase.State;
                        // Hands the tapped item, the purchase result, the product id and the
                        // transaction id to the view model.
                        vm.PurchaseDiamonds((dynamic)ObjDiamondData, purchase, ProductId, TransactionId);                        
                    }
                }               
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-OnDiamondListTap " + ex.Message.ToString());
            }
            finally
            {
                PageLoader.IsVisible = false;
            }

        }

        public async void OnVIPTap(object ObjSettings)
        {
            try
            {
                await PopupNavigation.PushAsync(new VipItem((dynamic)ObjSettings, "CAREER"), true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Daimond-OnVIPTap " + ex.Message.ToString());
            }
        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                // The flag is set before popping so that OnDisappearing, which runs during the
                // pop, sees it.
                ClosedByButton = true;
                PopupClose?.Invoke();
                PopupNavigation.PopAsync(true);
            }
            catch (Exception)
            {

            }
        }

        private void OnGoldTab(object sender, EventArgs args)
        {
            SetTab("GOLD");
        }

        private void OnDimondTab(object sender, EventArgs args)
        {
            SetTab("DIAMOND");
        }

        private void OnVipTab(object sender, EventArgs args)
        {
            SetTab("VIP");
        }

        /// <summary>
        /// Makes exactly one tab background opaque and one frame visible. The gold and VIP lists
        /// are rebound on every switch, while the diamond list keeps the binding made at load.
        /// Unknown values change nothing.
        /// </summary>
        private void SetTab(string v)
        {
            if (v == "GOLD")
            {
                ImgGoldTabBG.Opacity = 1;
                ImgDimondTabBG.Opacity = 0;
                ImgVIPTabBG.Opacity = 0;
                FrmGoldTab.IsVisible = true;
                FrmDiamondTab.IsVisible = false;
                FrmVIPTab.IsVisible = false;
                BindStandardData();
            }
            else if (v == "DIAMOND")
            {
                ImgGoldTabBG.Opacity = 0;
                ImgDimondTabBG.Opacity = 1;
                ImgVIPTabBG.Opacity = 0;
                FrmGoldTab.IsVisible = false;
                FrmDiamondTab.IsVisible = true;
                FrmVIPTab.IsVisible = false;
            }
            else if (v == "VIP")
            {
                ImgGoldTabBG.Opacity = 0;
                ImgDimondTabBG.Opacity = 0;
                ImgVIPTabBG.Opacity = 1;
                FrmGoldTab.IsVisible = false;
                FrmDiamondTab.IsVisible = false;
                FrmVIPTab.IsVisible = true;
                BindVipData();
            }

        }
    
        private void BindStandardData()
        {
            try
            {
                if(ObjShopDetails != null)
                {
                    if(ObjShopDetails.ChipList !=null)
                    {
                        // Only chip entries whose ShopType is "ITEM" are shown; an entry with any
                        // other type is left out of the gold tab.
                        var StandardList = ObjShopDetails.ChipList.Where(x => x.ShopType == "ITEM").ToList();

                        GoldListView.ItemsSource = StandardList;
                    }
                }               
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-BindStandardData " + ex.Message.ToString());
            }
        }

        private void BindVipData()
        {
            try
            {
                if (ObjShopDetails != null)
                {
                    if (ObjShopDetails.ItemList != null)
                    {
                        // Only item entries whose ShopType is "CARD" are shown on the VIP tab.
                        var VipData = ObjShopDetails.ItemList.Where(x => x.ShopType == "CARD").ToList();

                        VIPListView.ItemsSource = VipData;
                    }
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-BindVipData " + ex.Message.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Shows the close-application popup on the main thread instead of navigating back.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopupNavigation.PushAsync(new Views.CommanPages.CloseApplicationPopup(), true);
            });
            // Returning true suppresses the default back navigation.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // When this page disappears other than through the close button while popups remain
            // on the stack, listeners are notified and the top popup is popped without waiting.
            if (!ClosedByButton && PopupNavigation.PopupStack.Count > 0)
            {
                PopupClose?.Invoke();
                var ret = PopupNavigation.PopAsync(true);
            }

            // Only the "APP" caller clears Content here; other callers keep the page content for
            // reuse.
            if (CallFrom == "APP")
            {                
                Content = null;
            }
        }
    }
}
