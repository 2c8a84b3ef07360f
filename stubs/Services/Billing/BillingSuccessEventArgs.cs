// Stand-in for the billing service's purchase-success arguments (a store service, not rebuilt).
using System;

public class BillingSuccessEventArgs : EventArgs
{
    public BillingItem Item;
}
