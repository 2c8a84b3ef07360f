/*
 * Holds the buy button, title, description, price, best-value label and icon of one in-app
 * purchase row.
 */
using UnityEngine;

public class UIInAppComponent : MonoBehaviour
{
    public tk2dUIButton btn_Buy;
    public tk2dTextMesh lbl_Title;
    public tk2dTextMesh lbl_Desc;
    public tk2dTextMesh lbl_Price;
    public tk2dTextMesh lbl_BestValue;
    public tk2dSprite spr_Icon;
}
