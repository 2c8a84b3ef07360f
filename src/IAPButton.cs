/*
 * Toggles the IAP panel, sliding ShopMenuParent in from x = -1024 and back. Opening it first
 * closes an open ShopButton panel, so the two panels do not stay open together. isClicked records
 * whether the panel is open or opening; OnClick, Escape, the back button and Hide clear it before
 * starting the hide routine. While the panel is fully shown the clicker object is disabled, and
 * CurrentMenu switches between IAP and Play.
 */
using UnityEngine;
using System.Collections;

public class IAPButton : MonoBehaviour
{
    public static IAPButton Instance;
    public bool isClicked = false;
    public bool SwitchingWindow = false;

    public GameObject shopPanel;
    public GameObject shopBackground;
    public GameObject ShopMenuParent;
    public GameObject ClickerObject;

    public ButtonEventHandler BackButton;

    void Awake()
    {
        // Instance is set before the object deactivates itself, so ShopButton can reach it. Start
        // and Update do not run until something activates the object.
        Instance = this;
        gameObject.SetActive(false);
    }

    void Start()
    {
        BackButton.onTouchUpInside += (object sender, System.EventArgs e) =>
        {
            Hide();
            AudioManager.PlayButtonPress();
        };
    }

    public void OnClick()
    {
        AudioManager.PlayButtonPress();

        if (!isClicked)
        {
            isClicked = true;
            StartCoroutine(ShowShopMenu());
        }
        else
        {
            isClicked = false;
            StartCoroutine(HideShopMenu());
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && isClicked)
        {
            isClicked = false;
            StartCoroutine(HideShopMenu());
        }
    }

    public void Hide()
    {
        if (isClicked)
        {
            isClicked = false;
            StartCoroutine(HideShopMenu());
        }
    }

    IEnumerator ShowShopMenu()
    {
        // Does nothing while a message box is open, and undoes the tap.
        if (QuatenixMsgBox.IsShowingDialog()) { isClicked = false; yield break; }
        // When the store panel is open, it is hidden first and its 0.25 s slide is waited out.
        if (ShopButton.Instance.isClicked)
        {
            ShopButton.Instance.SwitchingWindow = true;
            ShopButton.Instance.Hide();
            yield return new WaitForSeconds(0.25f);
        }

        ShopMenuParent.transform.localPosition = new Vector3(-1024.0f, 0.0f, 0.0f);
        shopPanel.SetActive(true);
        shopBackground.SetActive(true);
        TweenPosition.Begin(ShopMenuParent, 0.25f, Vector3.zero).method = UITweener.Method.EaseInOut;
		ClickerEngine.GameData.CurrentMenu = ClickerEngine.MenuState.IAP;

        yield return new WaitForSeconds(0.25f);
        // isClicked may have been cleared by a close request during the wait; in that case the
        // clicker stays visible.
        if (isClicked)
        {
            ClickerObject.SetActive(false);
        }
    }

    IEnumerator HideShopMenu()
    {
        ClickerObject.SetActive(true);
		ClickerEngine.GameData.CurrentMenu = ClickerEngine.MenuState.Play;

        ShopMenuParent.transform.localPosition = Vector3.zero;
        TweenPosition.Begin(ShopMenuParent, 0.25f, new Vector3(-1024.0f, 0.0f, 0.0f)).method = UITweener.Method.EaseInOut;
        // The panels are switched off after 0.15 s, before the 0.25 s slide has finished.
        yield return new WaitForSeconds(0.15f);

        shopPanel.SetActive(false);
        shopBackground.SetActive(false);

        if (SwitchingWindow)
        {
            SwitchingWindow = false;
        }
    }
}
