/*
 * Shows a store screen listing an optional video reward button and then nine purchase buttons in a
 * scroll area. The first OnStart builds these rows once, hooks purchase events to the components
 * and sets icons by index, and every OnStart ends by hiding the screen. While the screen is shown,
 * it listens for the video manager's cache and reward events. A click on the video button either
 * plays a ready video, or marks the button as loading and caches one. The cache callbacks then
 * play the video or report a failure, but only if some button was waiting. The panel slides in
 * from x=-20 and slides out again before the menu is popped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ClickerEngine;

namespace ClickerEngine
{
    public class MenuIAPs : IMenu {
        
        public tk2dUIScrollableArea ScrollView;
        public GameObject ScrollViewContentParent;
        public tk2dUIButton BackButton;
        public GameObject IAPPanelParent;

        // -

        public GameObject IAPButtonPrefab;
        public GameObject VideoButtonPrefab;

        // -

        private List<UIInAppComponent> m_InAppComponents = new List<UIInAppComponent>();
        private List<UIVideoButtonComponent> m_VideoButtonComponents = new List<UIVideoButtonComponent>();

        // -

        private IAPUIButton[] IAPButtons;
    	public UIGrid IAPButtonGrid;

        /// <summary>
        /// This is the vertical spacing between rows, used both for positions and for the scroll
        /// content length.
        /// </summary>
        private float IAPButtonYOffset = 1.35f;
        /// <summary>
        /// This extra gap is added only once at least one purchase button already exists.
        /// </summary>
        private const float FirstButtonOffset = 0.2f;
        private bool m_Initialized = false;

        private IVideoAdManager _VideoAdManager;

        #region MonoBehaviour

        private void Awake()
        {
            // This runs in Awake, ahead of OnStart, where the per-component event hooks are added.
            IAPEvents.HookIAPOnBoughtHandlers();
    	}

        public override void OnStart()
        {
            // The manager is resolved on every OnStart, before the guard, because
            // GenerateIAPButtons here and the subscriptions in OnShow/OnHide read it.
            _VideoAdManager = PAIOCContainer.Instance.Create<IVideoAdManager>();
            
            ParentObject.transform.localPosition = Vector3.zero;
            if (!m_Initialized)
            {
                m_Initialized = true;

                // The back button is optional, and the click is hooked only when one is assigned.
                if (BackButton != null)
                {
                    BackButton.UIItem.OnClick += BackButton_onTouchUpInside;
                }

                GenerateIAPButtons();
                IAPEvents.HookIAPEvents(m_InAppComponents);

                // These index lookups need the nine components made by GenerateIAPButtons, and
                // index 1 keeps the prefab's own icon.
                m_InAppComponents[0].spr_Icon.SetSprite("i-icon-blockdoubler");
                m_InAppComponents[2].spr_Icon.SetSprite("icon-currency-iap-2");
                m_InAppComponents[3].spr_Icon.SetSprite("icon-currency-iap-3");
                m_InAppComponents[4].spr_Icon.SetSprite("icon-currency-iap-4");
                m_InAppComponents[5].spr_Icon.SetSprite("icon-currency-iap-5");
                m_InAppComponents[6].spr_Icon.SetSprite("diamond-1");
                m_InAppComponents[7].spr_Icon.SetSprite("diamond-2");
                m_InAppComponents[8].spr_Icon.SetSprite("diamond-3");

                // -
            }

            OnHide();
        }

        private void GenerateIAPButtons()
        {
            // The video button is created first, so when the service is available it takes the top
            // row.
            if (_VideoAdManager.IsServiceAvailable)
            {
                CreateVideoButton();
            }

            if (IAPButtonPrefab != null)
            {
                for (int i = 0; i < 9; ++i)
                {
                    CreateIAPButton();
                }
            }
        } 
        
        private void CreateIAPButton()
        {
            int numIAPs = m_InAppComponents.Count;
            int numVideos = m_VideoButtonComponents.Count;
            float offset = GetButtonOffset();

            UIInAppComponent iap = CloneComponent<UIInAppComponent>(IAPButtonPrefab, numIAPs.ToString("D3") + " IAP Button");
            iap.transform.parent = ScrollViewContentParent.transform;
            // Tracing with a video row: video y=-0.75, first purchase y=-2.1 (offset still 0),
            // second y=-0.75-2.7-0.2=-3.65, so the 0.2 gap appears after the first purchase row.
            iap.transform.localPosition = new Vector3(3.5f, (-0.75f) + (numIAPs + numVideos) * -IAPButtonYOffset - offset, 0);
            // This gives the length after adding the new row, for example 0.2 + 3*1.35 = 4.25 once
            // the second purchase row exists.
            ScrollView.ContentLength = offset + (numVideos + numIAPs + 1) * IAPButtonYOffset;
            m_InAppComponents.Add(iap);
        }
        
        private void CreateVideoButton()
        {
            int numIAPs = m_InAppComponents.Count;
            int numVideos = m_VideoButtonComponents.Count;
            float offset = GetButtonOffset();
            
            UIVideoButtonComponent videoComponent = CloneComponent<UIVideoButtonComponent>(VideoButtonPrefab, "Video Reward");
            videoComponent.transform.parent = ScrollViewContentParent.transform;
            videoComponent.transform.localPosition = new Vector3(3.5f, (-0.75f) + (numIAPs + numVideos) * -IAPButtonYOffset - offset, 0);
            videoComponent.lbl_Title.text = _VideoAdManager.GetRewardQuantity() + " Free Gems";
            ScrollView.ContentLength = offset + (numVideos + numIAPs + 1) * IAPButtonYOffset;
            // The lambda captures this particular component, so OnVideoButtonClick knows which
            // button to mark as loading.
            videoComponent.btn_Buy.UIItem.OnClick += () => { OnVideoButtonClick(videoComponent); };
            
            m_VideoButtonComponents.Add(videoComponent);
        }

        private float GetButtonOffset()
        {
            // This returns 0.2 only when a purchase button already exists, so the offset applies
            // from the second purchase row onward.
            return m_InAppComponents.Count > 0 ? FirstButtonOffset : 0f;
        }

        private T CloneComponent<T>(GameObject obj, string name) where T : MonoBehaviour
        {
            // The clone keeps the prefab's components, and the method returns the first component
            // of type T found on it.
            GameObject go = Object.Instantiate(obj) as GameObject;
            go.name = name;
            return go.GetComponent<T>();
        }

        public override void OnUpdate()
    	{
        }

        #endregion

        #region IManagerScreen

        public override void OnShow()
        {
            // These subscriptions are removed again in OnHide, so the video callbacks act only
            // while the store is shown.
            _VideoAdManager.VideoCacheSuccess += OnVideoCacheSuccess;
            _VideoAdManager.VideoCacheFail += OnVideoCacheFail;
            _VideoAdManager.VideoRewardGained += OnVideoRewardGained;
            
            GameData.CurrentMenu = MenuState.IAP;
            StartCoroutine(OnAnimatedShow());
            
            base.OnShow();
        }
        
        public override void OnHide()
        {
            _VideoAdManager.VideoCacheSuccess -= OnVideoCacheSuccess;
            _VideoAdManager.VideoCacheFail -= OnVideoCacheFail;
            _VideoAdManager.VideoRewardGained -= OnVideoRewardGained;
            
            base.OnHide();
        }

        public override void OnBackButtonPressed()
        {
            if (!m_Animating)
            {
                AudioManager.PlayButtonPress();
                // PopMenu is passed as a method group, so it runs only after the slide-out wait
                // ends.
                StartCoroutine(OnAnimatedHide(MenuManager.Instance.PopMenu));
            }
        }

        private void BackButton_onTouchUpInside()
        {
            OnBackButtonPressed();
        }

        public override string ToString()
        {
            return string.Format("IAP");
        }
        
    	#endregion

        #region Video Button

        private void OnVideoButtonClick(UIVideoButtonComponent component)
        {
            if (!_VideoAdManager.IsVideoAvailable())
            {
                // The Loading flag records that a player is waiting, which the cache callbacks
                // check before showing a video or a message.
                component.Loading = true;
                _VideoAdManager.CacheVideo();
            }
            else
            {
                _VideoAdManager.ShowVideo();            
            }
        }
        
        void OnVideoCacheSuccess(object sender, System.EventArgs e)
        {
            // All loading flags are cleared, but ShowVideo is called only once, even if several
            // buttons were waiting.
            bool hasButtons = false;
            foreach (UIVideoButtonComponent component in m_VideoButtonComponents)
            {
                if (component.Loading)
                {
                    component.Loading = false;
                    hasButtons = true;
                }
            }

            if (hasButtons)
            {
                _VideoAdManager.ShowVideo(); 
            }
        }

        void OnVideoCacheFail(object sender, System.EventArgs e)
        {
            bool hasButtons = false;
            foreach (UIVideoButtonComponent component in m_VideoButtonComponents)
            {
                if (component.Loading)
                {
                    component.Loading = false;
                    hasButtons = true;
                }
            }
            if (hasButtons)
            {
                // The message appears only when a click was waiting, so a failed cache with no
                // button loading shows nothing.
                QuatenixMsgBox.Show("Rewarded Video", "Sorry! The video failed to load.");
            }
        }

        void OnVideoRewardGained(object sender, VideoRewardGainedEventArgs e)
        {
            QuatenixMsgBox.Show("Video Reward", "You received a reward of " + e.RewardQuantity + " Gems!");
            // The currency is increased first and then saved, so the reward is written out right
            // after it is granted.
            GameData.IAPCurrency.Value += e.RewardQuantity;
            SaveData.SaveIAPCurrency();
        }
        
        #endregion
        
        #region IAP Button

        private void PrepareAnimation()
        {
            // Starting at x=-20 makes the show tween slide the panel in from the left to the
            // origin.
            IAPPanelParent.transform.localPosition = new Vector3(-20, 0, 0);
        }

        public override IEnumerator OnAnimatedShow()
        {
            m_Animating = true;
            PrepareAnimation();

            TweenPosition tween = TweenPosition.Begin(IAPPanelParent, TWEEN_TIME, Vector3.zero);
            tween.method = UITweener.Method.EaseInOut;

            yield return base.OnAnimatedShow();
            
            m_Animating = false;
        }
        
        public override IEnumerator OnAnimatedHide(System.Action OnFinish)
        {
            m_Animating = true;
            TweenPosition tween = TweenPosition.Begin(IAPPanelParent, TWEEN_TIME, new Vector3(-20, 0, 0));
            tween.method = UITweener.Method.EaseInOut;

            // The wait matches TWEEN_TIME, and m_Animating is cleared before OnFinish, which pops
            // the menu.
            yield return new WaitForSeconds(TWEEN_TIME);

            m_Animating = false;
            OnFinish();
        }
        
        #endregion
    }
}
