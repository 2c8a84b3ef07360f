// Stand-in for the billing service's product (a store service, not rebuilt): name, price and the bought event.
using System;

public class BillingItem
{
    public string Name;
    public string Price;

    public event Action OnBought;

    public BillingItem(string name, string price)
    {
        Name = name;
        Price = price;
    }

    // Raised only by BillingManager.CompletePurchase, i.e. by a test.
    internal void RaiseBought()
    {
        if (OnBought != null)
        {
            OnBought();
        }
    }
}
