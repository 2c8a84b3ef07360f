/// <summary>
/// The nine store items: each has the store's product id and the price shown on its button.
/// </summary>
public static class BillingItemCollection
{
	public static readonly BillingItem IAPBlockDoubler = new BillingItem( "blockdoubler", "$2.99" );

	public static readonly BillingItem GiftPackA = new BillingItem( "giftpack_a", "$0.99" );
	public static readonly BillingItem GiftPackB = new BillingItem( "giftpack_b", "$1.99" );
	public static readonly BillingItem GiftPackC = new BillingItem( "giftpack_c", "$4.99" );
	public static readonly BillingItem GiftPackD = new BillingItem( "giftpack_d", "$9.99" );
	public static readonly BillingItem GiftPackE = new BillingItem( "giftpack_e", "$19.99" );

	public static readonly BillingItem IAPCurrencyPackA = new BillingItem( "gempack_a", "$0.99" );
	public static readonly BillingItem IAPCurrencyPackB = new BillingItem( "gempack_b", "$2.99" );
	public static readonly BillingItem IAPCurrencyPackC = new BillingItem( "gempack_c", "$6.99" );
}
