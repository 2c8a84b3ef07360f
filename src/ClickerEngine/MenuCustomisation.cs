/*
 * Shows the customisation list, with one button per customisable item definition, built once on
 * first start down a scroll area. Every button is refreshed when the screen is shown and whenever
 * the current level value changes between updates. The screen slides TweenParent in from x=20 and
 * back out. m_Animating blocks back presses while either slide is running, and the menu is popped
 * only after the hide tween time has passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ClickerEngine;

namespace ClickerEngine
{
    public class MenuCustomisation : IMenu {
    	
    	// -
    	
    	public tk2dUIScrollableArea ScrollView;
    	public GameObject ScrollViewContentParent;

    	public GameObject TweenParent;
    	
    	public tk2dUIButton BackButton;
    	
    	// -
    	
    	public GameObject CustomiseButtonPrefab;

        private List<UICustomiseButtonComponent> m_CustomiseButtons = new List<UICustomiseButtonComponent>();

        // -

    	private ulong m_PrevLevel;
        /// <summary>
        /// This flag keeps OnStart setup to a single run, and without it a repeat OnStart would
        /// duplicate every button and hook the back click again.
        /// </summary>
        private bool m_Initialized = false;

        #region MonoBehaviour

        public override void OnStart()
        {
            if (!m_Initialized)
            {
                OnHide();
                ParentObject.transform.localPosition = Vector3.zero;

                m_Initialized = true;
                BackButton.UIItem.OnClick += BackButton_onTouchUpInside;

                SetupCustomiseButtons();
            }
        }

        public override void OnUpdate()
        {
            // m_PrevLevel starts at 0, so the first update refreshes the buttons unless the level
            // value is itself 0.
            if (m_PrevLevel != GameData.Levels.CurrentLevel.Value)
            {
                m_PrevLevel = GameData.Levels.CurrentLevel.Value;
                
                UpdateAllButtons();
            }
            
            base.OnUpdate();
        }

        #endregion

        #region IManagerScreen

        public override void OnShow()
        {
            GameData.CurrentMenu = MenuState.Customisation;
            StartCoroutine(OnAnimatedShow());

            UpdateAllButtons();
            
            base.OnShow();
        }
        
        public override void OnHide()
        {
            base.OnHide();
        }

        private void PrepareAnimation()
        {
            // Starting 20 units to the right lets the tween to Vector3.zero slide the panel in
            // from that side.
            TweenParent.transform.localPosition = new Vector3(20, 0, 0);
        }

        public override IEnumerator OnAnimatedShow()
        {
            m_Animating = true;
            PrepareAnimation();

            TweenPosition tween = TweenPosition.Begin(TweenParent, TWEEN_TIME, Vector3.zero);
            tween.method = UITweener.Method.EaseInOut;

            // m_Animating stays true until the base coroutine finishes, so back presses are
            // ignored during the show.
            yield return base.OnAnimatedShow();

            m_Animating = false;
        }

        public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            m_Animating = true;
            TweenPosition tween = TweenPosition.Begin(TweenParent, TWEEN_TIME, new Vector3(20, 0, 0));
            tween.method = UITweener.Method.EaseInOut;
            
            // The wait matches the tween length, so OnFinish pops the menu only after the panel
            // has slid out.
            yield return new WaitForSeconds(TWEEN_TIME);

            m_Animating = false;
            OnFinish();
        }

        public override void OnBackButtonPressed()
        {
            if (!m_Animating)
            {
                AudioManager.PlayButtonPress();
                // Nothing starts if a tween is already running, so repeated presses cannot start
                // overlapping hides or pop twice.
                StartCoroutine(OnAnimatedHide(() => { MenuManager.Instance.PopMenu(); }));
            }
        }

    	private void BackButton_onTouchUpInside()
        {
            OnBackButtonPressed();
        }

        public override string ToString()
        {
            return string.Format("Customise");
        }
        
        #endregion

        // -

        private void SetupCustomiseButtons()
        {
            BetterList<CustomisableItemDefinition> defs = CustomisableItems.Instance.GetDefinitions();
            
            for (int i = 0; i < defs.size; ++i)
            {
                // There is one clone per definition, in definition order, and the list index
                // matches the definition index.
                GameObject go = Object.Instantiate(CustomiseButtonPrefab) as GameObject;
                UICustomiseButtonComponent component = go.GetComponent<UICustomiseButtonComponent>();
                component.transform.parent = ScrollViewContentParent.transform;
                // The rows are spaced 1.35 apart, starting at -0.75, so the first three buttons
                // sit at y -0.75, -2.1 and -3.45.
                component.transform.localPosition = new Vector3(3.5f, (-0.75f) + m_CustomiseButtons.Count * -1.35f, 0);
                // The three-digit zero padding, as in "000", "001", keeps the object names in
                // creation order when sorted.
                go.name = i.ToString("D3") + " Customise Button";
                m_CustomiseButtons.Add(component);
                
                // The content length tracks the button count, for example 3 buttons give 4.05.
                ScrollView.ContentLength = m_CustomiseButtons.Count * 1.35f;
                // ActiveDef must be set before UpdateButton, which refreshes the button from it.
                component.ActiveDef = defs[i];
                component.UpdateButton();
            }
        }

        public void UpdateAllButtons()
        {
            for (int i = 0; i < m_CustomiseButtons.Count; ++i)
            {
                m_CustomiseButtons[i].UpdateButton();
            }
        }
    }
}
