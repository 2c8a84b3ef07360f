// Stand-in for the billing service (a store service, not rebuilt): every purchase answers unpaid and credits nothing; only a test's own call pays.
using System;
using UnityEngine;

public class BillingManager
{
    private static BillingManager instance;

    public event EventHandler<BillingSuccessEventArgs> OnPurchaseSuccess;

    // Raised after a paid purchase, when a store sends its refreshed item data.
    public event EventHandler OnIAPDataRecieved;

    private BillingManager()
    {
    }

    // The item of the last Purchase call (tests).
    internal BillingItem LastRequested { get; private set; }

    public static BillingManager Find()
    {
        if (instance == null)
        {
            instance = new BillingManager();
        }
        return instance;
    }

    public void Purchase(BillingItem item)
    {
        LastRequested = item;
        Debug.Log("[billing] purchase of " + item.Name + " (" + item.Price + ") asked: the store stand-in answers unpaid");
    }

    // Tests only: the store's answer "paid" - the item's OnBought first, then OnPurchaseSuccess,
    // then the refreshed item data.
    internal void CompletePurchase(BillingItem item)
    {
        Debug.Log("[billing] purchase of " + item.Name + " (" + item.Price + ") completed by a test");
        item.RaiseBought();
        if (OnPurchaseSuccess != null)
        {
            OnPurchaseSuccess(this, new BillingSuccessEventArgs { Item = item });
        }
        if (OnIAPDataRecieved != null)
        {
            OnIAPDataRecieved(this, EventArgs.Empty);
        }
    }
}
