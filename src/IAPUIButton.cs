/*
 * Holds the click handler, icon and labels of one IAP purchase row.
 */
using UnityEngine;

public class IAPUIButton : MonoBehaviour
{
    public ButtonEventHandler BtnHandler;
    public UISprite IAPIcon;
    public UILabel CurrencyLabel;
    public UILabel PriceLabel;
}
