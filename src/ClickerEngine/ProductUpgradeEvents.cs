/*
 * Wires up to thirteen upgrade shop buttons to upgrade purchases. HookUpgradeEvents attaches a
 * click handler to each button present, and each handler asks ClickGameManager.Instance to buy the
 * upgrade type matching its position, so the button at index 2 buys Level3Upgrade. Unlike the
 * generator hooks, a shorter list is accepted and only the buttons it holds are wired, with no
 * state kept between calls.
 */
namespace ClickerEngine
{
	using System.Collections.Generic;
    #region Upgrades
    public class ProductUpgradeEvents
    {

        #region Engine
        /// <summary>
        /// The first button is hooked without a check, so the list must be non-null and non-empty;
        /// each later button is hooked only if Count exceeds its index. Example: a list of five
        /// wires buttons 0 to 4 and skips the rest, and any entry past index 12 is never hooked.
        /// Handlers are added with +=, so repeated calls subscribe again.
        /// </summary>
        public static void HookUpgradeEvents( List<UIUpgradeButtonComponent> UpgradeButtons )
        {
            UpgradeButtons[0].btn_Buy.UIItem.OnClick += OnUpgrade1Pressed;
            if (UpgradeButtons.Count>1)
                UpgradeButtons[1].btn_Buy.UIItem.OnClick += OnUpgrade2Pressed;
            if (UpgradeButtons.Count > 2)
                UpgradeButtons[2].btn_Buy.UIItem.OnClick += OnUpgrade3Pressed;
            if (UpgradeButtons.Count > 3)
                UpgradeButtons[3].btn_Buy.UIItem.OnClick += OnUpgrade4Pressed;
            if (UpgradeButtons.Count > 4)
                UpgradeButtons[4].btn_Buy.UIItem.OnClick += OnUpgrade5Pressed;
            if (UpgradeButtons.Count > 5)
                UpgradeButtons[5].btn_Buy.UIItem.OnClick += OnUpgrade6Pressed;
            if (UpgradeButtons.Count > 6)
                UpgradeButtons[6].btn_Buy.UIItem.OnClick += OnUpgrade7Pressed;
            if (UpgradeButtons.Count > 7)
                UpgradeButtons[7].btn_Buy.UIItem.OnClick += OnUpgrade8Pressed;
            if (UpgradeButtons.Count > 8)
                UpgradeButtons[8].btn_Buy.UIItem.OnClick += OnUpgrade9Pressed;
            if (UpgradeButtons.Count > 9)
                UpgradeButtons[9].btn_Buy.UIItem.OnClick += OnUpgrade10Pressed;
            if (UpgradeButtons.Count > 10)
                UpgradeButtons[10].btn_Buy.UIItem.OnClick += OnUpgrade11Pressed;
            if (UpgradeButtons.Count > 11)
                UpgradeButtons[11].btn_Buy.UIItem.OnClick += OnUpgrade12Pressed;
            if (UpgradeButtons.Count > 12)
                UpgradeButtons[12].btn_Buy.UIItem.OnClick += OnUpgrade13Pressed;
        }
        #region Input Methodes
        static void OnUpgrade1Pressed()
        {
			// Only this first upgrade passes true; all other handlers call OnBuyUpgrade with no
			// argument and get its default.
			ClickGameManager.Instance.OnBuyUpgrade<Level1Upgrade>(true);
        }
        static void OnUpgrade2Pressed()
        {
            // The remaining handlers differ only in the upgrade type they pass.
            ClickGameManager.Instance.OnBuyUpgrade<Level2Upgrade>();
        }
        static void OnUpgrade3Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level3Upgrade>();
        }
        static void OnUpgrade4Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level4Upgrade>();
        }
        static void OnUpgrade5Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level5Upgrade>();
        }
        static void OnUpgrade6Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level6Upgrade>();
        }
        static void OnUpgrade7Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level7Upgrade>();
        }
        static void OnUpgrade8Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level8Upgrade>();
        }
        static void OnUpgrade9Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level9Upgrade>();
        }
        static void OnUpgrade10Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level10Upgrade>();
        }
        static void OnUpgrade11Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level11Upgrade>();
        }
        static void OnUpgrade12Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level12Upgrade>();
        }
        static void OnUpgrade13Pressed()
        {
            ClickGameManager.Instance.OnBuyUpgrade<Level13Upgrade>();
        }
        #endregion
        #endregion
    }
    #endregion
}
