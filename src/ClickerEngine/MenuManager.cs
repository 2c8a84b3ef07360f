/*
 * Owns the seven screens and a stack of the ones open. Start initialises the game, calls OnStart
 * once on every screen in a fixed order, then pushes PlayMenu, which stays at the bottom. A push
 * hides the current top before showing the new one. A pop hides and removes the top, then calls
 * OnStart and OnShow on the screen that is revealed. Each frame only the top screen gets OnUpdate,
 * and Escape goes to it as a back press.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ClickerEngine
{
    /// <summary>
    /// Keeps the stack of screens: only the top one is shown, updated and told about Back.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        public static MenuManager Instance;

        public MenuPlay PlayMenu;
        public MenuShop ShopMenu;
        public MenuUpgrades UpgradeMenu;
        public MenuIAPs IAPMenu;
        public MenuCustomisation CustomiseMenu;
        public MenuChartboost ChartboostMenu;
        public MenuDynamicAd DynamicAdMenu;

        private Stack<IMenu> m_Menus = new Stack<IMenu>();

        public IMenu TopMenu
        {
            // TopMenu is null when the stack is empty. Start pushes PlayMenu, so Update, which
            // runs after Start, finds a screen.
            get { return m_Menus.Count > 0 ? m_Menus.Peek() : null; }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            // The screens read the loaded game state in OnStart (MenuShop reads saveData).
            ClickGameManager.Instance.Initialize();

            // Every one of these fields must be set, because a null entry would throw on its
            // OnStart.
            IMenu[] menus = { PlayMenu, ShopMenu, UpgradeMenu, IAPMenu, CustomiseMenu, ChartboostMenu, DynamicAdMenu };
            foreach (IMenu menu in menus)
            {
                menu.OnStart();
            }

            PushMenu(PlayMenu);
        }

        private void Update()
        {
            TopMenu.OnUpdate();

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                TopMenu.OnBackButtonPressed();
            }
        }

        public void PushMenu(IMenu menu)
        {
            if (TopMenu != null)
            {
                TopMenu.OnHide();
            }

            m_Menus.Push(menu);
            menu.OnShow();
        }

        public void PopMenu()
        {
            // Peek on an empty stack throws InvalidOperationException.
            m_Menus.Peek().OnHide();
            m_Menus.Pop();

            // The revealed screen runs OnStart again, so it can reread state that changed while it
            // was covered.
            TopMenu.OnStart();
            TopMenu.OnShow();
        }

        public void PushShopMenu()
        {
            PushMenu(ShopMenu);
        }

        public void PushUpgradeMenu()
        {
            PushMenu(UpgradeMenu);
        }

        public void PushIAPMenu()
        {
            PushMenu(IAPMenu);
        }

        public void PushCustomiseMenu()
        {
            PushMenu(CustomiseMenu);
        }
    }
}
