/*
 * Draws one customisable item row from ActiveDef and routes its button press to CustomisableItems.
 * After each press it asks the customise menu to redraw all its rows. UpdateButton shows the price
 * (or FREE or OWNED), and then either the unlock text or the action button, depending on the
 * player's level.
 */
using UnityEngine;
using ClickerEngine;

public class UICustomiseButtonComponent : MonoBehaviour
{
    public tk2dUIButton ButtonScript;
    public tk2dTextMesh lbl_BuyButtonText;
    public tk2dTextMesh lbl_ItemTitle;
    public tk2dTextMesh lbl_UnlockText;
    public tk2dTextMesh lbl_ItemPrice;
    public tk2dSprite spr_PriceCurrency;
    public tk2dSprite spr_Icon;

    public CustomisableItemDefinition ActiveDef;

    void Awake()
    {
        // ActiveDef is read when the button is pressed, not when the handler is hooked, so it may
        // be assigned after Awake.
        ButtonScript.UIItem.OnClick += HandleOnClick;
    }

    void HandleOnClick()
    {
        AudioManager.PlayButtonPress();
        CustomisableItems.Instance.CustomisableItemClicked(ActiveDef);
        ClickerEngine.MenuManager.Instance.CustomiseMenu.UpdateAllButtons();        
    }

    public void UpdateButton()
    {
        spr_Icon.SetSprite(ActiveDef.IconName);
        lbl_ItemTitle.text = ActiveDef.DisplayName;

        if (ActiveDef.ItemState == CustomisableItemState.NotBought)
        {
            // A zero cost shows FREE; any item not in the NotBought state shows OWNED regardless
            // of price.
            if (ActiveDef.Price.Cost > 0)
            {
                lbl_ItemPrice.text = ActiveDef.Price.Cost.ToString("N0");
            }
            else
            {
                lbl_ItemPrice.text = "FREE";
            }
        }
        else
        {
            lbl_ItemPrice.text = "OWNED";
        }

        // The level needed is lowered by one before it is compared with CurrentLevel, in signed
        // numbers so that a LevelRequired of 0 is open from the start.
        if ((long)ClickerEngine.GameData.Levels.CurrentLevel.Value >= ActiveDef.LevelRequired - 1)
        {
            // Example: a LevelRequired of 5 shows the button once CurrentLevel reaches 4.
            lbl_UnlockText.gameObject.SetActive(false);
            ButtonScript.gameObject.SetActive(true);

            // States other than the three listed leave the button text unchanged.
            if (ActiveDef.ItemState == CustomisableItemState.NotBought)
            {
                lbl_BuyButtonText.text = "GET";
            }
            else if (ActiveDef.ItemState == CustomisableItemState.Bought)
            {
                lbl_BuyButtonText.text = "EQUIP";
            }
            else if (ActiveDef.ItemState == CustomisableItemState.Equipped)
            {
                lbl_BuyButtonText.text = "EQUIPPED";
            }
        }
        else
        {
            lbl_UnlockText.gameObject.SetActive(true);
            ButtonScript.gameObject.SetActive(false);

            // The text shows LevelRequired as stored, not the lowered value used in the check.
            lbl_UnlockText.text = "Requires level " + ActiveDef.LevelRequired;
        }
    }
}
