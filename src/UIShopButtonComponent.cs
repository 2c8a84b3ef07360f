/*
 * Holds the buy button, the blocks-per-second, title, level and price labels, and the sprites of
 * one shop row.
 */
using UnityEngine;

public class UIShopButtonComponent : MonoBehaviour
{
    public tk2dUIButton btn_Buy;
    public tk2dTextMesh lbl_BlocksPerSecond;
    public tk2dTextMesh lbl_BlocksPerSecondTitle;

    public tk2dTextMesh lbl_ItemTitle;

    public tk2dTextMesh lbl_Level;
    public tk2dTextMesh lbl_LevelTitle;
    public tk2dTextMesh lbl_ItemPrice;

    public tk2dSprite spr_Icon;
    public tk2dSprite spr_PriceBack;
    public tk2dSprite spr_PriceCurrency;
}
