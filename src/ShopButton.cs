/*
 * Counterpart of IAPButton for the store panel. The panel slides in from x = 1024 on the right,
 * CurrentMenu becomes Store while it is open, and opening it first closes an open IAP panel.
 * isClicked tracks whether the panel is open or opening; OnClick toggles it, and Escape, Hide and
 * the back button clear it. Unlike IAPButton, Awake leaves the object active, so Update listens
 * for Escape from the start.
 */
using UnityEngine;
using System.Collections;

public class ShopButton : MonoBehaviour
{
    public static ShopButton Instance;
    public bool isClicked = false;
    public bool SwitchingWindow = false;

    public GameObject shopPanel;
    public GameObject shopBackground;
    public GameObject ShopMenuParent;
    public GameObject ClickerObject;
    public ButtonEventHandler BackButton;

    void Awake()
    {
        // IAPButton reaches this instance to close the store when the IAP panel opens.
        Instance = this;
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
        // Blocked by an open message box; the tap is undone so the next one opens the panel.
        if (QuatenixMsgBox.IsShowingDialog()) { isClicked = false; yield break; }
        if (IAPButton.Instance.isClicked)
        {
            IAPButton.Instance.SwitchingWindow = true;
            IAPButton.Instance.Hide();
            yield return new WaitForSeconds(0.25f);
        }

        ShopMenuParent.transform.localPosition = new Vector3(1024.0f, 0.0f, 0.0f);
        shopPanel.SetActive(true);
        shopBackground.SetActive(true);
        TweenPosition.Begin(ShopMenuParent, 0.25f, Vector3.zero).method = UITweener.Method.EaseInOut;
		ClickerEngine.GameData.CurrentMenu = ClickerEngine.MenuState.Store;

        yield return new WaitForSeconds(0.25f);
        // Skips disabling the clicker if a close request arrived during the 0.25 s wait.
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
        TweenPosition.Begin(ShopMenuParent, 0.25f, new Vector3(1024.0f, 0.0f, 0.0f)).method = UITweener.Method.EaseInOut;
        yield return new WaitForSeconds(0.15f);

        shopPanel.SetActive(false);
        shopBackground.SetActive(false);

        if (SwitchingWindow)
        {
            SwitchingWindow = false;
        }
    }
}
