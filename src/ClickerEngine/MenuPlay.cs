/*
 * Drives the main play screen of the clicker game. Each frame it spins the clicker object at a
 * speed that eases toward the current clicks per second, and it refreshes the upgrade and shop
 * alert badges. Each frame also feeds the current level into a property whose handler recolours
 * the bottom buttons and shows unlock bubbles. Pressing the clicker object records a click,
 * shrinks the object and floats the per-click gain using number objects drawn from a reusable
 * pool. A loaded bottom banner advert sets a height in dp, which becomes a world offset that
 * tweens the bottom button row above the ad; OnStart wires all of this once, and OnShow counts
 * showings to decide when to push the interstitial menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

namespace ClickerEngine
{
    public class MenuPlay : IMenu
    {
        private const float SCALE_NORMAL = 1.0f;
        /// <summary>
        /// Uniform scale the clicker object tweens to while pressed, paired with SCALE_NORMAL on
        /// release.
        /// </summary>
        private const float SCALE_PRESSED = 0.9f;
        /// <summary>
        /// Resting local y of the bottom button row with no advert; the banner offset is added to
        /// this value.
        /// </summary>
        private const float BASE_BOTTOM_BUTTON_HEIGHT = 0.92f;

        private static readonly Color BUTTON_ENABLED_COLOR = new Color(1f, 1f, 1f, 1f);
        /// <summary>
        /// Greyed, partly transparent tint for buttons whose level requirement is not met yet.
        /// </summary>
        private static readonly Color BUTTON_DISABLED_COLOR = new Color(0.5f, 0.5f, 0.5f, 0.75f);

        public UIPlayScreenButton btn_GetMore;
        public UIPlayScreenButton btn_Upgrades;
        public UIPlayScreenButton btn_Shop;
        public UIPlayScreenButton btn_FacebookSignIn;
        public UIPlayScreenButton btn_Customise;
        public UIInfoBubble InfoBubble;

        public GameObject ClickerObject;
        public ClickerObjectEventHandler m_ClickerObjectEventHandler;

        public Transform numberParent;
        public GameObject FloatingNumberPrefab;

        public GameObject BottomButtonParent;
        private Transform m_ClickerObjectTransform;

        /// <summary>
        /// Base rotation in degrees added on every update, so the object keeps turning even with no
        /// clicks.
        /// </summary>
        private float m_ClickerObjectRotateSpeed = 1;
        /// <summary>
        /// Extra rotation per update that creeps toward GameData.clicksPerSecond in steps of
        /// clickTween.
        /// </summary>
        private float m_ClickerObjectClickAdditionSpeed;
        private float clickTween = 0.01f;

        private Vector3 m_ScaleNormal;
        private Vector3 m_ScalePressed;

        private float m_TargetAdHeight;

        /// <summary>
        /// Number of showings since the interstitial menu was last considered; reset when it
        /// reaches the ad manager's threshold.
        /// </summary>
        private int m_NumTimesShown;

        /// <summary>
        /// Guards OnStart so that event hooks, the number pool and the banner are created only
        /// once, even though OnStart can run again.
        /// </summary>
        private bool m_Initialized;

        private ulong m_PreviouslyRecordedLevel;

        /// <summary>
        /// Pool of floating number objects; it grows when every entry is busy and never shrinks.
        /// </summary>
        private List<FloatUpNumbers> m_FloatingNumberList = new List<FloatUpNumbers>();

        private BannerView _PlayScreenBanner;

        // Dependency Injection
        private IInterstitialAdManager _InterstitialAdManager;

        #region Properties

        private int _PlayScreenBannerHeight;
        /// <summary>
        /// Banner height in dp; setting it passes OnPlayScreenBannerHeightChanged to
        /// ChangeAndRaise, which leads to the bottom buttons being repositioned.
        /// </summary>
        public int PlayScreenBannerHeightDP
        {
            get { return _PlayScreenBannerHeight; }
            private set { ChangeAndRaise(value, ref _PlayScreenBannerHeight, OnPlayScreenBannerHeightChanged); }
        }

        private int _BottomButtonHeight;
        /// <summary>
        /// Bottom button offset in world units derived from the banner height; its handler tweens
        /// the button row.
        /// </summary>
        public int BottomButtonHeight
        {
            get { return _BottomButtonHeight; }
            private set { ChangeAndRaise(value, ref _BottomButtonHeight, OnBottomButtonHeightChanged); }
        }

        /// <summary>
        /// Starting at ulong.MaxValue makes the first assignment in OnUpdate differ from any real
        /// level, so the unlock colours are applied on the first frame; the unlock bubbles wait for
        /// a level reached after that.
        /// </summary>
        private ulong _PlayerLevel = ulong.MaxValue;
        private bool m_PlayerLevelSeen;
        public ulong PlayerLevel
        {
            get { return _PlayerLevel; }
            private set { ChangeAndRaise(value, ref _PlayerLevel, OnPlayerLevelChanged); }
        }

        #endregion

        #region Event Handlers

        private void OnPlayScreenBannerHeightChanged()
        {
            // Converts the banner's dp height into world units, using 1280 as the camera height.
            BottomButtonHeight = CalculateButtonHeightFromAdvertHeight(PlayScreenBannerHeightDP, 1280);
        }

        private void OnBottomButtonHeightChanged()
        {
            // Scales the integer offset down by 100, so an offset of 66 moves the row to y = 0.92
            // + 0.66 = 1.58.
            var yOffsetNormalized = BottomButtonHeight * 0.01f;
            var bottomButtonMoveTo = new Vector3(0, BASE_BOTTOM_BUTTON_HEIGHT + yOffsetNormalized, 0);

            // Moves the row over a quarter second instead of snapping, because the height can
            // change when an ad loads or fails.
            var tween = TweenPosition.Begin(BottomButtonParent, 0.25f, bottomButtonMoveTo);
            tween.method = UITweener.Method.EaseInOut;
        }

        private void OnPlayerLevelChanged()
        {
            // Bubbles fire only on the exact unlock levels 1, 4 and 9, and only after the first
            // call, so loading a save already past a threshold shows nothing.
            if (m_PlayerLevelSeen && PlayerLevel == 1)
            {
                InfoBubble.Show("Shop\nUnlocked!", btn_Shop.ButtonScript.transform.position.x);
            }

            if (m_PlayerLevelSeen && PlayerLevel == 4)
            {
                InfoBubble.Show("Upgrades\nUnlocked!", btn_Upgrades.ButtonScript.transform.position.x);
            }

            if (m_PlayerLevelSeen && PlayerLevel == 9)
            {
                InfoBubble.Show("Customisation\nUnlocked!", btn_Customise.ButtonScript.transform.position.x);
            }

            // Tints are reapplied on every level change, using the same thresholds as the click
            // handlers: 1 for shop and get-more, 4 for upgrades and 9 for customise.
            btn_Shop.SetColor(PlayerLevel >= 1 ? BUTTON_ENABLED_COLOR : BUTTON_DISABLED_COLOR);
            btn_GetMore.SetColor(PlayerLevel >= 1 ? BUTTON_ENABLED_COLOR : BUTTON_DISABLED_COLOR);
            btn_Upgrades.SetColor(PlayerLevel >= 4 ? BUTTON_ENABLED_COLOR : BUTTON_DISABLED_COLOR);
            btn_Customise.SetColor(PlayerLevel >= 9 ? BUTTON_ENABLED_COLOR : BUTTON_DISABLED_COLOR);
            m_PlayerLevelSeen = true;
        }

        #endregion

        // Called From PopMenu
        public override void OnStart()
        {
            // Resolved on every OnStart, outside the init guard, so a later start picks up
            // whatever the container returns then.
            _InterstitialAdManager = PAIOCContainer.Instance.Create<IInterstitialAdManager>();

            if (!m_Initialized)
            {
                m_Initialized = true;

                // The clicker handler may be unassigned; the buttons below are not checked and
                // must be wired in the scene.
                if (m_ClickerObjectEventHandler != null)
                {
                    m_ClickerObjectEventHandler.OnMouseUpEvent += OnClickerObjectMouseUp;
                    m_ClickerObjectEventHandler.OnMouseDownEvent += OnClickerObjectMouseDown;
                }

                btn_GetMore.ButtonScript.UIItem.OnClick += btn_GetMore_OnClick;
                btn_Upgrades.ButtonScript.UIItem.OnClick += btn_Upgrades_OnClick;
                btn_Shop.ButtonScript.UIItem.OnClick += btn_Shop_OnClick;
                btn_Customise.ButtonScript.UIItem.OnClick += btn_Customise_OnClick;

                SetupClickerObject();

                // Pre-builds twelve hidden floating numbers, so early clicks reuse pooled objects
                // rather than instantiating them.
                for (var i = 0; i < 12; i++)
                {
                    CreateNewFloatNumber();
                }

                // Starts the banner load; its callbacks set PlayScreenBannerHeightDP later, once
                // the load succeeds or fails.
                CreateNewPlayScreenBanner();
            }
        }

        private void SetupClickerObject()
        {
            m_ScaleNormal = new Vector3(SCALE_NORMAL, SCALE_NORMAL, SCALE_NORMAL);
            m_ScalePressed = new Vector3(SCALE_PRESSED, SCALE_PRESSED, SCALE_PRESSED);

            SetupClickerObjectRotation();
        }

        private void SetupClickerObjectRotation()
        {
            if (ClickerObject != null)
            {
                // Caches the transform for UpdateClickerObjectRotation; if ClickerObject is
                // unassigned, this stays null.
                m_ClickerObjectTransform = ClickerObject.transform;
            }
        }

        public override void OnUpdate()
        {
            // Update clicker object speed
            UpdateClickerObjectRotation();

            // Badges are recomputed every frame, but their text is only rewritten when a count
            // changes.
            UpdateAlertBadges();

            // Assigned every frame; the level handler does its recolouring and bubble work through
            // the property setter.
            PlayerLevel = GameData.Levels.CurrentLevel.Value;

            if (Input.GetKey(KeyCode.B))
            {
                // While B is held, a new random height from 0 to 179 dp is picked each frame,
                // which moves the button row through the same path as a real advert.
                PlayScreenBannerHeightDP = UnityEngine.Random.Range(0, 180);
            }
        }

        private void UpdateClickerObjectRotation()
        {
            // Steps toward clicksPerSecond by 0.01 per frame, keeping a dead band of one step
            // above the target to stop it jittering; from 0 toward 3 clicks per second, it takes
            // about 300 frames to catch up.
            if (m_ClickerObjectClickAdditionSpeed < GameData.clicksPerSecond)
            {
                m_ClickerObjectClickAdditionSpeed += clickTween;
            }
            else if (m_ClickerObjectClickAdditionSpeed > GameData.clicksPerSecond + clickTween)
            {
                m_ClickerObjectClickAdditionSpeed -= clickTween;
            }

            // The rotation is in degrees per call around the local up axis, so the spin rate
            // depends on the frame rate.
            m_ClickerObjectTransform.Rotate(Vector3.up, m_ClickerObjectRotateSpeed + m_ClickerObjectClickAdditionSpeed);
        }

        // Called from PushMenu
        public override void OnShow()
        {
            GameData.CurrentMenu = MenuState.Play;

            m_NumTimesShown++;

            base.OnShow();

            // The counter resets once it reaches the threshold, even when the service is
            // unavailable, so the next chance comes only after another full run of showings.
            if (m_NumTimesShown >= _InterstitialAdManager.TransitionsRequiredBetweenShows)
            {
                m_NumTimesShown = 0;
                if (_InterstitialAdManager.IsServiceAvailable)
                {
                    MenuManager.Instance.PushMenu(MenuManager.Instance.ChartboostMenu);
                }
            }

            // The per-click gain string is recomputed only here, so floating numbers show the
            // value as it stood at the last showing.
            UpdateProductAccString();
            UpdateAlertBadges();
        }

        // Called from PushMenu
        public override void OnHide()
        {
            // Closes any unlock or level bubble so it is not left over another menu.
            InfoBubble.Hide();

            base.OnHide();
        }

        public override IEnumerator OnAnimatedShow()
        {
            yield return base.OnAnimatedShow();
        }

        public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            // This menu has no hide animation; the callback runs immediately, before the coroutine
            // yields.
            OnFinish.Invoke();
            yield break;
        }

        public override void OnBackButtonPressed()
        {
            // Prevents stacking a second quit dialog on top of an open one.
            if (!QuatenixMsgBox.IsShowingDialog())
            {
                QuatenixMsgBox.Show("Leaving", "Are you sure you want to quit?", QuatenixMsgBoxType.YES_NO,
                    delegate(QuatenixMsgBoxResponse response)
                    {
                        if (response == QuatenixMsgBoxResponse.YES)
                        {
                            Application.Quit();
                        }
                    });
            }
        }

        private void OnShopButtonPressed(object sender, EventArgs e)
        {
            // Runs the follow-up menu push through OnAnimatedHide; for this menu, the push happens
            // at once.
            StartCoroutine(OnAnimatedHide(delegate
            {
                MenuManager.Instance.PushShopMenu();
            }));
        }

        private void OnUpgradeButtonPressed(object sender, EventArgs e)
        {
            StartCoroutine(OnAnimatedHide(delegate
            {
                MenuManager.Instance.PushUpgradeMenu();
            }));
        }

        private void OnIAPButtonPressed(object sender, EventArgs e)
        {
            StartCoroutine(OnAnimatedHide(delegate
            {
                MenuManager.Instance.PushIAPMenu();
            }));
        }

        private void btn_GetMore_OnClick()
        {
            AudioManager.PlayButtonPress();

            // The level check is bypassed while Left Shift is held; the bubble shows the threshold
            // plus one, so a threshold of 1 reads "Level 2 required".
            if (GameData.Levels.CurrentLevel.Value < 1 && !Input.GetKey(KeyCode.LeftShift))
            {
                InfoBubble.Show("Level " + (1 + 1) + " required", btn_GetMore.ButtonScript.transform.position.x);
                return;
            }

            StartCoroutine(OnAnimatedHide(() =>
            {
                MenuManager.Instance.PushIAPMenu();
            }));
        }

        private void btn_Shop_OnClick()
        {
            AudioManager.PlayButtonPress();

            if (GameData.Levels.CurrentLevel.Value < 1 && !Input.GetKey(KeyCode.LeftShift))
            {
                InfoBubble.Show("Level " + (1 + 1) + " required", btn_Shop.ButtonScript.transform.position.x);
                return;
            }

            StartCoroutine(OnAnimatedHide(delegate
            {
                MenuManager.Instance.PushShopMenu();
            }));
        }

        private void btn_Upgrades_OnClick()
        {
            AudioManager.PlayButtonPress();

            if (GameData.Levels.CurrentLevel.Value < 4 && !Input.GetKey(KeyCode.LeftShift))
            {
                InfoBubble.Show("Level " + (4 + 1) + " required", btn_Upgrades.ButtonScript.transform.position.x);
                return;
            }

            // Passes the push method directly as the completion callback, rather than wrapping it
            // in a delegate like the other buttons do.
            StartCoroutine(OnAnimatedHide(MenuManager.Instance.PushUpgradeMenu));
        }

        private void btn_Customise_OnClick()
        {
            AudioManager.PlayButtonPress();

            // Customise needs level 9, and the bubble reads "Level 10 required" under the same
            // threshold-plus-one wording.
            if (GameData.Levels.CurrentLevel.Value < 9 && !Input.GetKey(KeyCode.LeftShift))
            {
                InfoBubble.Show("Level " + (9 + 1) + " required", btn_Customise.ButtonScript.transform.position.x);
                return;
            }

            StartCoroutine(OnAnimatedHide(delegate
            {
                MenuManager.Instance.PushCustomiseMenu();
            }));
        }

        private string GetProductAccString()
        {
            return m_ProductAccString;
        }

        private string m_ProductAccString;
        private void UpdateProductAccString()
        {
            // The base gain per click is multiplied by the click upgrade's multiplier for the
            // number of upgrades bought at index 0, then truncated to a whole number by the ulong
            // cast.
            ulong acc = (ulong) (GameData.ProductAcquiredOnClick*GameConstants.Upgrades.ClickUpgradeDefinition.GetMultiplicationForLevel(ClickGameManager.Instance.GetNumUpgradesOfIndex(0)));
            acc *= GameData.HasBlockDoubler ? (ulong) 2 : (ulong) 1;
            // The N0 format adds group separators and no decimals, so 1234.7 with the doubler
            // becomes 1234 × 2, shown as "+2,468" in cultures that use commas.
            m_ProductAccString = "+" + acc.ToString("N0");
        }

        private void OnClickerObjectMouseDown()
        {
            // Clicks are ignored while the menu is not showing or while a dialog is open; this
            // stops taps behind the quit box from scoring.
            if (IsShowing() && !QuatenixMsgBox.IsShowingDialog())
            {
                // Give player an additional product
                ClickGameManager.Instance.OnProductClicked();

                TweenScale.Begin(ClickerObject, TWEEN_SCALE_TIME, m_ScalePressed).method = UITweener.Method.EaseOut;

                // Create floating number animation above the clicker
                var newFloatNumber = GetCachedFloatNumber();
                newFloatNumber.StartFloat(GetProductAccString());
            }
        }

        /// <summary>
        /// Returns the first hidden pooled number, and creates and pools a new one only when every
        /// entry is currently floating.
        /// </summary>
        private FloatUpNumbers GetCachedFloatNumber()
        {
            FloatUpNumbers numberToReturn = null;
            for (var i = 0; i < m_FloatingNumberList.Count; i++)
            {
                if (m_FloatingNumberList[i].Hidden)
                {
                    numberToReturn = m_FloatingNumberList[i];
                    break;
                }
            }

            if (numberToReturn == null)
            {
                numberToReturn = CreateNewFloatNumber();
            }

            return numberToReturn;
        }

        private FloatUpNumbers CreateNewFloatNumber()
        {
            var numberObj = (GameObject) Instantiate(FloatingNumberPrefab);
            var newFloatNumber = numberObj.GetComponent<FloatUpNumbers>();
            // References are cached before CachedTransform is used for parenting.
            newFloatNumber.CheckCachedReferences();
            newFloatNumber.CachedTransform.parent = numberParent;
            // A new number starts hidden, so the pool lookup treats it as free.
            newFloatNumber.Hide();

            m_FloatingNumberList.Add(newFloatNumber);
            return newFloatNumber;
        }

        private void OnClickerObjectMouseUp()
        {
            // Release restores full scale without the showing or dialog check, so a press
            // interrupted by a dialog still scales back.
            TweenScale.Begin(ClickerObject, TWEEN_SCALE_TIME, m_ScaleNormal).method = UITweener.Method.EaseOut;
        }

        public override string ToString()
        {
            return string.Format("Play");
        }

        #region AdvertBanner

        /// <summary>
        /// Creates A New Advertising Banner UI Element.
        /// </summary>
        private void CreateNewPlayScreenBanner()
        {
            _PlayScreenBanner = new BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.SmartBanner,
                AdPosition.Bottom);
            _PlayScreenBanner.OnAdLoaded += OnPlayScreenBannerAdLoaded;
            _PlayScreenBanner.OnAdFailedToLoad += OnPlayScreenBannerAdFailedToLoad;
            _PlayScreenBanner.LoadAd(new AdRequest.Builder().Build());
        }

        /// <summary>
        /// A failed attempt to load an advert to the play screen.
        /// </summary>
        private void OnPlayScreenBannerAdFailedToLoad(object sender, EventArgs e)
        {
            // With no ad, the height drops to zero and the button row returns to its base
            // position.
            PlayScreenBannerHeightDP = 0;
        }

        /// <summary>
        /// The advertising banner has loaded an ad successfully adjust accordingly.
        /// </summary>
        private void OnPlayScreenBannerAdLoaded(object sender, EventArgs e)
        {
            PlayScreenBannerHeightDP = CalculateMostProbableAdvertHeightDP();
        }

        private static int CalculateMostProbableAdvertHeightDP()
        {
            const float MagicNumberDPI = 160f;
            const float MinHeightForLargeBannerDP = 720f;
            const float MinHeightForMediumBannerDP = 400f;
            const int klargeBannerHeightDP = 90;
            const int kmediumBannerHeightDP = 50;
            const int ksmallBannerHeightDP = 32;

            var deviceHeight = Screen.height; // Pixels
            // Converts the reported dpi into a density relative to 160 dpi, the usual baseline for
            // a dp.
            var deviceDensity = Screen.dpi / MagicNumberDPI; // Density

            var deviceHeightDP = deviceHeight / deviceDensity;

            if (deviceHeightDP > MinHeightForLargeBannerDP)
            {
                return klargeBannerHeightDP;
            }
            // For example, a 1920-pixel-high screen at 480 dpi has a density of 3, which gives 640
            // dp; that is over 400 but not over 720, so the medium 50 dp banner is picked.
            return deviceHeightDP > MinHeightForMediumBannerDP ? kmediumBannerHeightDP : ksmallBannerHeightDP;
        }

        /// <summary>
        /// Calculates button heights for a given banner ad height.
        /// </summary>
        private static int CalculateButtonHeightFromAdvertHeight(int advertHeightDP, int cameraHeight)
        {
            const float MagicNumberDPI = 160f;
            const float AllUISizesAreOfThisHeight = 100f;

            // Convert advertHeightDP to pixel height
            var advertHeightPhysical = advertHeightDP*(Screen.dpi/MagicNumberDPI);

            // Change to percentage of device height.
            var advertHeightPercentOfDevice = AllUISizesAreOfThisHeight/Screen.height*advertHeightPhysical;

            // Find height in world units that this percentage would be.
            var worldSpacePixelHeight = cameraHeight*(advertHeightPercentOfDevice/AllUISizesAreOfThisHeight);

            // The cast truncates, so 66.67 becomes 66.
            return (int) worldSpacePixelHeight;
        }

        #endregion

        #region AlertBadges

        public void UpdateAlertBadges()
        {
            UpdateUpgradesAlertBadge();
            UpdateShopAlertBadge();
        }

        /// <summary>
        /// Starts at -1 so the first positive count always writes the badge text; when the count
        /// falls to zero this keeps the old value, which still matches the text on the hidden
        /// badge.
        /// </summary>
        private int m_PreviousNumUpgradesAvailable = -1;
        private void UpdateUpgradesAlertBadge()
        {
            var numUpgradesAvailable = GetNumAvailableUpgrades();
            if (numUpgradesAvailable > 0)
            {
                // The active state is checked before SetActive, so the per-frame update only
                // toggles the badge when it actually changes.
                if (!btn_Upgrades.AlertSprite.gameObject.activeSelf)
                {
                    btn_Upgrades.AlertSprite.gameObject.SetActive(true);
                }

                if (numUpgradesAvailable != m_PreviousNumUpgradesAvailable)
                {
                    m_PreviousNumUpgradesAvailable = numUpgradesAvailable;
                    btn_Upgrades.AlertText.text = numUpgradesAvailable.ToString();
                }
            }
            else
            {
                if (btn_Upgrades.AlertSprite.gameObject.activeSelf)
                {
                    btn_Upgrades.AlertSprite.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Same scheme as the upgrades badge: -1 forces the first write, and the last shown count
        /// is kept while the badge is hidden.
        /// </summary>
        private int m_PreviousNumShopItemsAvailable = -1;
        private void UpdateShopAlertBadge()
        {
            var numShopItemsAvailable = GetNumAvailableShopItems();
            if (numShopItemsAvailable > 0)
            {
                if (!btn_Shop.AlertSprite.gameObject.activeSelf)
                {
                    btn_Shop.AlertSprite.gameObject.SetActive(true);
                }

                if (numShopItemsAvailable != m_PreviousNumShopItemsAvailable)
                {
                    m_PreviousNumShopItemsAvailable = numShopItemsAvailable;
                    btn_Shop.AlertText.text = numShopItemsAvailable.ToString();
                } 
            }
            else
            {
                if (btn_Shop.AlertSprite.gameObject.activeSelf)
                {
                    btn_Shop.AlertSprite.gameObject.SetActive(false);
                }
            }
        }

        private int GetNumAvailableUpgrades()
        {
            return ClickGameManager.Instance.GetTotalAffordableUpgrades();
        }

        private int GetNumAvailableShopItems()
        {
            return ClickGameManager.Instance.GetTotalAffordableShopItems();
        }

        #endregion
    }
}
