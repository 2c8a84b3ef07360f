/*
 * Runs a bare panel screen that slides PanelParent to the origin when shown. When hidden it slides
 * the panel to x=-20, waits for the tween, then pops itself. Its Awake, OnStart, OnUpdate and
 * PrepareAnimation hooks have empty bodies.
 */
using UnityEngine;
using System.Collections;

using ClickerEngine;

namespace ClickerEngine
{
    public class MenuDynamicAd : IMenu {
        
        public GameObject PanelParent;

    	#region MonoBehaviour
    	
    	private void Awake()
    	{
    	}
    	
        #endregion
    	
    	#region IManagerScreen

        public override void OnStart()
        {
        }

    	public override void OnUpdate()
    	{
    	}
    	
    	public override void OnShow()
    	{
    		// While this screen is shown, it records MenuState.IAP as the current menu.
    		GameData.CurrentMenu = MenuState.IAP;
    		StartCoroutine(OnAnimatedShow());
    		base.OnShow();
    	}
    	
    	public override void OnHide()
    	{
    		base.OnHide();
    	}

        private void PrepareAnimation()
        {
        }

        public override IEnumerator OnAnimatedShow()
        {
            PrepareAnimation();
            
            // The tween ends at the origin, so the panel's starting position comes from wherever
            // it was last left, normally x=-20 after a hide.
            TweenPosition.Begin(PanelParent, TWEEN_TIME, Vector3.zero).method = UITweener.Method.EaseInOut;

            yield return base.OnAnimatedShow();
    	}

    	public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            m_Animating = true;
            TweenPosition.Begin(PanelParent, TWEEN_TIME, new Vector3(-20f, 0, 0)).method = UITweener.Method.EaseInOut;

            // The wait matches TWEEN_TIME, so the pop in OnFinish happens only after the slide-out
            // ends.
            yield return new WaitForSeconds(TWEEN_TIME);
            m_Animating = false;

            OnFinish();
        }

        public override void OnBackButtonPressed()
        {
            // While a hide is running, m_Animating is true, so a second press is ignored instead
            // of popping the menu twice.
            if (!m_Animating)
                StartCoroutine(OnAnimatedHide(() => { MenuManager.Instance.PopMenu(); }));
        }

        private void BackButton_onTouchUpInside(object sender, System.EventArgs e)
        {
            OnBackButtonPressed();
        }

        public override string ToString()
        {
            return string.Format("Dynamic Ad");
        }
    	
    	#endregion
    }
}
