/*
 * Two currency kinds: BaseCurrency has value zero and IAPCurrency has value one.
 */
using UnityEngine;

public enum eCurrency
{
    BaseCurrency,
    IAPCurrency
}
