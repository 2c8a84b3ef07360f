/// <summary>
/// A price: how much of which currency.
/// </summary>
public class ItemCost
{
	public eCurrency Currency;
	public ulong Cost;
}
