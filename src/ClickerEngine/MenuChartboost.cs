/*
 * Runs a holding screen that asks for an interstitial ad. While the screen is shown it listens to
 * the ad manager's display, failure and dismissal events, and it stops listening when hidden.
 * Showing starts a coroutine that begins caching and fills the label. It then requests the ad 3
 * seconds later and pops the screen after 8 more seconds if it is still the top menu. A display or
 * a failure pops the screen at once, and a dismissal starts caching the next ad.
 */
using UnityEngine;
using System.Collections;

using ClickerEngine;

namespace ClickerEngine
{
    public class MenuChartboost : IMenu
    {
        public tk2dTextMesh lbl_LoadingAd;

        private IInterstitialAdManager _InterstitialAdManager;
        
            
        
        #region MonoBehaviour

        private void Awake()
        {
            // OnShow and OnHide both use this manager, so Awake must resolve it before either one
            // runs.
            _InterstitialAdManager = PAIOCContainer.Instance.Create<IInterstitialAdManager>();
            
            ParentObject.transform.localPosition = Vector3.zero;
            // Awake hides the screen here, so it stays hidden until the menu system calls OnShow.
            OnHide();
        }

        #endregion

        #region IManagerScreen

        public override void OnShow()
        {
            // Each += here is paired with a -= in OnHide, and showing twice without hiding would
            // make each handler run twice.
            _InterstitialAdManager.InterstitialShowSuccess += OnChartboostDidDisplayInterstitial;
            _InterstitialAdManager.InterstitialShowFail += OnChartboostDidFailToLoadInterstitial;
            _InterstitialAdManager.InterstitialDismissed += OnChartboostDidDismissInterstitial;
            GameData.CurrentMenu = MenuState.Chartboost;
            StartCoroutine(OnAnimatedShow());
            
            base.OnShow();
        }
        
        public override void OnHide()
        {
            _InterstitialAdManager.InterstitialShowSuccess -= OnChartboostDidDisplayInterstitial;
            _InterstitialAdManager.InterstitialShowFail -= OnChartboostDidFailToLoadInterstitial;
            _InterstitialAdManager.InterstitialDismissed -= OnChartboostDidDismissInterstitial;
            
            base.OnHide();
        }

        public override IEnumerator OnAnimatedShow()
        {
            // Start caching!
            _InterstitialAdManager.CacheInterstitial();
            lbl_LoadingAd.text = "Loading a short advert." + System.Environment.NewLine + "Ads help us keep in business." + System.Environment.NewLine + "Thank you for your support!";

            // ShowInterstitial is called 3 seconds after CacheInterstitial, while the loading text
            // is on screen.
            yield return new WaitForSeconds(3f);
            _InterstitialAdManager.ShowInterstitial();

            yield return new WaitForSeconds(8f);
            // This is the fallback exit 11 seconds after showing, and the TopMenu check keeps it
            // from popping another menu if this screen has already gone.
            if (MenuManager.Instance.TopMenu == this)
            {
                MenuManager.Instance.PopMenu();
            }
        }

        public override string ToString()
        {
            return string.Format("Chartboost");
        }

        #endregion

        #region Chartboost Delegates

        void OnChartboostDidFailToLoadInterstitial(object sender, System.EventArgs e)
        {
            // back to main menu
            if (MenuManager.Instance.TopMenu == this)
            {
                MenuManager.Instance.PopMenu();
            }
        }

        void OnChartboostDidDisplayInterstitial(object sender, System.EventArgs e)
        {
            // back to main menu
            if (MenuManager.Instance.TopMenu == this)
            {
                MenuManager.Instance.PopMenu();
            }
        }

        void OnChartboostDidDismissInterstitial(object sender, System.EventArgs e)
        {
            // Caching again after a dismissal means the next visit can request an ad that is
            // already loading.
            _InterstitialAdManager.CacheInterstitial();
        }

        #endregion
    }
}
