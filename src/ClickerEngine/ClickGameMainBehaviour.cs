/*
 * Runs the game loop from the scene. Awake publishes Instance, so other objects can reach this one
 * once every Awake has run. Start initialises ClickGameManager, ties the three HUD labels to
 * change events on the game values, and applies the equipped skin now and on every later equip.
 * Update forwards each frame to the manager and, once a second, turns the tap count into clicks
 * per second. On quit, everything is saved before the manager's own quit handling runs. Bounce
 * scales a target up and then back down with two tweens.
 */
using System.Collections;
using UnityEngine;

namespace ClickerEngine
{
    /// <summary>
    /// The start of the game: runs the ClickGameManager, saves on quit, keeps the HUD current and
    /// shows the equipped block skin on the clicker.
    /// </summary>
    public class ClickGameMainBehaviour : MonoBehaviour
    {
        /// <summary>
        /// A bounce takes 0.1 s up and 0.1 s back. X and Y grow to 1.3 times while Z stays 1, then
        /// the target returns to Vector3.one.
        /// </summary>
        private const float BOUNCE_TIME = 0.1f;
        private static readonly Vector3 BOUNCE_SCALE = new Vector3(1.3f, 1.3f, 1f);

        public static ClickGameMainBehaviour Instance;

        public tk2dTextMesh lbl_Blocks;
        public tk2dTextMesh lbl_Gems;
        public tk2dTextMesh lbl_Level;
        public tk2dSprite spr_Gem;
        public Renderer ClickerRenderer;

        private float m_ClickTimer;

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            // In Start, not Awake: Initialize calls back into this, shows dialogs and uses billing.
            ClickGameManager.Instance.Initialize();

            // These handlers are never unsubscribed, so the game values keep a reference to this
            // object for as long as they live.
            GameData.UnitsOfProduct.PropertyChanged += (sender, e) => UpdateBlocks();
            GameData.IAPCurrency.PropertyChanged += (sender, e) => UpdateGems();
            GameData.Levels.CurrentLevel.PropertyChanged += (sender, e) => UpdateLevel();

            // The events fire only on later changes, so the labels are filled once here with the
            // loaded values.
            UpdateBlocks();
            UpdateGems();
            UpdateLevel();

            ApplySkin(CustomisableItems.Instance.GetEquippedItem());
            CustomisableItems.Instance.OnItemEquipped += ApplySkin;
        }

        private void Update()
        {
            ClickGameManager.Instance.Update();

            // The taps of the last second become the play screen's clicks per second.
            m_ClickTimer += Time.deltaTime;
            // Subtracting 1 keeps the overshoot in the next window. For example, 0.98 + 0.05 =
            // 1.03 leaves 0.03. The clicks are copied and then zeroed, so each window starts
            // counting from nothing.
            if (m_ClickTimer >= 1f)
            {
                m_ClickTimer -= 1f;
                GameData.clicksPerSecond = GameData.clicks;
                GameData.clicks = 0;
            }
        }

        private void OnApplicationQuit()
        {
            // The game is saved before the manager's own quit step runs.
            ClickGameManager.Instance.SaveAll();
            ClickGameManager.Instance.OnApplicationQuit();
        }

        private void UpdateBlocks()
        {
            // N0 adds group separators and drops decimals, by the current culture. In en-US,
            // 1234567 shows as 1,234,567.
            lbl_Blocks.text = GameData.UnitsOfProduct.Value.ToString("N0");
        }

        private void UpdateGems()
        {
            lbl_Gems.text = GameData.IAPCurrency.Value.ToString("N0");
        }

        public void UpdateLevel()
        {
            // Levels are stored from 0 and shown from 1.
            lbl_Level.text = "Level " + (GameData.Levels.CurrentLevel.Value + 1);
        }

        public void BounceLevel()
        {
            StartCoroutine(Bounce(lbl_Level.gameObject));
        }

        public void GiveDiamondWithAnimation()
        {
            // The gem is added, counted for analytics and saved at once, before the sound and the
            // bounce.
            GameData.IAPCurrency.Value += 1;
            SaveData.AnalyticsData.GemsEarned += 1;
            SaveData.SaveIAPCurrency();

            AudioManager.PlayGiftClick();
            StartCoroutine(Bounce(spr_Gem.gameObject));
        }

        private IEnumerator Bounce(GameObject target)
        {
            TweenScale.Begin(target, BOUNCE_TIME, BOUNCE_SCALE);
            yield return new WaitForSeconds(BOUNCE_TIME);
            TweenScale.Begin(target, BOUNCE_TIME, Vector3.one);
        }

        private void ApplySkin(CustomisableItemDefinition def)
        {
            // TexturePath is loaded through Resources, so it is a path under a Resources folder
            // without the file extension.
            ClickerRenderer.material.mainTexture = Resources.Load<Texture2D>(def.TexturePath);
        }
    }
}
