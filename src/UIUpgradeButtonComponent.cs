/*
 * Holds the buy button, labels and sprites of one upgrade row; MenuUpgrades creates these rows and
 * fills them in.
 */
using UnityEngine;

public class UIUpgradeButtonComponent : MonoBehaviour
{
    public tk2dUIButton btn_Buy;
    public tk2dTextMesh lbl_ItemTitle;
    public tk2dTextMesh lbl_Level;
    public tk2dTextMesh lbl_ItemDesc;
    public tk2dTextMesh lbl_ItemPrice;

    public tk2dSprite spr_Icon;
    public tk2dSprite spr_PriceBack;
    public tk2dSprite spr_PriceCurrency;
}
