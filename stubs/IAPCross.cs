// Stand-in for the IAPC billing plugin (in-app purchases through the app store), which can't be had
// here. Connecting and loading the inventory succeed, with no purchases; every purchase answers
// failed, unpaid, unless a test's own call has paid for that product; a product can be consumed
// only once it was paid. It answers at once.
using System;
using System.Collections.Generic;
using System.Linq;
using IAPC.Android.Util;

namespace IAPC.Android.Util
{
    public class Purchase
    {
        public Purchase(string productId)
        {
            ProductId = productId;
            Token = Guid.NewGuid().ToString();
            OriginalJson = "{\"productId\":\"" + productId + "\",\"purchaseToken\":\"" + Token + "\"}";
        }

        public string ProductId { get; }

        public string Token { get; }

        public string OriginalJson { get; }
    }

    public class SkuDetail
    {
        public string ProductId { get; set; }

        public string ItemType { get; set; }

        public string Price { get; set; }
    }
}

namespace IAPC.Android.Core
{
    public class IAPCrossResult
    {
        public IAPCrossResult(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message;
        }

        public bool IsSuccess { get; }

        public string Message { get; }
    }

    public class IAPCross
    {
        public enum FakeResults
        {
            SUCCESS
        }

        private string[] products = new string[0];
        private readonly HashSet<string> paid = new HashSet<string>();
        private readonly List<Purchase> owned = new List<Purchase>();

        public static IAPCross Instance { get; } = new IAPCross();

        public bool IsDebugEnable { get; set; }

        /// <summary>Belongs to Unity's editor, and this is no editor: it is ignored.</summary>
        public FakeResults FakeResultInEditor { get; set; }

        public bool IsConnected { get; private set; }

        public event Action<IAPCrossResult> OnConnectCompleteEvent;
        public event Action<IAPCrossResult, List<Purchase>, List<SkuDetail>> OnInventoryLoadCompleteEvent;
        public event Action<IAPCrossResult, Purchase> OnPurchaseCompleteEvent;
        public event Action<IAPCrossResult, Purchase> OnConsumeCompleteEvent;

        public void Connect(string[] productIds, string licensePublicKey)
        {
            products = productIds;
            IsConnected = true;
            OnConnectCompleteEvent?.Invoke(new IAPCrossResult(true, "connected"));
        }

        public void LoadInventory()
        {
            var details = products.Select(id => new SkuDetail { ProductId = id, ItemType = "inapp", Price = "" }).ToList();
            OnInventoryLoadCompleteEvent?.Invoke(new IAPCrossResult(true, "inventory loaded"), owned.ToList(), details);
        }

        public void Purchase(string productId, string developerPayload)
        {
            if (!paid.Remove(productId))
            {
                OnPurchaseCompleteEvent?.Invoke(new IAPCrossResult(false, "payment not completed"), null);
                return;
            }
            var purchase = new Purchase(productId);
            owned.Add(purchase);
            OnPurchaseCompleteEvent?.Invoke(new IAPCrossResult(true, "purchased"), purchase);
        }

        public void Consume(string productId)
        {
            var purchase = owned.FirstOrDefault(p => p.ProductId == productId);
            if (purchase == null)
            {
                OnConsumeCompleteEvent?.Invoke(new IAPCrossResult(false, "item not owned"), new Purchase(productId));
                return;
            }
            owned.Remove(purchase);
            OnConsumeCompleteEvent?.Invoke(new IAPCrossResult(true, "consumed"), purchase);
        }

        public void Dispose()
        {
            IsConnected = false;
            OnConnectCompleteEvent = null;
            OnInventoryLoadCompleteEvent = null;
            OnPurchaseCompleteEvent = null;
            OnConsumeCompleteEvent = null;
        }

        /// <summary>Only a test calls this: the next purchase of the product is paid.</summary>
        public void PayForTest(string productId)
        {
            paid.Add(productId);
        }
    }
}
