// The host's part: Unity would load this game's scene from its scene file, which is not here, so the
// scene is built in code: the objects, their components and wired fields, and the row prefabs.
using System;
using System.Reflection;
using ClickerEngine;
using UnityEngine;

/// <summary>
/// Build runs once, filling Block on the way. The rest of the class is helpers that make children
/// under a parent and wire their public fields.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Block is null until Build sets it. Build sets it before the menus and slide panels that copy
    /// it into their ClickerObject fields.
    /// </summary>
    public static GameObject Block { get; private set; }

    /// <summary>
    /// Builds the scene inactive, then activates it: every Awake runs before any Start.
    /// </summary>
    public static GameObject Build()
    {
        var scene = new GameObject("Scene");
        scene.SetActive(false);

        var prefabs = Child(scene, "Prefabs");
        // Prefabs stays inactive even after the scene is switched on. The templates under it never
        // get Awake or OnEnable themselves; only copies made from them do.
        prefabs.SetActive(false);
        var floatingNumber = Child(prefabs, "FloatingNumber");
        // Fill is not run on FloatingNumber. Only the three cached fields set here are wired, and
        // its other public fields keep whatever the class gives them.
        var number = floatingNumber.AddComponent<FloatUpNumbers>();
        number.CachedLabel = floatingNumber.AddComponent<tk2dTextMesh>();
        number.CachedGameObject = floatingNumber;
        number.CachedTransform = floatingNumber.transform;

        Block = Child(scene, "Block");
        var blockEvents = Block.AddComponent<ClickerObjectEventHandler>();
        var blockRenderer = Block.AddComponent<Renderer>();

        // The preset runs before Fill, so ClickerRenderer is already set. Fill then leaves it
        // alone instead of making a new child Renderer.
        var main = Add<ClickGameMainBehaviour>(scene, "Main", m => m.ClickerRenderer = blockRenderer);
        var audio = main.gameObject.AddComponent<AudioManager>();
        // AudioManager goes on Main's own object through AddComponent, not through Add, so it has
        // to be filled by hand.
        Fill(audio);
        audio.ButtonPressClip = Resources.Load<AudioClip>("Sounds/ButtonPress");
        audio.GiftClickClip = Resources.Load<AudioClip>("Sounds/GiftClick");

        var msgBox = Add<QuatenixMsgBox>(scene, "MsgBox");
        // Fill made these parts next to DialogParent. Moving them under it lets DialogParent's
        // active flag show or hide the whole dialog.
        foreach (Component part in new Component[] { msgBox.lbl_Title, msgBox.lbl_Message, msgBox.btn_Yes, msgBox.btn_No, msgBox.btn_Ok })
        {
            part.transform.parent = msgBox.DialogParent.transform;
        }

        // The manager object is made directly and never filled. Each screen field below is
        // assigned by hand, and MenuManager.Start needs all seven.
        var menus = new GameObject("MenuManager");
        menus.transform.parent = scene.transform;
        var manager = menus.AddComponent<MenuManager>();
        // Presetting these fields makes PlayMenu share the clicker object, its event handler and
        // the number template instead of getting new empty children from Fill.
        manager.PlayMenu = Add<MenuPlay>(menus, "PlayMenu", m =>
        {
            m.ClickerObject = Block;
            m.m_ClickerObjectEventHandler = blockEvents;
            m.FloatingNumberPrefab = floatingNumber;
        });
        foreach (var button in new[] { manager.PlayMenu.btn_Shop, manager.PlayMenu.btn_Upgrades, manager.PlayMenu.btn_GetMore, manager.PlayMenu.btn_Customise })
        {
            // Fill's recursion gave each button its own AlertText and AlertSprite as separate
            // children. Putting the text under the sprite hides it whenever the sprite is hidden.
            button.AlertText.transform.parent = button.AlertSprite.transform;
        }
        // Each row template is built by Prefab under the inactive Prefabs object, and its
        // GameObject becomes the screen's prefab field.
        manager.ShopMenu = Add<MenuShop>(menus, "ShopMenu", m => m.GeneratorButtonPrefab = Prefab<UIShopButtonComponent>(prefabs, "GeneratorButton"));
        manager.UpgradeMenu = Add<MenuUpgrades>(menus, "UpgradeMenu", m => m.UpgradeButtonPrefab = Prefab<UIUpgradeButtonComponent>(prefabs, "UpgradeButton"));
        manager.IAPMenu = Add<MenuIAPs>(menus, "IAPMenu", m =>
        {
            m.IAPButtonPrefab = Prefab<UIInAppComponent>(prefabs, "IAPButton");
            m.VideoButtonPrefab = Prefab<UIVideoButtonComponent>(prefabs, "VideoButton");
        });
        manager.CustomiseMenu = Add<MenuCustomisation>(menus, "CustomiseMenu", m => m.CustomiseButtonPrefab = Prefab<UICustomiseButtonComponent>(prefabs, "CustomiseButton"));
        // These two screens get no preset, so every part they have comes from Fill.
        manager.ChartboostMenu = Add<MenuChartboost>(menus, "ChartboostMenu");
        manager.DynamicAdMenu = Add<MenuDynamicAd>(menus, "DynamicAdMenu");

        AddSlidePanel<ShopButton>(scene, "ShopButton");
        AddSlidePanel<IAPButton>(scene, "IAPButton");

        // Everything that becomes active here gets Awake and OnEnable, depth-first. The Prefabs
        // subtree is left out because it is still inactive.
        scene.SetActive(true);
        return scene;
    }

    /// <summary>
    /// ShopButton and IAPButton: the panel starts closed and holds its back button.
    /// </summary>
    private static void AddSlidePanel<T>(GameObject scene, string name) where T : MonoBehaviour
    {
        // Reflection is used because T only promises MonoBehaviour. T must have public instance
        // fields named ClickerObject, shopPanel, BackButton and shopBackground. GetField returns
        // null for a missing name, and the next call on it throws.
        var slide = Add<T>(scene, name, s => typeof(T).GetField("ClickerObject").SetValue(s, Block));
        var panel = (GameObject)typeof(T).GetField("shopPanel").GetValue(slide);
        var back = (Component)typeof(T).GetField("BackButton").GetValue(slide);
        // Fill placed the back button beside the panel. Moving it into the panel means it shows
        // only while the panel is open.
        back.transform.parent = panel.transform;
        panel.SetActive(false);
        ((GameObject)typeof(T).GetField("shopBackground").GetValue(slide)).SetActive(false);
    }

    private static GameObject Prefab<T>(GameObject prefabs, string name) where T : Component
    {
        // The template is made under the inactive Prefabs object, so it never receives Awake
        // itself.
        return Add<T>(prefabs, name).gameObject;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Unity's parent setter keeps the world position. For a new object at the origin, that
        // leaves it at the origin.
        go.transform.parent = parent.transform;
        return go;
    }

    private static T Add<T>(GameObject parent, string name, Action<T> preset = null) where T : Component
    {
        var component = Child(parent, name).AddComponent<T>();
        // The preset runs before Fill, so fields it assigns are no longer null and Fill skips
        // them.
        if (preset != null)
        {
            preset(component);
        }
        Fill(component);
        return component;
    }

    /// <summary>
    /// Fills a component's empty public object fields with new child objects named after the
    /// fields; a screen's parts go under its ParentObject (its visuals).
    /// </summary>
    private static void Fill(Component component)
    {
        var under = component.gameObject;
        var menu = component as IMenu;
        // A screen keeps a ParentObject that was already set. Otherwise it gets a new child, and
        // all generated parts go under it.
        if (menu != null)
        {
            if (menu.ParentObject == null)
            {
                menu.ParentObject = Child(under, "ParentObject");
            }
            under = menu.ParentObject;
        }

        // Only public instance fields are touched. Any that already hold a value are kept, whether
        // the value came from a preset or an initializer.
        foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(component) != null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(component, Child(under, field.Name));
            }
            else if (field.FieldType == typeof(Transform))
            {
                field.SetValue(component, Child(under, field.Name).transform);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
            {
                var part = Child(under, field.Name).AddComponent(field.FieldType);
                field.SetValue(component, part);
                Fill(part);
            }
        }
    }
}
