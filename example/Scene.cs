// Unity's part: the game scene and the main menu as the inspector wires them (fields set on an inactive object,
// then activated, as a scene load does), the frame loop, and what the screen shows. The tests build their scenes here too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RENNOTIA;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Scene
{
    /// <summary>
    /// Only objects made by Panel are listed here. Show reports as open those whose object and all
    /// parents are active.
    /// </summary>
    readonly List<GameObject> panels = new List<GameObject>();
    public readonly Localization localization;
    public readonly RENNOTIA.Advertisement advertisement;
    public readonly LandscapeSystem landscape;
    public readonly Store store;
    public readonly CanvasManager canvas;
    public readonly BlockItem blockItem;
    public readonly GameObject boxPrefab, player;
    public readonly BoxSystem boxSystem;
    public readonly Image healthFill, thirstFill;
    public readonly PlayerScript playerScript;
    public readonly UnlockWeapon unlock;
    public readonly Ads ads;
    public readonly TestScript testScript;
    public readonly BlockManager block;
    public readonly MainMenu menu;
    public readonly LocalTranslate translate;

    public Scene()
    {
        localization = Add<Localization>("Localization");
        // The settings asset is set while the object is still inactive, so it is already in place
        // when Awake runs. CreateInstance leaves every setting at its field default.
        advertisement = Add<RENNOTIA.Advertisement>("Advertisement", a => a.ads = ScriptableObject.CreateInstance<AdvertisementSO>());
        landscape = Add<LandscapeSystem>("LandscapeSystem");

        // These three panels are shared by several components below, so they are made first. The
        // stick starts shown and the other two start hidden.
        GameObject inventory = Panel("Inventory", false), startPack = Panel("StartPack", false), stick = Panel("Stick", true);
        store = Add<Store>("Store", s =>
        {
            // Store.UpdatePrice walks priceTexts and reads prices at the same position, so prices
            // needs at least as many entries as these five texts.
            s.priceTexts = Texts("Price", 5, startPack);
            s.prices = new[] { "$0.99", "$1.99", "$2.99", "$4.99", "$9.99" };
        });
        canvas = Add<CanvasManager>("Canvas", c =>
        {
            c.invUI = inventory;
            c.pauseUI = Panel("Pause", false);
            c.deathUI = Panel("Death", false);
            // Six count texts, one for each slot of LandscapeSystem.amountBlocks.
            c.amountBlocksText = Texts("Count", 6, inventory);
            c.buttonsUI = Panel("Buttons", true);
            c.stickUI = stick;
            c.shopPanel = Panel("Shop", false);
            c.startPackPanel = startPack;
            c.nightPackPanel = Panel("NightPack", false);
            // Parented under the stick panel, so the joystick counts as active, and gets its
            // Start, only while that panel is shown.
            c._joystick = Add<Joystick>("Joystick", j => j.transform.SetParent(stick.transform));
            c.store = store;
        });
        blockItem = Add<BlockItem>("BlockItem", b =>
        {
            // Placed under the hidden inventory panel, so the item gets no Awake, Start or Update
            // until the inventory opens.
            b.transform.SetParent(inventory.transform);
            b.shopPanel = canvas.shopPanel;
            b.invPanel = inventory;
            b.buttonsUI = canvas.buttonsUI;
        });

        GameObject boxPanel = Panel("BoxPanel", false);
        // The prefab stays active with its collider. At x and z of 1000 it lies outside the ground
        // box set up below.
        boxPrefab = Add<BoxScript>("Box", b =>
        {
            b.gameObject.tag = "Box";
            b.gameObject.AddComponent<BoxCollider>();
            b.transform.position = new Vector3(1000, 0, 1000);
        }).gameObject;
        // Each extent is position minus half the size up to position plus half, so the box spans x
        // from -400 to 80, y from -2 to 0 and z from -400 to 200. For x: -160 - 480/2 = -400.
        Add<BoxCollider>("Ground", g =>
        {
            g.gameObject.tag = "Map";
            g.transform.position = new Vector3(-160, -1, -100);
            g.size = new Vector3(480, 2, 600);
        });
        boxSystem = Add<BoxSystem>("BoxSystem", b =>
        {
            b.boxPanel = boxPanel;
            b.landSystem = landscape;
            b.curBlock = Add<Text>("CurBlock", t => t.text = "0");
            b.box = boxPrefab;
            // Six slot images, children of the hidden box panel, paired by index with the six
            // count texts below.
            b.itemsImg = Enumerable.Range(0, 6).Select(i => Add<Image>("Slot" + i, img => img.transform.SetParent(boxPanel.transform))).ToArray();
            b.itemsNum = Texts("SlotCount", 6, boxPanel);
            // The sprites follow the inventory order, wood to sulfur, so an item number picks its
            // sprite by index. The box test shows items 0 and 1 as block_wood and block_stone.
            b.blockSprites = new[] { "block_wood", "block_stone", "block_iron", "block_coal", "block_sulfuric" }.Select(n => new Sprite { name = n }).ToArray();
        });

        player = Add<BoxCollider>("Player", c =>
        {
            c.gameObject.tag = "Player";
            c.size = new Vector3(1, 2, 1);
        }).gameObject;
        healthFill = Add<Image>("HealthFill");
        thirstFill = Add<Image>("ThirstFill");
        // The camera sits on this child of the player, so camera rays start from the child's
        // transform. This is why Face moves both transforms.
        playerScript = Add<PlayerScript>("FirstPersonCharacter", p =>
        {
            p.transform.SetParent(player.transform);
            p.mainCamera = p.gameObject.AddComponent<Camera>();
            p.healthBar = Bar(healthFill);
            p.thirstBar = Bar(thirstFill);
        });

        // Eight lock panels, all shown at start.
        unlock = Add<UnlockWeapon>("UnlockWeapon", u => u.lockImage = Enumerable.Range(0, 8).Select(i => Panel("Lock" + i, true)).ToArray());
        ads = Add<Ads>("Ads", a =>
        {
            a._unlock = unlock;
            a.player = playerScript;
        });
        testScript = Add<TestScript>("TestScript", t => t.unlock = unlock);
        block = Add<BlockManager>("Block", b =>
        {
            // The block's health slider starts full and hidden.
            b.healthUI = Add<Slider>("BlockHealth", s => s.value = 1);
            b.healthUI.gameObject.SetActive(false);
            b.blockType = BlockType.WOOD;
        });

        menu = Add<MainMenu>("MainMenu", m =>
        {
            m.languages = new[] { SystemLanguage.English, SystemLanguage.Russian, SystemLanguage.Portuguese, SystemLanguage.German, SystemLanguage.Italian, SystemLanguage.Japanese };
            // One flag sprite per entry of languages, in the same order, each named "flag_"
            // followed by the language.
            m.langSprites = m.languages.Select(l => new Sprite { name = "flag_" + l }).ToArray();
            m.langImage = Add<Image>("LangImage");
            m.langImageMini = Add<Image>("LangImageMini");
            m.btnRateApp = Panel("RateApp", true);
            m.btnMoreGames = Panel("MoreGames", true);
        });
        translate = Add<LocalTranslate>("PlayLabel", t =>
        {
            t.gameObject.AddComponent<Text>();
            t.English = "Play";
            t.Russian = "Играть";
            t.Portuguese = "Jogar";
            t.German = "Spielen";
            t.Italian = "Gioca";
            // An empty text leaves the label in English, as the language test checks.
            t.Japanese = "";
        });
    }

    /// <summary>
    /// The object stays inactive while the component is added and wired, so Awake is held back
    /// until SetActive(true) and then sees the wired fields. Start comes on the next frame that
    /// runs.
    /// </summary>
    public static T Add<T>(string name, Action<T> wire = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        wire?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    // Unity's frame loop, at 30 frames a second.
    public static void Run(float seconds)
    {
        // Frames are whole: the count is seconds times 30, rounded, so 0.1 s is 3 frames, 0.6 s is
        // 18 and 4.9 s is 147.
        for (int i = 0; i < Math.Round(seconds * 30); i++) PlayerLoop.Frame(1f / 30);
    }

    // The player stands distance units before the target, facing it.
    public void Face(Transform target, float distance)
    {
        // The player stands at the target's height, distance units back along z, and faces +z
        // toward it. Both transforms move because the camera ray starts from the child's position.
        playerScript.transform.position = player.transform.position = target.position + new Vector3(0, 0, -distance);
        playerScript.transform.forward = new Vector3(0, 0, 1);
    }

    public void Show(string step)
    {
        Console.WriteLine("== " + step);
        Console.WriteLine("open: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        Console.WriteLine("texts: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => t.gameObject.name + "=" + t.text)));
        Console.WriteLine("images: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.sprite != null).Select(i => i.gameObject.name + "=" + i.sprite.name)));
        Console.WriteLine("inventory: " + string.Join(" ", LandscapeSystem.amountBlocks));
    }

    /// <summary>
    /// A bare object with no component and no parent, registered so that Show can report it.
    /// </summary>
    GameObject Panel(string name, bool active)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(active);
        panels.Add(panel);
        return panel;
    }

    /// <summary>
    /// Each text is named after name plus its index, starts at "0" and is a child of parent.
    /// </summary>
    static Text[] Texts(string name, int count, GameObject parent) =>
        Enumerable.Range(0, count).Select(i => Add<Text>(name + i, t =>
        {
            t.text = "0";
            t.transform.SetParent(parent.transform);
        })).ToArray();

    /// <summary>
    /// BarScript's content field is non-public, so it is set by reflection. If that field were
    /// renamed, GetField would return null and SetValue would throw.
    /// </summary>
    static BarScript Bar(Image content) =>
        Add<BarScript>(content.gameObject.name + "Bar", b => typeof(BarScript).GetField("content", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(b, content));
}
