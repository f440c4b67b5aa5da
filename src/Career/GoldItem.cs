using System;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Shop;
using Garmerel.Views.ActionButton;
using Garmerel.Views.CommanPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TouchEffect;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace Garmerel.Views.Career
{
    /// <summary>
    /// A chip pack or item of the shop (ShopType "ITEM" or "FEATUREDITEM") with its price in diamonds.
    /// Confirm buys it through ShopPageViewModel.PurchaseShopItem, which closes this popup once the
    /// server took the order or the diamonds do not reach. Opened by ShopPage ("SHOP") and by the
    /// gold tab of DimondTips ("CAREER").
    /// </summary>
    public class GoldItem : PopupPage
    {
        readonly ShopPageViewModel vm = new ShopPageViewModel();
        readonly Image ImgItem;
        readonly Label lblItem;
        readonly Label lblPrice;
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgCancel;

        public GoldItem(Type PageType, object Item, string FromCall) : this(Item, FromCall)
        {
        }

        public GoldItem(object Item, string FromCall)
        {
            dynamic ObjItem = Item;
            vm.Pur_ImageName = ObjItem.ChipImage;
            vm.Pur_Text = ObjItem.Value;
            vm.Pur_Count = ObjItem.Chip_Value.ToString();
            vm.Pur_Amount = ObjItem.Amount.ToString();
            vm.Pur_Validity = ObjItem.Validity_Value;
            vm.Pur_ShopType = ObjItem.ShopType;
            // The server books a featured item (emoji, time bank) under its name, by the pack's count.
            vm.Pur_HeaderName = ObjItem.ChipImage;
            vm.Pur_Quantity = ObjItem.Value;
            vm.ClosePopup += OnClosePopup;
            BindingContext = vm;

            ImgItem = new Image { Source = vm.Pur_ImageName, HeightRequest = 80 };
            lblItem = PopupLayout.Message(vm.Pur_ShopType == "ITEM"
                ? Convert.ToDouble(vm.Pur_Count).ToString("N0") + " chips"
                : vm.Pur_Text + " " + vm.Pur_ImageName);
            lblPrice = PopupLayout.Message("");
            lblPrice.SetBinding(Label.TextProperty, "Pur_Amount", stringFormat: "{0} diamonds");
            ImgConfirm = PopupLayout.Button("Buy", OnConfirm);
            ImgCancel = PopupLayout.Button("Cancel", OnCancel);
            Content = new Frame
            {
                BackgroundColor = Color.FromHex("#202736"),
                CornerRadius = 8,
                Margin = 30,
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Padding = 20,
                    Spacing = 15,
                    Children =
                    {
                        ImgItem, lblItem, lblPrice,
                        new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { ImgConfirm, ImgCancel } }
                    }
                }
            };
        }

        async void OnConfirm(TouchView sender, TouchCompletedEventArgs args)
        {
            await vm.PurchaseShopItem();
        }

        async void OnCancel(TouchView sender, TouchCompletedEventArgs args)
        {
            await PopupNavigation.PopAsync(true);
        }

        async void OnClosePopup()
        {
            try
            {
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GoldItem-OnClosePopup " + ex.Message.ToString());
            }
        }
    }
}
