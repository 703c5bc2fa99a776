/*
 * Builds a fresh example Scene for each test under the invariant UI culture. Each test drives the
 * scene with Scene.Run frames and direct calls to the game's public methods, then checks panels,
 * texts, bars, the static inventory, PlayerPrefs and the Unity Ads list of shown placements.
 * Output captures the console where a result is only printed. Dispose loads a scene, destroys the
 * localization and advertisement objects explicitly, and resets the static inventory, saved ints
 * and shown ads so that no test sees another's state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RENNOTIA;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;
using UnityAds = UnityEngine.Advertisements.Advertisement;

// One test for each thing the game does, each on a fresh scene of the example's.
// The engine's state is static, so they all stay in this one class: one collection, run in turn.
public class GameTests : IDisposable
{
    readonly Scene scene;

    public GameTests()
    {
        // The invariant culture's English name begins with "Invariant", which is no
        // SystemLanguage, so Application.systemLanguage reports Unknown whatever the machine's
        // language.
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        scene = new Scene();
    }

    public void Dispose()
    {
        SceneManager.LoadScene(0);
        // The quit test shows the localization object surviving a scene load, so it and the
        // advertisement object are destroyed here by hand.
        Object.Destroy(Localization.Instance.gameObject);
        Object.Destroy(RENNOTIA.Advertisement.Instance.gameObject);
        PlayerPrefs.DeleteAll();
        // The inventory is static, so a new array replaces whatever the test left.
        LandscapeSystem.amountBlocks = new int[6];
        UnityAds.shown.Clear();
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    /// <summary>
    /// True means that lock panel is still shown.
    /// </summary>
    bool[] Locks() => scene.unlock.lockImage.Select(l => l.activeSelf).ToArray();

    [Fact]
    public void InterstitialAdsComeOnTheTimerOutsideTestModeAndNeverForPro()
    {
        // With the default settings the scene wires, 25 s pass without any ad.
        Scene.Run(25);
        Assert.Empty(UnityAds.shown);

        AdvertisementSO settings = ScriptableObject.CreateInstance<AdvertisementSO>();
        settings.isTest = false;
        settings.gameId = "1234567";
        settings.showAdAfter = 30;
        // The scene's own advertisement object is removed first, so only the one with these
        // settings runs. Its initialisation line carries the game id.
        Object.Destroy(scene.advertisement.gameObject);
        Assert.Contains("1234567", Output(() => Scene.Add<RENNOTIA.Advertisement>("Advertisement", a => a.ads = settings)));
        // The first ad comes between 19 and 21 s after this object is added, and the next one 30 s
        // later.
        Scene.Run(19);
        Assert.Empty(UnityAds.shown);
        Scene.Run(2);
        Assert.Equal(new[] { "video" }, UnityAds.shown);
        Scene.Run(30);
        Assert.Equal(new[] { "video", "video" }, UnityAds.shown);

        // The object holds this same settings instance, so setting isPro now stops further ads.
        settings.isPro = true;
        Scene.Run(60);
        Assert.Equal(2, UnityAds.shown.Count);
    }

    [Fact]
    public void RewardedStarterPackGivesIronCoalSulfurAndUnlocksPack4()
    {
        scene.ads.ShowRewardAd();
        // The reward adds 2 each to iron, coal and sulfur, slots 2 to 4, and hides only the first
        // lock.
        Assert.Equal(new[] { 0, 0, 2, 2, 2, 0 }, LandscapeSystem.amountBlocks);
        Assert.Equal(new[] { false, true, true, true, true, true, true, true }, Locks());
    }

    [Fact]
    public void RewardedHealthAndWaterFillTheirBars()
    {
        scene.playerScript.health = 30;
        scene.playerScript.thirst = 40;
        // 0.1 s is 3 frames, after which the bars show 0.3 and 0.4. The bars follow the values
        // only once frames run.
        Scene.Run(0.1f);
        Assert.Equal((0.3f, 0.4f), (scene.healthFill.fillAmount, scene.thirstFill.fillAmount));
        scene.ads.AddHP();
        scene.ads.AddWater();
        Scene.Run(0.1f);
        Assert.Equal((100f, 100f), (scene.playerScript.health, scene.playerScript.thirst));
        Assert.Equal((1f, 1f), (scene.healthFill.fillAmount, scene.thirstFill.fillAmount));
    }

    [Fact]
    public void StartsInTheSystemsLanguageOrTheInspectorsWithEnglishForEmptyTexts()
    {
        Text label = scene.translate.GetComponent<Text>();
        Object.Destroy(scene.localization.gameObject);
        // "German (Germany)" begins with German, so the system language is German. 3 is German's
        // place both in the enum and in the menu's list.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        Localization system = Scene.Add<Localization>("Localization");
        Scene.Run(0.1f);
        Assert.Equal((SystemLanguage.German, 3, "Spielen"), (system.language, system.langId, label.text));

        Object.Destroy(system.gameObject);
        Localization inspector = Scene.Add<Localization>("Localization", l =>
        {
            // In test mode the inspector's Japanese is kept. The label's Japanese text is empty,
            // so it shows "Play".
            l.isTest = true;
            l.language = SystemLanguage.Japanese;
        });
        scene.translate.TranslateUi();
        Assert.Equal((SystemLanguage.Japanese, 5, "Play"), (inspector.language, inspector.langId, label.text));
    }

    [Fact]
    public void LanguageButtonsStepAndWrapRetranslatingTextsAndFlags()
    {
        Scene.Run(0.1f);
        Text label = scene.translate.GetComponent<Text>();
        MainMenu menu = scene.menu;
        // From English, Next gives Russian. Two steps back wrap past English to Japanese, the last
        // of six, and Next wraps forward again to English.
        menu.NextLanguage();
        Assert.Equal(("Играть", "flag_Russian", "flag_Russian"), (label.text, menu.langImage.sprite.name, menu.langImageMini.sprite.name));
        menu.PrevLanguage();
        menu.PrevLanguage();
        Assert.Equal((SystemLanguage.Japanese, "flag_Japanese"), (scene.localization.language, menu.langImage.sprite.name));
        menu.NextLanguage();
        Assert.Equal((SystemLanguage.English, "Play", "flag_English"), (scene.localization.language, label.text, menu.langImageMini.sprite.name));
    }

    [Fact]
    public void OpenUrlHandsTheAddressToTheApplication()
    {
        Assert.Contains("market://details?id=com.rennotia.craft", Output(() => scene.menu.OpenURL("market://details?id=com.rennotia.craft")));
    }

    [Fact]
    public void HitsHalfASecondApartMineTheBlockThatHealsTwoSecondsAfter()
    {
        BlockManager block = scene.block;
        Scene.Run(1);
        // One hit takes 0.167 of the slider. The hit 0.3 s later leaves it at 0.833. The slider is
        // still 0.833 after 1.8 s and back to 1 and hidden at 2.1 s (63 frames) after the first
        // hit.
        block.RegisterHit(0);
        Assert.True(block.healthUI.gameObject.activeSelf);
        Assert.Equal(1 - 0.167f, block.healthUI.value, 3);
        Scene.Run(0.3f);
        block.RegisterHit(0);
        Scene.Run(1.5f);
        Assert.Equal(1 - 0.167f, block.healthUI.value, 3);
        Scene.Run(0.3f);
        Assert.Equal((1f, false), (block.healthUI.value, block.healthUI.gameObject.activeSelf));

        // With 2 as the argument, two hits 0.6 s apart mine the block, which then compares equal
        // to null at once and adds one wood.
        block.RegisterHit(2);
        Scene.Run(0.6f);
        Assert.False(block == null);
        block.RegisterHit(2);
        Assert.True(block == null);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, LandscapeSystem.amountBlocks);
    }

    [Fact]
    public void BoxesOnTheMapOpenAndGiveWhatTheCameraLooksAtWithinFourUnits()
    {
        Scene.Run(0.1f);
        // After the first frames, 20 copies of the prefab stand at height 0.5. Each count is -1
        // for an empty slot or from 1 to 9.
        BoxScript[] boxes = Object.FindObjectsOfType<BoxScript>().Where(b => b.gameObject != scene.boxPrefab).ToArray();
        Assert.Equal(20, boxes.Length);
        Assert.All(boxes, b => Assert.Equal(0.5f, b.transform.position.y));
        Assert.All(boxes.SelectMany(b => b.nums), n => Assert.True(n == -1 || n >= 1 && n <= 9));

        BoxSystem boxSystem = scene.boxSystem;
        BoxScript first = boxes[0], second = boxes[1];
        first.nums = new[] { 3, 4, -1, -1, -1, -1 };
        first.items = new[] { 0, 1, -1, -1, -1, -1 };
        second.nums = new[] { 2, -1, -1, -1, -1, -1 };
        second.items = new[] { 2, -1, -1, -1, -1, -1 };
        // From 5 units away nothing opens. From 2 units the box opens and shows only the filled
        // slots: counts 3 and 4 with the wood and stone sprites.
        scene.Face(first.transform, 5);
        boxSystem.OpenVisibleBox();
        Assert.DoesNotContain(boxSystem.itemsNum, t => t.enabled);
        scene.Face(first.transform, 2);
        boxSystem.OpenVisibleBox();
        Assert.Equal(new[] { "3", "4" }, boxSystem.itemsNum.Where(t => t.enabled).Select(t => t.text));
        Assert.Equal(new[] { "block_wood", "block_stone" }, boxSystem.itemsImg.Where(i => i.enabled).Select(i => i.sprite.name));
        boxSystem.CloseBox();
        Assert.False(boxSystem.boxPanel.activeSelf);

        scene.Face(second.transform, 2);
        boxSystem.OpenVisibleBox();
        // Taking the second box's contents adds its 2 to slot 2, shows "2" in curBlock and leaves
        // every count of that box at -1.
        scene.landscape.numBlock = 2;
        boxSystem.AddBlocks();
        Assert.Equal(new[] { 0, 0, 2, 0, 0, 0 }, LandscapeSystem.amountBlocks);
        Assert.Equal("2", boxSystem.curBlock.text);
        Assert.All(second.nums, n => Assert.Equal(-1, n));
    }

    [Fact]
    public void InventoryShowsEachCountAndPutsTheStickAtRest()
    {
        Transform stick = scene.canvas._joystick.transform;
        // The stick's position at its Start is its resting place. Opening the inventory moves the
        // stick back there from (140, 130) and writes each inventory count as text.
        stick.position = new Vector3(100, 100, 0);
        Scene.Run(0.1f);
        stick.position = new Vector3(140, 130, 0);
        LandscapeSystem.amountBlocks = new[] { 1, 2, 3, 4, 5, 6 };
        scene.canvas.OpenInv();
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, scene.canvas.amountBlocksText.Select(t => t.text));
        Assert.Equal((new Vector3(100, 100, 0), true), (stick.position, scene.canvas.invUI.activeSelf));
        scene.canvas.CloseInv();
        Assert.False(scene.canvas.invUI.activeSelf);
    }

    [Fact]
    public void ClickOnAnInventoryItemOpensTheShopThatClosesBackToTheButtons()
    {
        CanvasManager canvas = scene.canvas;
        canvas.OpenInv();
        Scene.Run(0.1f);
        scene.blockItem.OnPointerEnter(new PointerEventData());
        scene.blockItem.OnPointerExit(new PointerEventData());
        // PressMouseButton marks the next frame, so the click lands on the first frame of the run.
        // With the pointer gone after OnPointerExit, the click opens nothing.
        Input.PressMouseButton(0);
        Scene.Run(0.1f);
        Assert.False(canvas.shopPanel.activeSelf);

        scene.blockItem.OnPointerEnter(new PointerEventData());
        Input.PressMouseButton(0);
        Scene.Run(0.1f);
        Assert.Equal((true, false, false), (canvas.shopPanel.activeSelf, canvas.invUI.activeSelf, canvas.buttonsUI.activeSelf));
        // Closing the shop brings back the buttons and stick, and OnShop hides them again.
        canvas.CloseShop(canvas.shopPanel);
        Assert.Equal((false, true, true), (canvas.shopPanel.activeSelf, canvas.buttonsUI.activeSelf, canvas.stickUI.activeSelf));
        canvas.OnShop(canvas.shopPanel);
        Assert.Equal((true, false, false), (canvas.shopPanel.activeSelf, canvas.buttonsUI.activeSelf, canvas.stickUI.activeSelf));
    }

    [Fact]
    public void PauseAndDeathPanelsRestartAndQuitLoadTheirScenes()
    {
        CanvasManager canvas = scene.canvas;
        // Fire1 is held before pausing, and the pause releases it.
        CrossPlatformInputManager.SetButtonDown("Fire1");
        canvas.OnPause();
        Assert.Equal((true, false, false, false), (canvas.pauseUI.activeSelf, canvas.buttonsUI.activeSelf, canvas.stickUI.activeSelf, CrossPlatformInputManager.GetButton("Fire1")));
        canvas.ClosePause();
        Assert.Equal((false, true, true), (canvas.pauseUI.activeSelf, canvas.buttonsUI.activeSelf, canvas.stickUI.activeSelf));
        canvas.Death();
        Assert.Equal((true, false, false), (canvas.deathUI.activeSelf, canvas.buttonsUI.activeSelf, canvas.stickUI.activeSelf));
        // Quitting records scene "0" and destroys the canvas with the other root objects, while
        // the localization object survives.
        canvas.QuitGame();
        Assert.Equal("0", SceneManager.loadedScene);
        Assert.True(canvas == null);
        Assert.False(scene.localization == null);
        // The destroyed canvas is still a live C# object, so Restart can be called on it and
        // records "Game".
        canvas.Restart();
        Assert.Equal("Game", SceneManager.loadedScene);
    }

    [Fact]
    public void StartKitOfferComesFiveSecondsAfterStartWithTheStorePrices()
    {
        // The count in slot 5 shows from the start. The offer appears between 4.9 and 5.1 s,
        // releases Fire1, hides buttons and stick, and fills in the store's prices.
        LandscapeSystem.amountBlocks[5] = 7;
        CrossPlatformInputManager.SetButtonDown("Fire1");
        Scene.Run(4.9f);
        Assert.Equal(("7", false), (scene.canvas.amountBlocksText[5].text, scene.canvas.startPackPanel.activeSelf));
        Scene.Run(0.2f);
        Assert.Equal((true, false, false, false), (scene.canvas.startPackPanel.activeSelf, scene.canvas.buttonsUI.activeSelf, scene.canvas.stickUI.activeSelf, CrossPlatformInputManager.GetButton("Fire1")));
        Assert.Equal(scene.store.prices, scene.store.priceTexts.Select(t => t.text));
    }

    [Fact]
    public void TestPurchaseButtonsGrantBlocksAndSaveWeaponPacks()
    {
        // Button1 adds 5 each to iron, coal and sulfur, and Button2 hides the first three locks.
        scene.testScript.Button1();
        Assert.Equal(new[] { 0, 0, 5, 5, 5, 0 }, LandscapeSystem.amountBlocks);
        scene.testScript.Button2();
        Assert.Equal(new[] { false, false, false, true, true, true, true, true }, Locks());
        scene.testScript.Button3();
        scene.testScript.Button4();
        // Buttons 3 and 4 together add 25, 25, 35, 35 and 35 and hide every lock. The first three
        // packs are saved as 1.
        Assert.Equal(new[] { 25, 25, 40, 40, 40, 0 }, LandscapeSystem.amountBlocks);
        Assert.All(Locks(), Assert.False);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "weapon1", "weapon2", "weapon3" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void SavedWeaponPacksAreUnlockedAgainAtStart()
    {
        Scene.Run(0.1f);
        Assert.All(Locks(), Assert.True);
        scene.testScript.Button3();
        // PlayerPrefs are cleared only in Dispose, so these saves outlive the restart.
        PlayerPrefs.SetInt("weapon4", 1);

        scene.canvas.Restart();
        Scene next = new Scene();
        Scene.Run(0.1f);
        // In the new scene only the third lock is hidden. The weapon4 key set above leaves all
        // other locks shown.
        Assert.Equal(new[] { false, false, true, false, false, false, false, false }, next.unlock.lockImage.Select(l => l.activeSelf));
    }
}
