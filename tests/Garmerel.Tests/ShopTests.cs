/*
 * Exercises the shop pages and the diamond-tips popup on a per-test server. The constructor logs
 * the shopper in directly and waits for the user's id and 100 diamonds before any test runs. Most
 * tests open ShopPage, wait for the chip list's two rows, then switch lists, pick rows and
 * confirm, checking the view model, the page header and the server store. Every access to
 * server.Store here holds Store.Lock. Both Until helpers poll every 50 ms up to a limit and then
 * assert, so a timeout fails at the wait itself.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels.Lobby;
using Garmerel.Views.Career;
using Garmerel.Views.Shop;
using GameServer;
using Phone;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Garmerel.Tests
{
    /// <summary>The shop on the Phone, logged in to the game server stand-in (100 diamonds, 10000 chips).</summary>
    [Collection("Phone")]
    public class ShopTests : IDisposable
    {
        readonly Server server = TestServer.Start();
        readonly User user;
        readonly Screen screen;

        public ShopTests()
        {
            lock (server.Store.Lock) user = server.Store.AddUser("shopper", "secret", "shopper@mail.com");
            // A blank page gives the tests a screen to push the shop onto.
            screen = Screen.Start(() => new ContentPage());
            PhoneDevice.Invoke(() =>
            {
                App.objMainUserViewModel = new MainUserViewModel(null, null) { UserEmail = "shopper", Password = "secret" };
                App.objMainUserViewModel.OnDirectUserLogin();
            });
            // 100 is the shopper's starting diamonds; waiting for it means CREDITINFO has arrived,
            // not just the login.
            Until(() => App.objMainUserViewModel.UserId == user.Id && App.objMainUserViewModel.PlayerDiamonds == 100);
        }

        public void Dispose()
        {
            // The constructor always assigns the view model, so no null check is needed here.
            PhoneDevice.Invoke(() => App.objMainUserViewModel.CloseSocketConnection());
            server.Stop();
        }

        [Fact]
        public void ShopListsWhatTheServerHolds()
        {
            screen.Show(() => new ShopPage());

            // The chip list loads first. BtnItem1 and btnDiamond1 then switch the page to the item
            // and diamond lists.
            var chips = Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));
            var items = screen.Run("tap BtnItem1");
            var diamonds = screen.Run("tap btnDiamond1");

            Assert.Contains("Chip1", chips);
            Assert.Contains("list ShopItemList: 5 rows", items);
            Assert.Contains("GoldCard", items);
            Assert.Contains("list ShopDiamondList: 2 rows", diamonds);
            Assert.Contains("$ 4.99", diamonds);
        }

        [Fact]
        public void BuyingAChipPackWithDiamondsLowersTheDiamondsShown()
        {
            screen.Show(() => new ShopPage());
            Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));

            var popup = screen.Run("item ShopChipList 0");
            var bought = screen.Run("tap ImgConfirm");
            // Row 0 is GoldItem at 10 diamonds, so 100 becomes 90, and the chips go from 10000 to
            // 20000.
            Until(() => App.objMainUserViewModel.PlayerDiamonds == 90);

            Assert.Contains("GoldItem", popup);
            Assert.Contains("10 diamonds", popup);
            Assert.Contains("Transaction successfull!!", bought + screen.Run("show"));
            // The header is read through PhoneDevice.Invoke, walking the page's element tree for
            // its Diamonds label.
            Assert.Equal("Diamonds 90", PhoneDevice.Invoke(() => HeaderDiamonds(screen.TopPage)));
            Assert.Equal(20000, App.objMainUserViewModel.PlayerChip);
            // After the purchase the item popup is gone from the screen.
            Assert.DoesNotContain("GoldItem", screen.Run("show"));
        }

        [Fact]
        public void APurchaseTheServerRefusesIsNotReportedAsDone()
        {
            screen.Show(() => new ShopPage());
            Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));

            screen.Run("item ShopChipList 0");
            // The server no longer knows the buyer, while the app's own check (its 100 diamonds, which the
            // CREDITINFO sent with the purchase keeps) lets the purchase go to it.
            lock (server.Store.Lock) server.Store.Users.Remove(user);
            // The wait gives the server a second to answer before the output is checked.
            var bought = screen.Run("tap ImgConfirm") + screen.Run("wait 1");

            Assert.DoesNotContain("Transaction successfull!!", bought);
            Assert.Contains("GoldItem", bought);
            lock (server.Store.Lock) Assert.Equal(10000, user.Chips);
        }

        [Fact]
        public void AnUnpaidStorePurchaseChangesNothing()
        {
            screen.Show(() => new ShopPage());
            Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));
            screen.Run("tap btnDiamond1");

            screen.Run("item ShopDiamondList 0");
            // Picking a diamond pack registers one transaction id on the server. Nothing approves
            // the store purchase, so it stays unpaid.
            Until(() => { lock (server.Store.Lock) return server.Store.TransIds.Count == 1; });
            Until(() => screen.Run("show"), s => !s.Contains("PageLoader"));
            screen.Run("wait 0.3");
            // A fresh CREDITINFO is requested so the check reads the server's current balance, not
            // a stale one.
            PhoneDevice.Invoke(() => App.objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n"));
            screen.Run("wait 0.3");

            Assert.Equal(100, App.objMainUserViewModel.PlayerDiamonds);
            lock (server.Store.Lock) Assert.Equal(100, user.Diamonds);
        }

        [Fact]
        public void APaidStorePurchaseAddsTheDiamondsAfterCreditInfo()
        {
            screen.Show(() => new ShopPage());
            Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));
            screen.Run("tap btnDiamond1");

            CrossInAppBilling.ApproveNextPurchase();
            // With the purchase approved, row 1 credits 500 diamonds: 100 becomes 600.
            screen.Run("item ShopDiamondList 1");

            Until(() => App.objMainUserViewModel.PlayerDiamonds == 600);
        }

        [Fact]
        public void BuyingAVipCardSetsTheVipTitle()
        {
            screen.Show(() => new ShopPage());
            Until(() => screen.Run("show"), s => s.Contains("list ShopChipList: 2 rows"));
            screen.Run("tap BtnItem1");

            screen.Run("item ShopItemList 2");
            // The VIP popup shows once its privilege list has all 9 rows.
            var popup = Until(() => screen.Run("show"), s => s.Contains("list PrivilegeListView: 9 rows"));
            screen.Run("tap ImgConfirm");
            // The card costs all 100 diamonds, leaving 0, and the title changes on both the client
            // and the server.
            Until(() => App.objMainUserViewModel.PlayerDiamonds == 0);

            Assert.Contains("VipItem", popup);
            Assert.Contains("Club creation limit | 1", popup);
            Assert.Equal("SilverCard", App.objMainUserViewModel.VIPTitle);
            lock (server.Store.Lock) Assert.Equal("SilverCard", user.VIPTitle);
        }

        [Fact]
        public void DimondTipsOpensWithTheShopAndItsGoldItem()
        {
            screen.Show(() => new ContentPage());
            PhoneDevice.Invoke(() => PopupNavigation.PushAsync(new DimondTips("APP")));

            // The popup opens on its gold list; lblvip and lblGold switch between the VIP and gold
            // lists.
            var gold = Until(() => screen.Run("show"), s => s.Contains("list GoldListView: 2 rows"));
            var vip = screen.Run("tap lblvip");
            var item = screen.Run("tap lblGold");
            var popup = screen.Run("item GoldListView 1");

            Assert.Contains("DimondTips", gold);
            Assert.Contains("list VIPListView: 3 rows", vip);
            Assert.Contains("GoldItem", popup);
            Assert.Contains("45 diamonds", popup);
        }

        /// <summary>The diamonds the page's header (NavigationBarTemplate) shows.</summary>
        static string HeaderDiamonds(Element element)
        {
            // Depth-first search returning the first Label whose text starts with "Diamonds", or
            // null when the tree has none.
            if (element is Label label && label.Text != null && label.Text.StartsWith("Diamonds"))
                return label.Text;
            // Children are reached through IElementController.LogicalChildren; FirstOrDefault
            // stops at the first branch that finds the label.
            return ((IElementController)element).LogicalChildren.Select(HeaderDiamonds).FirstOrDefault(t => t != null);
        }


        static void Until(Func<bool> done, double seconds = 5)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
                Thread.Sleep(50);
            // The condition is evaluated once more after the loop, so a success that lands right
            // at the deadline still passes.
            Assert.True(done());
        }

        static string Until(Func<string> read, Func<string, bool> done, double seconds = 5)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            string text = read();
            while (!done(text) && DateTime.UtcNow < end)
            {
                Thread.Sleep(50);
                text = read();
            }
            // The last text read becomes the assert message, so a failure shows what the screen
            // held.
            Assert.True(done(text), text);
            return text;
        }
    }
}
