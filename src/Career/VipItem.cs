/*
 * Shows one VIP card read from a loosely typed shop item and lets the user buy it. The constructor
 * copies the item's fields into a fresh ShopPageViewModel, builds the layout, then starts the
 * privilege fetch without waiting for it. The list's rows come from CreatePrivilegeCell, which
 * picks the card's column from SelectedVIP. Buy hands the purchase to the view model, which closes
 * the popup by raising ClosePopup.
 */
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
    /// A VIP card of the shop (ShopType "CARD": SilverCard, GoldCard or PlatinumCard) with its validity,
    /// its price in diamonds and the privileges it gives (GetVIPPrivilegeList). Confirm buys it through
    /// ShopPageViewModel.PurchaseVIPCard (SubmitVIPPrivilege). Opened by ShopPage ("SHOP") and by the
    /// VIP tab of DimondTips ("CAREER").
    /// </summary>
    public class VipItem : PopupPage
    {
        /// <summary>
        /// Each popup builds its own view model, and that view model closes this popup through its
        /// ClosePopup event, which the constructor wires up.
        /// </summary>
        readonly ShopPageViewModel vm = new ShopPageViewModel();
        readonly Image ImgCard;
        readonly Label lblCard;
        readonly Label lblPrice;
        readonly ListView PrivilegeListView;
        readonly SubmitImage ImgConfirm;
        readonly SubmitImage ImgCancel;

        public VipItem(Type PageType, object Item, string FromCall) : this(Item, FromCall)
        {
        }

        /// <summary>
        /// Item is read through dynamic, so any object with ChipImage, Validity, Amount and
        /// Validity_Value members works; a missing member throws a RuntimeBinderException here,
        /// during construction.
        /// </summary>
        public VipItem(object Item, string FromCall)
        {
            dynamic ObjItem = Item;
            string Validity = ObjItem.Validity;
            // SelectedVIP is both the card name shown in lblCard and the key CreatePrivilegeCell
            // uses to choose its column, so it must be set before any cell is made.
            vm.SelectedVIP = ObjItem.ChipImage;
            vm.Pur_ImageName = ObjItem.ChipImage;
            vm.Pur_Amount = ObjItem.Amount.ToString();
            vm.Pur_Validity = ObjItem.Validity_Value;
            vm.ClosePopup += OnClosePopup;
            BindingContext = vm;

            ImgCard = new Image { Source = vm.Pur_ImageName, HeightRequest = 80 };
            lblCard = PopupLayout.Message(vm.SelectedVIP + " " + Validity);
            lblPrice = PopupLayout.Message("");
            // Bound to the view model rather than set once, so the text follows Pur_Amount
            // whenever the context reports a change; an Amount of 500 reads "500 diamonds".
            lblPrice.SetBinding(Label.TextProperty, "Pur_Amount", stringFormat: "{0} diamonds");
            // The template is a factory, so CreatePrivilegeCell runs once for each cell the list
            // creates, not once here; HeightRequest 280 fixes the list's height inside the stack.
            PrivilegeListView = new ListView
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                HeightRequest = 280,
                ItemTemplate = new DataTemplate(CreatePrivilegeCell)
            };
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
                    Spacing = 10,
                    Children =
                    {
                        ImgCard, lblCard, lblPrice, PrivilegeListView,
                        new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { ImgConfirm, ImgCancel } }
                    }
                }
            };
            // Called without await, so the popup appears at once with an empty list, and the rows
            // arrive when the fetch completes.
            BindPrivilegeList();
        }

        /// <summary>
        /// Nothing awaits this async void method, so its failures are caught here; a failed fetch
        /// leaves the list empty and only writes a trace line.
        /// </summary>
        async void BindPrivilegeList()
        {
            try
            {
                await vm.GetPrivilegeList();
                PrivilegeListView.ItemsSource = vm.PrivilegeMenuList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error VipItem-BindPrivilegeList " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// One privilege row for this card: its name, a tick where the card has it, and its value
        /// where it is counted. PrivilegeMenuList holds the three cards side by side (1 Silver,
        /// 2 Gold, 3 Platinum).
        /// </summary>
        ViewCell CreatePrivilegeCell()
        {
            // For example, "GoldCard" gives "2", so the bindings become ImageCard2 and
            // PrivilegeText2; any other name, SilverCard included, falls through to "1".
            string Column = vm.SelectedVIP == "PlatinumCard" ? "3" : vm.SelectedVIP == "GoldCard" ? "2" : "1";
            Label lblFeature = new Label { TextColor = Color.White, HorizontalOptions = LayoutOptions.StartAndExpand };
            lblFeature.SetBinding(Label.TextProperty, "FeatureName");
            Image ImgTick = new Image { Source = "IconTick2", HeightRequest = 20 };
            ImgTick.SetBinding(IsVisibleProperty, "ImageCard" + Column);
            Label lblValue = new Label { TextColor = Color.FromHex("#E5C048") };
            lblValue.SetBinding(Label.TextProperty, "PrivilegeText" + Column);
            return new ViewCell
            {
                View = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(5, 2), Children = { lblFeature, ImgTick, lblValue } }
            };
        }

        /// <summary>
        /// Buy does not close the popup itself; closing waits for the view model to raise
        /// ClosePopup.
        /// </summary>
        async void OnConfirm(TouchView sender, TouchCompletedEventArgs args)
        {
            await vm.PurchaseVIPCard();
        }

        async void OnCancel(TouchView sender, TouchCompletedEventArgs args)
        {
            await PopupNavigation.PopAsync(true);
        }

        /// <summary>
        /// Handler for vm.ClosePopup; an exception leaving an async void method reaches no caller,
        /// so PopAsync errors are traced here instead.
        /// </summary>
        async void OnClosePopup()
        {
            try
            {
                await PopupNavigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error VipItem-OnClosePopup " + ex.Message.ToString());
            }
        }
    }
}
