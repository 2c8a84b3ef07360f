using UnityEngine;
using System.Xml.Serialization;

public enum eCurrency
{
    /// <summary>
    /// BaseCurrency is first, so a default-initialised eCurrency is BaseCurrency.
    /// </summary>
    BaseCurrency,
    IAPCurrency
}
