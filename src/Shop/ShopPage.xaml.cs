/*
 * Shows a shop page with three switchable lists (items, diamonds and chips), all filled from one
 * view-model fetch, and handles taps on them. The constructor selects the chip tab, starts the
 * fetch, and subscribes to a "SetChipActive" message that lets other code switch tabs. OnAppearing
 * fetches again while the data or any of its lists is still null. Taps routed to
 * Handle_ShopItemTapped open a popup chosen by ShopType. A diamond tap gets a transaction id,
 * connects billing, purchases with that id, passes the result to the view model, and then
 * disconnects.
 */
using Garmerel.Models;
using Garmerel.UtilityClasses;
using Garmerel.Views.Career;
using Garmerel.Views.CommanPages;
using DLToolkit.Forms.Controls;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Garmerel.ViewModels.Shop;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Shop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPage : ContentPage
    {
        /// <summary>
        /// vm serves as the binding context and supplies shop data and transaction ids; it also
        /// receives completed purchases.
        /// </summary>
        readonly ShopPageViewModel vm = new ShopPageViewModel();
        /// <summary>
        /// Holds the last fetched shop data. It stays null until the first fetch completes, and
        /// OnAppearing relies on that to decide whether to fetch again.
        /// </summary>
        ShopItemsData ObjShopDetails;

        public ShopPage()
        {
            BindingContext = vm;
            InitializeComponent();
            // Must come after InitializeComponent, because BtnTabActive sets properties on
            // controls declared in the XAML.
            BtnTabActive("CHIP");
            // BindDataToListView is async void, so the constructor returns before the lists are
            // filled.
            BindDataToListView();

            // The payload is a tab name passed straight to BtnTabActive, so only "ITEM", "DIAMOND"
            // or "CHIP" changes anything.
            MessagingCenter.Subscribe<App, string>(Application.Current, "SetChipActive", (sender, ActiveTab) =>
            {
                BtnTabActive(ActiveTab);
            });
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // The constructor's fetch is not awaited and may still be running on first
                // appearance, so a second fetch can start here. Any null among the data or its
                // three lists refetches all three lists.
                if (ObjShopDetails == null)
                {
                    BindDataToListView();
                }
                else if (ObjShopDetails.ItemList == null)
                {
                    BindDataToListView();
                }
                else if (ObjShopDetails.DiamondList == null)
                {
                    BindDataToListView();
                }
                else if (ObjShopDetails.ChipList == null)
                {
                    BindDataToListView();
                }
            }
            catch (Exception)
            {

            }
        }

        public async void BindDataToListView()
        {
            try
            {
                // If this throws, the error is traced, and ObjShopDetails and the list sources
                // keep their earlier values.
                ObjShopDetails = await vm.ShowShopDetails();
                ShopItemList.FlowItemsSource = ObjShopDetails.ItemList;
                ShopDiamondList.FlowItemsSource = ObjShopDetails.DiamondList;
                ShopChipList.FlowItemsSource = ObjShopDetails.ChipList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-BindDataToListView " + ex.Message.ToString());
            }
        }

        private void Handle_ShopItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null) return;

            OnShopItemTap(e.Item);
        }

        private async void Handle_ShopDiamondTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null) return;

                // Awaited, so this finally closes the billing connection after the purchase.
                await OnShopDiamondTap(e.Item);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-Handle_ShopDiamondTapped " + ex.Message.ToString());
            }
            finally
            {
                // Runs on every exit from the tap, including when the item is null or ConnectAsync
                // was never reached.
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }

        private async Task OnShopDiamondTap(dynamic ObjDiamondData)
        {
            try
            {
                // The loader stays visible for the whole purchase, and the finally block hides it
                // on every exit, early returns included.
                PageLoader.IsVisible = true;
                string ProductId = "";
                // On platforms other than Android and iOS, ProductId stays empty.
                if (Device.RuntimePlatform == Device.Android)
                {
                    ProductId = ObjDiamondData.PidPlayStore;
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    ProductId = ObjDiamondData.PidAppStore;
                }

                string TransactionId = await vm.GetTransId();
                // Without a transaction id the method returns before any billing connection is
                // opened.
                if (string.IsNullOrEmpty(TransactionId)) return;

                var billing = CrossInAppBilling.Current;
                var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                if (!connected) return;

                // The transaction id is passed as the purchase payload, so the same id reaches
                // both the store purchase and PurchaseDiamonds; fetching it before connecting
                // means no billing session is opened when the server gave none.
                var purchase = await billing.PurchaseAsync(ProductId, ItemType.InAppPurchase, TransactionId);
                // A null purchase means nothing is passed to PurchaseDiamonds.
                if (purchase != null)
                {
                    vm.PurchaseDiamonds(ObjDiamondData, purchase, ProductId, TransactionId);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-OnShopDiamondTap " + ex.Message.ToString());
            }
            finally
            {
                PageLoader.IsVisible = false;
            }
        }

        private async void OnShopItemTap(dynamic ObjChipData)
        {
            // ObjChipData is dynamic, so ShopType is compared at runtime. Any other ShopType value
            // opens no popup.
            if (ObjChipData.ShopType == "ITEM" || ObjChipData.ShopType == "FEATUREDITEM")
            {
                await PopupNavigation.PushAsync(new GoldItem(typeof(GoldItem), ObjChipData, "SHOP"), true);
            }
            else if (ObjChipData.ShopType == "CARD")
            {
                await PopupNavigation.PushAsync(new VipItem(typeof(VipItem), ObjChipData, "SHOP"), true);
            }
        }

        private void ImageOnItemTap(object sender, EventArgs args)
        {
            BtnTabActive("ITEM");
        }
        private void ImageOnDiamondTap(object sender, EventArgs args)
        {
            BtnTabActive("DIAMOND");
        }
        private void ImageOnChipTap(object sender, EventArgs args)
        {
            BtnTabActive("CHIP");
        }
        /// <summary>
        /// Each tab has two overlapping buttons. The selected tab hides its first button and shows
        /// its second, the other tabs do the reverse, and only the selected tab's list is visible.
        /// An unknown name leaves every control as it was.
        /// </summary>
        public void BtnTabActive(string StrBtnName)
        {
            try
            {
                if (StrBtnName == "ITEM")
                {
                    BtnItem1.Opacity = 0;
                    BtnItem2.Opacity = 1;

                    btnDiamond1.Opacity = 1;
                    btnDiamond2.Opacity = 0;

                    BtnChip1.Opacity = 1;
                    BtnChip2.Opacity = 0;

                    ShopItemList.IsVisible = true;
                    ShopDiamondList.IsVisible = false;
                    ShopChipList.IsVisible = false;
                }
                else if (StrBtnName == "DIAMOND")
                {
                    btnDiamond1.Opacity = 0;
                    btnDiamond2.Opacity = 1;

                    BtnItem1.Opacity = 1;
                    BtnItem2.Opacity = 0;

                    BtnChip1.Opacity = 1;
                    BtnChip2.Opacity = 0;

                    ShopDiamondList.IsVisible = true;
                    ShopItemList.IsVisible = false;
                    ShopChipList.IsVisible = false;
                }
                else if (StrBtnName == "CHIP")
                {
                    BtnChip1.Opacity = 0;
                    BtnChip2.Opacity = 1;

                    btnDiamond1.Opacity = 1;
                    btnDiamond2.Opacity = 0;

                    BtnItem1.Opacity = 1;
                    BtnItem2.Opacity = 0;

                    ShopDiamondList.IsVisible = false;
                    ShopItemList.IsVisible = false;
                    ShopChipList.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Shop-BtnTabActive " + ex.Message.ToString());
            }
        }
    }
}
