using System.Collections;
using UnityEngine;

namespace ClickerEngine
{
    /// <summary>
    /// Base of every screen the MenuManager stacks. ParentObject holds the screen's visuals and is
    /// a different object from the menu's own, so coroutines keep running while it is hidden.
    /// </summary>
    public abstract class IMenu : QuatenixObservableBehaviour
    {
        protected const float TWEEN_TIME = 0.25f;
        protected const float TWEEN_SCALE_TIME = 0.1f;

        public GameObject ParentObject;

        protected bool m_Animating;

        private bool m_IsShowing;

        public bool IsShowing()
        {
            return m_IsShowing;
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnShow()
        {
            ParentObject.SetActive(true);
            m_IsShowing = true;
        }

        public virtual void OnHide()
        {
            ParentObject.SetActive(false);
            m_IsShowing = false;
        }

        /// <summary>
        /// Waits for one tween; the overrides start their tween and yield on this.
        /// </summary>
        public virtual IEnumerator OnAnimatedShow()
        {
            yield return new WaitForSeconds(TWEEN_TIME);
        }

        public virtual IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            OnFinish();
            yield break;
        }

        public virtual void OnBackButtonPressed()
        {
        }
    }
}
