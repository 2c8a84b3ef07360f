/*
 * Builds and runs the upgrades store screen. It is a scrolling column with one offline-production
 * row on top, then a click-upgrade row, then one row per generator upgrade. OnStart builds the
 * rows once and wires the back button and the billing callback. OnUpdate redraws prices, levels
 * and descriptions whenever the game manager raises its change flag. Showing and hiding slide
 * TweenParent between x = 20 and its rest position, and m_Animating blocks the back action until a
 * slide ends. Offline production is paid in gems; when gems fall short the player may buy a gem
 * pack, and a successful purchase retries the upgrade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ClickerEngine
{
    public class MenuUpgrades : IMenu
    {
        public tk2dUIScrollableArea ScrollView;
        public GameObject ScrollViewContentParent;
        public GameObject UpgradeButtonPrefab;
        public GameObject TweenParent;
        public tk2dUIButton BackButton;

        public GameObject UpgradeGridParent;
        public UIGrid UpgradeButtonGrid;
        public UILabel[] lbl_Upgrades;
        public ButtonEventHandler[] btn_Upgrades;

        /// <summary>
        /// Row for the gem-priced offline production upgrade, and the only entry ever added to
        /// m_TopUpgradeButtons.
        /// </summary>
        private UIUpgradeButtonComponent btn_OfflineProduction;

		private bool m_Initialized = false;
        /// <summary>
        /// Index 0 is the click upgrade; index i above 0 is the upgrade of generator i - 1, read
        /// from GameConstants.Upgrades.UpgradeDefinitions[i - 1]. Every refresh method depends on
        /// this order.
        /// </summary>
        private List<UIUpgradeButtonComponent> m_UpgradeButtons = new List<UIUpgradeButtonComponent>();
        /// <summary>
        /// Rows placed above the generator rows. Their count is added to m_UpgradeButtons.Count
        /// when a new row's height is computed, so a top row created after the generator loop would
        /// land below the generator rows.
        /// </summary>
        private List<UIUpgradeButtonComponent> m_TopUpgradeButtons = new List<UIUpgradeButtonComponent>();

        /// <summary>
        /// Widest a row title may be, in the text mesh's units; wider titles are scaled down to
        /// this width.
        /// </summary>
        private const float MaxWidth = 2.7f;

        /// <summary>
        /// Set when the player agreed to buy gems for the offline upgrade; OnIAPBought retries the
        /// upgrade only while it is set.
        /// </summary>
        private bool m_WaitingToBuyOfflineProduction = false;

        public override void OnStart()
        {
            // The guard keeps a second OnStart from creating a second set of rows and subscribing
            // the handlers twice.
            if (!m_Initialized)
            {
                OnHide();
                ParentObject.transform.localPosition = Vector3.zero;

                m_Initialized = true;

                BackButton.UIItem.OnClick += BackButton_onTouchUpInside;
                InitializeUpgradeButtons();
                // Runs after InitializeUpgradeButtons because it receives the already filled
                // m_UpgradeButtons list.
                ProductUpgradeEvents.HookUpgradeEvents(m_UpgradeButtons);
                // Every successful billing purchase reaches OnIAPBought, which acts only while an
                // offline upgrade is pending.
                BillingManager.Find().OnPurchaseSuccess += OnIAPBought;
            }
        }

        public override void OnUpdate()
        {
            // The shared flag is cleared after the redraw, so the rows are rebuilt once per change
            // rather than every frame.
            if(ClickGameManager.Instance.somethingChanged)
            {
                UpdateUpgradeButtons();
                ClickGameManager.Instance.somethingChanged = false;
            }
            base.OnUpdate();
        }

        public override void OnShow()
        {
            GameData.CurrentMenu = MenuState.Store;

            StartCoroutine(OnAnimatedShow());
            base.OnShow();
        }

        public override void OnHide()
        {
            base.OnHide();
        }

        void PrepareAnimation()
        {
            // Offsets the content 20 units along x so the show tween slides it back to zero;
            // OnAnimatedHide slides out to the same offset.
            TweenParent.transform.localPosition = new Vector3(20.0f, 0.0f, 0.0f);
        }

        public override IEnumerator OnAnimatedShow()
        {
            // m_Animating stays true until the base show routine finishes, which holds off
            // OnBackButtonPressed.
            m_Animating = true;

            PrepareAnimation();
            TweenPosition.Begin(TweenParent, TWEEN_TIME, Vector3.zero).method = UITweener.Method.EaseInOut;
			yield return base.OnAnimatedShow();

            m_Animating = false;
        }

        public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            m_Animating = true;

            // Waits the tween's full length before clearing m_Animating and calling OnFinish, so
            // the pop happens after the slide.
            TweenPosition.Begin(TweenParent, TWEEN_TIME, new Vector3(20.0f, 0.0f, 0.0f)).method = UITweener.Method.EaseInOut;
            yield return new WaitForSeconds(TWEEN_TIME);

            m_Animating = false;

            OnFinish();
        }

        public override void OnBackButtonPressed()
        {
            // Ignored during a slide, so repeated back presses cannot start a second hide or pop
            // the menu twice.
            if (!m_Animating)
            {
                AudioManager.PlayButtonPress();
                StartCoroutine(OnAnimatedHide(() =>
                {
                    MenuManager.Instance.PopMenu();
                }));
            }
        }

        void BackButton_onTouchUpInside()
        {
            OnBackButtonPressed();
        }

        public override string ToString()
        {
            return string.Format("Upgrades");
        }

        void InitializeUpgradeButtons()
        {
            // Created before the generator rows so it takes the top slot; its click buys the
            // upgrade with gems.
            btn_OfflineProduction = CreateUpgradeButton("12H Offline Production", "EARN +5% BLOCKS PER LEVEL WHILE AWAY.", "5%");
            btn_OfflineProduction.btn_Buy.UIItem.OnClick += btn_OfflineProduction_OnClick;
            UpdateOfflineProductionButton();

            // The loop index i equals the row's position in m_UpgradeButtons, because the list
            // starts empty and the OnStart guard lets this run once. SetupUpgradeText reads
            // m_UpgradeButtons[i] on that basis.
            for(int i = 0; i < GameConstants.Upgrades.NumGeneratorUpgradesAvailable; i++)
            {
                GameObject upgradeButton = GameObject.Instantiate(UpgradeButtonPrefab) as GameObject;
                UIUpgradeButtonComponent uiUpgradeButton = upgradeButton.GetComponent<UIUpgradeButtonComponent>();

                uiUpgradeButton.transform.parent = ScrollViewContentParent.transform;
                // Rows are 1.35 units apart below a 0.75 offset, and top rows count too. With the
                // offline row already placed, i = 0 sits at y = -0.75 - 1 * 1.35 = -2.1.
                uiUpgradeButton.transform.localPosition = new Vector3(3.5f, -0.75f - ((m_UpgradeButtons.Count + m_TopUpgradeButtons.Count) * 1.35f), 0.0f);
                // D3 pads the index to three digits, so 7 becomes "007 Shop Button".
                upgradeButton.name = i.ToString("D3") + " Shop Button";

                m_UpgradeButtons.Add(uiUpgradeButton);
                SetupUpgradeText(i);

                // The scroll length is the total row count times the 1.35 row height.
                ScrollView.ContentLength = (m_UpgradeButtons.Count + m_TopUpgradeButtons.Count) * 1.35f;
            }

            // First full refresh, which fills prices, levels and descriptions of every generator
            // and click row.
            UpdateUpgradeButtons();
        }

        /// <summary>
        /// Builds one top row. It places the row below any existing rows, adds it to
        /// m_TopUpgradeButtons, extends the scroll length, and fills the title (shrunk to
        /// MaxWidth), the description and the level text.
        /// </summary>
        UIUpgradeButtonComponent CreateUpgradeButton(string title, string desc, string level)
        {
            GameObject upgradeButton = GameObject.Instantiate(UpgradeButtonPrefab) as GameObject;
            UIUpgradeButtonComponent cmp = upgradeButton.GetComponent<UIUpgradeButtonComponent>();

            cmp.transform.parent = ScrollViewContentParent.transform;
            cmp.transform.localPosition = new Vector3(3.5f, -0.75f - ((m_UpgradeButtons.Count + m_TopUpgradeButtons.Count) * 1.35f), 0.0f);
            m_TopUpgradeButtons.Add(cmp);

            ScrollView.ContentLength = (m_UpgradeButtons.Count + m_TopUpgradeButtons.Count) * 1.35f;

            cmp.lbl_ItemTitle.text = title;
            QuatenixUtility.ScaleTextMeshForWidth(cmp.lbl_ItemTitle, MaxWidth);

            cmp.lbl_ItemDesc.text = desc;

            cmp.lbl_Level.text = level;

            return cmp;
        }

        void SetupUpgradeText(int index)
        {
            UpgradeDefinition UpgradeDef;
            // Index 0 is the click upgrade; other indices shift down by one into the generator
            // upgrade definitions, so index 3 reads UpgradeDefinitions[2].
            if (index == 0)
            {
                UpgradeDef = GameConstants.Upgrades.ClickUpgradeDefinition;
            }
            else
            {
                UpgradeDef = GameConstants.Upgrades.UpgradeDefinitions[index - 1];
            }

            // Set title
            m_UpgradeButtons[index].lbl_ItemTitle.text = UpgradeDef.Name;
            float estimatedWidth = m_UpgradeButtons[index].lbl_ItemTitle.GetEstimatedMeshBoundsForString(UpgradeDef.Name).size.x;
            // Wider titles are scaled uniformly. An estimated width of 3.6 gives a scale of 2.7 /
            // 3.6 = 0.75.
            if (estimatedWidth > MaxWidth)
            {
                m_UpgradeButtons[index].lbl_ItemTitle.scale = new Vector3(MaxWidth / estimatedWidth, MaxWidth / estimatedWidth, 1.0f);
            }

            // Set Description
            if (index > 0)
            {
                // UpdateUpgradeButtons later rewrites this description with the multiplier of the
                // next level.
                SetDescriptionForButton(m_UpgradeButtons[index], GameConstants.GeneratorDefinitions[index - 1].Name, ClickGameManager.Instance.GetProductGeneratorMultiplier(index - 1));
            }
            else
            {
                m_UpgradeButtons[index].lbl_ItemDesc.text = "INCREASES THE NUMBER OF BLOCKS EARNED PER CLICK";
            }
        }

        void UpdateUpgradeButtons()
        {
            UpdateClickerUpgradeButton();

            // Starts at 1 because row 0 is handled by UpdateClickerUpgradeButton; row i shows
            // generator upgrade i - 1.
            for (int i = 1; i < m_UpgradeButtons.Count; i++)
            {
                int index = i - 1;

                bool bCanBuy = ClickGameManager.Instance.CanBuyGeneratorUpgrade(index);
                // Current level of this generator upgrade. The description below shows the
                // multiplier for level + 1, the one the next purchase gives.
                int level = ClickGameManager.Instance.GetNumberOfGeneratorUpgrades(index);
                if (bCanBuy)
                {
                    ItemCost cost = ClickGameManager.Instance.GetGeneratorUpgradeCost(index);
                    m_UpgradeButtons[i].lbl_Level.text = "AVAILABLE";
                    SetCostForButton(m_UpgradeButtons[i], cost.Cost.ToString("N0"), cost.Currency);
                }
                else
                {
                    SetCostForButton(m_UpgradeButtons[i], "MAX LEVEL", eCurrency.BaseCurrency);

                    m_UpgradeButtons[i].lbl_Level.text = string.Empty;
                    m_UpgradeButtons[i].lbl_Level.gameObject.SetActive(false);
                    m_UpgradeButtons[i].lbl_ItemDesc.transform.localPosition = new Vector3(195.0f, 0.0f, 0.0f);
                }

                // Set Description
                SetDescriptionForButton(m_UpgradeButtons[i], GameConstants.GeneratorDefinitions[index].Name, GameConstants.Upgrades.UpgradeDefinitions[index].GetMultiplicationForLevel(level + 1));
            }
        }

        void UpdateClickerUpgradeButton()
        {
            // The upgrade count doubles as the index into Prices. At level 2 the next price is
            // Prices[2] and the label shows the multiplier for level 3.
            int level = ClickGameManager.Instance.GetNumUpgradesOfIndex(0);
            if (ClickGameManager.Instance.CheckIfCanBuy(0, level))
            {
                ItemCost nextCost = GameConstants.Upgrades.ClickUpgradeDefinition.Prices[level];
                SetCostForButton(m_UpgradeButtons[0], nextCost.Cost.ToString("N0"), nextCost.Currency);

                float nextCPC = GameConstants.Upgrades.ClickUpgradeDefinition.GetMultiplicationForLevel(level + 1);
                m_UpgradeButtons[0].lbl_Level.text = "Next: " + nextCPC.ToString("N0") + "x Click";
            }
            else
            {
                // At the maximum, the last price is used only for its currency icon beside "MAX
                // LEVEL".
                ItemCost finalCost = GameConstants.Upgrades.ClickUpgradeDefinition.Prices[GameConstants.Upgrades.ClickUpgradeDefinition.Prices.Length - 1];
                SetCostForButton(m_UpgradeButtons[0], "MAX LEVEL", finalCost.Currency);

                float currentCPC = GameConstants.Upgrades.ClickUpgradeDefinition.GetMultiplicationForLevel(level);
                m_UpgradeButtons[0].lbl_Level.text = "Max: " + currentCPC.ToString("N0") + "x Click";
            }

            // The click row's icon and description are reset on every refresh, not only at
            // creation.
            m_UpgradeButtons[0].spr_Icon.SetSprite("i-icon-clickupgrade");
            m_UpgradeButtons[0].lbl_ItemDesc.text = "INCREASES THE NUMBER OF BLOCKS EARNED PER CLICK";
        }

        void SetCostForButton(UIUpgradeButtonComponent btn, ItemCost itemCost)
        {
            // N0 adds group separators and drops decimals, so 1234567 shows as 1,234,567 under an
            // English culture.
            SetCostForButton(btn, itemCost.Cost.ToString("N0"), itemCost.Currency);
        }

        void SetCostForButton(UIUpgradeButtonComponent btn, string cost, eCurrency currencyType)
        {
            btn.lbl_ItemPrice.text = cost;
            // Only the two listed currencies change the icon; any other value leaves the previous
            // sprite in place.
            switch (currencyType)
            {
                case eCurrency.BaseCurrency:
                    btn.spr_PriceCurrency.SetSprite("icon-currency");
                    break;
                case eCurrency.IAPCurrency:
                    btn.spr_PriceCurrency.SetSprite("diamond-currency-icon");
                    break;
            }
        }

        void SetDescriptionForButton(UIUpgradeButtonComponent btn, string generatorName, float multiplier)
        {
            // The multiplier is printed with N0, so a fractional multiplier loses its decimals in
            // the text.
            btn.lbl_ItemDesc.text = multiplier.ToString("N0") + "x INCREASE IN BLOCKS FOR EACH " + generatorName.ToUpper();
        }

        void UpdateOfflineProductionButton()
        {
            int offlineProductionLevel = SaveData.UserStats.OfflineProductionLevel;
            // The last percentage is the cap, so only levels below Length - 1 are buyable. With
            // five entries, levels 0 to 3 show a price and level 4 shows MAX.
            if(offlineProductionLevel < GameConstants.OfflineProductionPercentages.Length - 1)
            {
                // Prices[level] is the cost of going from this level to the next, the same value
                // btn_OfflineProduction_OnClick charges.
                btn_OfflineProduction.lbl_ItemPrice.text = GameConstants.Upgrades.OfflineProductionUpgradeDefinition.Prices[offlineProductionLevel].Cost.ToString("N0");
                btn_OfflineProduction.lbl_Level.text = "Current: " + GameConstants.OfflineProductionPercentages[offlineProductionLevel] + "%";
            }
            else
            {
                btn_OfflineProduction.lbl_ItemPrice.text = "MAX";
                btn_OfflineProduction.lbl_Level.text = "Current: " + GameConstants.OfflineProductionPercentages[GameConstants.OfflineProductionPercentages.Length - 1] + "%";
            }
            // Offline production is priced in gems at every level, so the gem icon is set whatever
            // the level.
            btn_OfflineProduction.spr_PriceCurrency.SetSprite("diamond-currency-icon");
            btn_OfflineProduction.spr_Icon.SetSprite("i-icon-offlineprod");
        }

        void btn_OfflineProduction_OnClick()
        {
            AudioManager.PlayButtonPress();
            // Cleared first so a retry from OnIAPBought does not stay armed; only a new YES in the
            // message box sets it again.
            m_WaitingToBuyOfflineProduction = false;

            int offlineProductionLevel = SaveData.UserStats.OfflineProductionLevel;
            if(offlineProductionLevel < GameConstants.OfflineProductionPercentages.Length - 1)
            {
                ulong cost = GameConstants.Upgrades.OfflineProductionUpgradeDefinition.Prices[offlineProductionLevel].Cost;
                // The check keeps the unsigned subtraction below from going under zero.
                if (GameData.IAPCurrency.Value >= cost)
                {
                    GameData.IAPCurrency.Value -= cost;
                    // The stored percentage is read at the new level. Since the old level was
                    // below Length - 1, the new one is at most the last index.
                    SaveData.UserStats.OfflineProductionLevel += 1;
                    offlineProductionLevel = SaveData.UserStats.OfflineProductionLevel;
                    SaveData.UserStats.OfflineProductionPercent = GameConstants.OfflineProductionPercentages[offlineProductionLevel];
                    SaveData.SaveIAPCurrency();
                }
                else
                {
                    // The answer arrives later through the callback, while the refresh at the end
                    // of this method runs at once, before the player answers.
                    QuatenixMsgBox.Show("Not Enough Gems", "Would you like to buy more?", QuatenixMsgBoxType.YES_NO, (QuatenixMsgBoxResponse response) =>
                    {
                        if (response == QuatenixMsgBoxResponse.YES)
                        {
                            m_WaitingToBuyOfflineProduction = true;
                            BuyIAPForItemCost(cost);
                        }
                    });
                }
            }

            UpdateOfflineProductionButton();
        }

        void BuyIAPForItemCost(ulong cost)
        {
            BillingItem iapToBuy = null;
            // The shortfall is cost minus current gems. Packs are tested C, then B, then A, and
            // each later match replaces the earlier one, so A wins whenever it covers the
            // shortfall, then B, then C. Example: a shortfall of 50 with A = 20, B = 60, C = 200
            // picks B.
            if(GameConstants.IAPDiamondPackCReward >= cost - GameData.IAPCurrency.Value)
            {
                iapToBuy = BillingItemCollection.IAPCurrencyPackC;
            }

            if(GameConstants.IAPDiamondPackBReward >= cost - GameData.IAPCurrency.Value)
            {
                iapToBuy = BillingItemCollection.IAPCurrencyPackB;
            }

            if(GameConstants.IAPDiamondPackAReward >= cost - GameData.IAPCurrency.Value)
            {
                iapToBuy = BillingItemCollection.IAPCurrencyPackA;
            }

            // When no pack covers the shortfall, the pending flag is dropped and the IAP menu is
            // pushed instead.
            if(iapToBuy != null)
            {
                BillingManager.Find().Purchase(iapToBuy);
            }
            else
            {
                m_WaitingToBuyOfflineProduction = false;
                MenuManager.Instance.PushIAPMenu();
            }
        }

        void OnIAPBought(object sender, BillingSuccessEventArgs item)
        {
            // A successful purchase while the flag is set re-runs the click handler. It charges
            // the upgrade if the new balance covers it, and otherwise asks again.
            if (m_WaitingToBuyOfflineProduction)
            {
                btn_OfflineProduction_OnClick();
            }
        }
    }
}
