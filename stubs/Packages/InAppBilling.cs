// Stand-in for Plugin.InAppBilling: the store answers unpaid (no purchase) unless a test calls CrossInAppBilling.ApproveNextPurchase().
using System;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Purchased,
        Canceled
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string Payload { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
    }

    public interface IInAppBillingVerifyPurchase
    {
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);
        Task DisconnectAsync();
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);
    }
}

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        static readonly StandInBilling implementation = new StandInBilling();
        static bool approveNext;

        public static IInAppBilling Current => implementation;

        /// <summary>For tests only: the next purchase is paid.</summary>
        public static void ApproveNextPurchase()
        {
            approveNext = true;
        }

        class StandInBilling : IInAppBilling
        {
            bool connected;

            public Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase)
            {
                connected = true;
                return Task.FromResult(true);
            }

            public Task DisconnectAsync()
            {
                connected = false;
                return Task.CompletedTask;
            }

            /// <summary>
            /// This stub contacts no store and shows no payment sheet, unlike the library, which
            /// asks the platform's store: itemType and verifyPurchase are ignored, productId and
            /// payload are echoed back, and the answer is null unless ApproveNextPurchase was
            /// called, which one purchase then uses up.
            /// </summary>
            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
            {
                if (!connected)
                    throw new InvalidOperationException("You are not connected to the billing service.");
                if (!approveNext)
                    return Task.FromResult<InAppBillingPurchase>(null);
                approveNext = false;
                return Task.FromResult(new InAppBillingPurchase
                {
                    Id = Guid.NewGuid().ToString("N"),
                    ProductId = productId,
                    Payload = payload,
                    PurchaseToken = Guid.NewGuid().ToString("N"),
                    State = PurchaseState.Purchased
                });
            }
        }
    }
}
