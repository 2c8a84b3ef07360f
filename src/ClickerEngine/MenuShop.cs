/*
 * Runs the shop screen as a scrolling list of fifteen generator buttons, built once on the first
 * start. Each button shows a name, a production rate after upgrades, a cost and how many are
 * owned. The labels are rewritten when the menu shows, and during update whenever the game
 * manager's change flag is set; this menu then clears that flag. Showing and hiding slide a tween
 * parent between 20 units to the right and its rest position. The back button pops the menu only
 * after the slide-out ends, and it ignores presses while an animation runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ClickerEngine
{
    public class MenuShop : IMenu
    {
        public tk2dUIScrollableArea ScrollView;
        public GameObject ScrollViewContentParent;
        public GameObject GeneratorButtonPrefab;
        public GameObject TweenParent;
        public tk2dUIButton BackButton;
        public UIGrid GeneratorButtonGrid;
        public UILabel[] lbl_Generator;
        public ButtonEventHandler[] btn_Generators;
        public GeneratorUIButton[] GeneratorButtons;
        private bool m_Initialized = false;
        private List<UIShopButtonComponent> m_ShopButtons = new List<UIShopButtonComponent>();

        /// <summary>
        /// Widest a generator title may be drawn; longer names are scaled down to fit.
        /// </summary>
        private const float MaxWidth = 2.7f;

        // Called From PopMenu
        public override void OnStart()
        {
            if (!m_Initialized)
            {
                // On first start, the menu is hidden and its parent is reset to the origin before
                // anything is built.
                this.OnHide();
                this.ParentObject.transform.localPosition = Vector3.zero;
                m_Initialized = true;

                if (BackButton != null)
                {
                    this.BackButton.UIItem.OnClick += this.BackButton_onTouchUpInside;
                }
                InitializeGeneratorButtons();

                // The generator events are hooked to the buttons only after all fifteen exist in
                // m_ShopButtons.
                ProductGeneratorEvents.HookGeneratorEvents(m_ShopButtons);
            }
        }

        public override void OnUpdate()
        {
            // The flag is shared through the game manager and cleared here after refreshing, so
            // each change triggers a single relabel.
            if (ClickGameManager.Instance.somethingChanged)
            {
                UpdateGeneratorButtons();
                ClickGameManager.Instance.somethingChanged = false;
            }

            base.OnUpdate();
        }

        // Called from PushMenu
        public override void OnShow()
        {
            UpdateGeneratorButtons();
            GameData.CurrentMenu = MenuState.Store;
            // The slide-in starts as a coroutine, so base.OnShow runs straight away rather than
            // after the tween.
            this.StartCoroutine(this.OnAnimatedShow());
            base.OnShow();
        }

        // Called from PushMenu
        public override void OnHide()
        {
            base.OnHide();
        }

        private void PrepareAnimation()
        {
            // Offsets the content 20 units to the right so the show tween slides it in to zero.
            this.TweenParent.transform.localPosition = new Vector3(20, 0, 0);
        }

        public override IEnumerator OnAnimatedShow()
        {
            m_Animating = true;
            this.PrepareAnimation();
            TweenPosition.Begin(TweenParent, TWEEN_TIME, Vector3.zero).method = UITweener.Method.EaseInOut;
            yield return base.OnAnimatedShow();
            m_Animating = false;
        }

        public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            m_Animating = true;
            var tween = TweenPosition.Begin(TweenParent, TWEEN_TIME, new Vector3(20, 0));
            tween.method = UITweener.Method.EaseInOut;
            // Waits the full tween time before running the callback, so the pop happens only after
            // the slide-out finishes.
            yield return new WaitForSeconds(TWEEN_TIME);
            m_Animating = false;
            OnFinish.Invoke();
        }

        public override void OnBackButtonPressed()
        {
            // Ignoring presses mid-animation stops one back press from starting a second hide and
            // popping twice.
            if (!m_Animating)
            {
                AudioManager.PlayButtonPress();
                this.StartCoroutine(this.OnAnimatedHide(delegate
                {
                    MenuManager.Instance.PopMenu();
                }));
            }
        }

        private void BackButton_onTouchUpInside()
        {
            this.OnBackButtonPressed();
        }

        public override string ToString()
        {
            return string.Format("Shop");
        }

        private void InitializeGeneratorButtons()
        {
            for (var i = 0; i < 15; i++)
            {
                var generatorButtonPrefabInstance = (GameObject)Instantiate(GeneratorButtonPrefab);
                var shopButtonComponent = generatorButtonPrefabInstance.GetComponent<UIShopButtonComponent>();
                shopButtonComponent.transform.parent = ScrollViewContentParent.transform;
                // Rows are spaced 1.35 units apart starting at -0.75, so row 2 sits at y = -0.75 -
                // 2.70 = -3.45.
                shopButtonComponent.transform.localPosition = new Vector3(3.5f, -0.75f + (i*-1.35f), 0);
                // The D3 format zero-pads to three digits, giving names such as "007 Shop Button".
                generatorButtonPrefabInstance.name = i.ToString("D3") + " Shop Button";

                m_ShopButtons.Add(shopButtonComponent);

                // After the loop this ends at 15 × 1.35 = 20.25, the height of all rows.
                ScrollView.ContentLength = (i + 1) * 1.35f;

                SetupGeneratorText(i);
            }

            UpdateGeneratorButtons();
        }

        private void SetupGeneratorText(int index)
        {
            m_ShopButtons[index].lbl_ItemTitle.text = GameConstants.GeneratorDefinitions[index].Name; 
            QuatenixUtility.ScaleTextMeshForWidth(m_ShopButtons[index].lbl_ItemTitle, MaxWidth);

            m_ShopButtons[index].lbl_BlocksPerSecond.text = "+" + GetGeneratorBlocksPerSecond(index);
            QuatenixUtility.ScaleTextMeshForWidth(m_ShopButtons[index].lbl_BlocksPerSecond, 1.2f);
            // The rate label is first fitted to a width of 1.2, then capped at a 0.8 scale, so
            // short values do not grow larger than that.
            if (m_ShopButtons[index].lbl_BlocksPerSecond.scale.x > 0.8f)
            {
                m_ShopButtons[index].lbl_BlocksPerSecond.scale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }

        private void UpdateGeneratorButtons()
        {
            var instance = ClickGameManager.Instance;
            if (instance != null)
            {
                for (var i = 0; i < m_ShopButtons.Count; i++)
                {
                    // Runs the full text setup on every refresh, because the rate depends on the
                    // current upgrade count.
                    SetupGeneratorText(i);
                    m_ShopButtons[i].lbl_ItemPrice.text = instance.GetGeneratorCost(i).ToString("N0");
                    m_ShopButtons[i].lbl_Level.text = instance.GetNumGeneratorsOfIndex(i).ToString("N0");
                }
            }
        }

        private string GetGeneratorBlocksPerSecond(int index)
        {
            var generatorData = GameConstants.GeneratorDefinitions[index];
            float blocksPerSecond = generatorData.ProductionPerSecond;

            var upgradeData = GameConstants.Upgrades.UpgradeDefinitions[index];

            // The multiplier uses the upgrade definition at index but reads the owned count at
            // index + 1.
            blocksPerSecond *= upgradeData.GetMultiplicationForLevel(ClickGameManager.Instance.saveData.numberOfUpgrades[index + 1]);
            var floatIntDifference = blocksPerSecond - (int)blocksPerSecond;
            // Shows one decimal only when there is a real fraction: 2.5 gives "2.5", while 3.0004
            // falls under 0.001 and gives "3".
            if (floatIntDifference > 0.001f)
            {
                return blocksPerSecond.ToString("N1");
            }
            return blocksPerSecond.ToString("N0");
        }
    }
}
