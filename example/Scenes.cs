// The scenes as the editor's scene files would hold them, built in code: the kernel scene and the
// three game scenes. Levels are dealt from a seeded shuffle.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using MatchThree;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and registers each builder with the scene manager under a
/// scene name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program loads MainMenuScene unless a scene name is given on its command line, and that
        // name has to be one of the names registered here.
        SceneManager.Register("DefaultProjectKernelScene", KernelScene);
        SceneManager.Register("MainMenuScene", MainMenuScene);
        SceneManager.Register("IntroScene", () => Add<IntroScene>(null, "IntroScene").gameObject.AddComponent<Text>().text = "Intro");
        SceneManager.Register("ServiceTestScene", ServiceTestScene);
    }

    /// <summary>
    /// Every object is made with a RectTransform, so for T = RectTransform that existing component
    /// is returned instead of a second being added; any other T is added.
    /// </summary>
    public static T Add<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Host.Show prints only non-empty texts, so a label made without text stays off the screen
    /// until something fills it.
    /// </summary>
    private static Text Label(GameObject parent, string name, string text = "")
    {
        var label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    private static void KernelScene()
    {
        var kernel = Add<uFrameKernel>(null, "Kernel").gameObject;
        Add<SolitaireSystemLoader>(kernel, "SolitaireSystemLoader");
        // This group becomes CategoryGroups[0], which is where PlayNextLevel starts when nothing
        // has been played yet.
        var groups = Add<LevelManagerService>(kernel, "LevelManagerService").CategoryGroups;
        groups.Add(Group(Add<RectTransform>(kernel, "Solitaire").gameObject, "Solitaire", false));
        Add<SQLiteManagerService>(kernel, "SQLiteManagerService");
        Add<SolitaireService>(kernel, "SolitaireService");
        var audio = Add<MyAudioControllerService>(kernel, "MyAudioControllerService");
        // Clips is indexed by SoundEnum, whose only member GameClear is 0, so the one clip added
        // next is the one Play(SoundEnum.GameClear) puts on this source.
        audio.Source = audio.gameObject.AddComponent<AudioSource>();
        audio.Clips.Add(new AudioClip { name = "GameClear" });
        Add<MainMenuSceneLoader>(kernel, "MainMenuSceneLoader");
        Add<IntroSceneLoader>(kernel, "IntroSceneLoader");
        Add<ServiceTestSceneLoaderBase>(kernel, "ServiceTestSceneLoader");
    }

    /// <summary>
    /// A group of a Klondike category of two levels and a Spider category of one.
    /// </summary>
    public static CategoryGroup Group(GameObject go, string name, bool endless)
    {
        var group = go.AddComponent<CategoryGroup>();
        group.Name = name;
        group.IsEndless = endless;
        var klondike = Add<KlondikeSolitaireCategory>(group.gameObject, "Klondike");
        klondike.CategoryName = "Klondike";
        klondike.CategoryDescription = "Draw three";
        klondike.UnlockCondition = CategoryUnlockCondition.Stars;
        klondike.nStarCondition = 0;
        // One deck in seven columns of 1 to 7 cards: 28 cards dealt and 24 left in the deck; seeds
        // 1 and 2 give the two levels separate shuffles.
        klondike.AddLevel(Deal(new KlondikeSolitaireLevel(), 1, Enumerable.Range(1, 7), 1));
        klondike.AddLevel(Deal(new KlondikeSolitaireLevel(), 1, Enumerable.Range(1, 7), 2));
        var spider = Add<SpiderSolitaireCategory>(group.gameObject, "Spider");
        spider.CategoryName = "Spider";
        spider.CategoryDescription = "Two suits";
        spider.UnlockCondition = CategoryUnlockCondition.Previous;
        // Four decks make 208 cards; the columns take 4 × 6 + 6 × 5 = 54, leaving 154 in the deck.
        spider.AddLevel(Deal(new SpiderSolitaireLevel(), 4, new[] { 6, 6, 6, 6, 5, 5, 5, 5, 5, 5 }, 3));
        // Klondike is category 0 and Spider is category 1, so in an endless group PlayNextLevel
        // wraps from Spider to (1 + 1) % 2 = 0, Klondike.
        group.Categories.Add(klondike);
        group.Categories.Add(spider);
        return group;
    }

    /// <summary>
    /// Shuffles the decks (2 suits of each in Spider) and deals the columns; the rest is the deck.
    /// </summary>
    private static T Deal<T>(T level, int decks, IEnumerable<int> columns, int seed) where T : SolitaireDealLevel
    {
        // A fixed seed makes each level deal the same cards from one run to the next.
        var random = new Random(seed);
        // Card i gets rank i % 13 + 1; its suit is i / 13 (0 to 3) with one deck, else i / 13 % 2
        // (0 or 1). For i = 30 that gives rank 5, with suit 2 for one deck or suit 0 for four
        // decks. Each card then gets one random sort key.
        level.Cards = Enumerable.Range(0, 52 * decks)
            .Select(i => new SolitaireCard { Suit = decks == 1 ? i / 13 : i / 13 % 2, Rank = i % 13 + 1 })
            .OrderBy(c => random.Next()).ToList();
        // Columns and deck hold indices into level.Cards; Klondike's columns take index 0, then
        // 1–2, then 3–5, and so on up to 27.
        var next = 0;
        foreach (var count in columns)
        {
            level.Cascades.Add(new ListOfCard { Cards = Enumerable.Range(next, count).ToList() });
            next += count;
        }
        // The deck takes the indices left after the columns, 28 to 51 for Klondike; columns that
        // add up to more than the card count make this count negative, and Enumerable.Range
        // throws.
        level.Deck.Cards = Enumerable.Range(next, level.Cards.Count - next).ToList();
        return level;
    }

    private static void MainMenuScene()
    {
        Add<MainMenuScene>(null, "MainMenuScene");
        var canvas = Add<Canvas>(null, "Canvas").gameObject;
        canvas.AddComponent<CanvasExtensions>();
        Label(canvas, "Title", "Level select");
        var groupView = Add<CategoryGroupView>(canvas, "Categories");
        groupView.CategoryPrefab = CategoryPrefab();
        Add<LevelSelectHost>(canvas, "LevelSelect").GroupView = groupView;
        var endless = Add<EndlessPlayGroup>(canvas, "EndlessPlay");
        // The Button makes Host.Show list [EndlessPlay] and lets Host.Click find the object by
        // that name.
        endless.Button = endless.gameObject.AddComponent<Button>();
        // This endless group sits under EndlessPlay, outside LevelManagerService.CategoryGroups,
        // with its own Klondike and Spider categories dealt from the same seeds.
        Group(endless.gameObject, "Endless", true);
        Label(endless.gameObject, "Label", "Endless play");
    }

    private static GameObject CategoryPrefab()
    {
        var view = Add<CategoryView>(null, "CategoryView");
        var go = view.gameObject;
        go.AddComponent<Button>();
        view.TxtCategoryName = Label(go, "Name");
        view.TxtCategoryDesciption = Label(go, "Description");
        view.TxtProgress = Label(go, "Progress");
        view.ImgProgressFill = Add<Image>(go, "ProgressFill");
        view.Unlock = Label(go, "Unlock", "Open").gameObject;
        view.Lock = Label(go, "Lock", "Locked").gameObject;
        // StarLock and PreviousLock are children of Lock, so Host.Show skips both whenever Lock is
        // inactive.
        view.StarLock = Label(view.Lock, "StarLock", "Stars needed").gameObject;
        view.TxtStarUnlockNeeded = Label(view.StarLock, "StarsNeeded");
        view.PreviousLock = Label(view.Lock, "PreviousLock", "Finish the previous category").gameObject;
        return Engine.Asset(go);
    }

    private static void ServiceTestScene()
    {
        var scene = Add<ServiceTestScene>(null, "ServiceTestScene");
        var go = scene.gameObject;
        scene.SystemName = Label(go, "SystemName");
        scene.SubScreensContainer = Add<RectTransform>(go, "SubScreens");
        foreach (var name in new[] { "Audio", "Database", "Levels" })
            Label(scene.SubScreensContainer.gameObject, name, name + " service test").gameObject.SetActive(false);
        Add<Button>(go, "NextSubScreen").onClick.AddListener(scene.NextSubScreen);
        scene.GoToMainScene = Add<Button>(go, "GoToMainScene");
        scene.Log = Add<RectTransform>(go, "Log").gameObject;
        Label(scene.Log, "LogTitle", "Debug log (Escape)");
        scene.ScreenDebugLog = Label(scene.Log, "ScreenDebugLog");
        // AddLog writes every kept line into this sibling label, joined by newlines, which
        // Host.Show prints as " | ".
        Add<OnScreenDebugLog>(go, "OnScreenDebugLog").LogText = Label(go, "OnScreenDebugLogText");
    }
}

/// <summary>
/// Plays the part of the level select's root view: fills the categories, binds the group view to
/// the first group, and fills them again so the views show what the categories hold.
/// </summary>
public class LevelSelectHost : uFrameComponent
{
    public CategoryGroupView GroupView;

    public override void KernelLoaded()
    {
        var root = uFrameKernel.Container.Resolve<LevelSelectRootViewModel>("LevelSelectRoot");
        root.InitCategories.OnNext(new InitCategoriesCommand());
        // This index needs the first InitCategories to have produced at least one group view
        // model.
        GroupView.ViewModelObject = root.CategoryGroups[0];
        root.InitCategories.OnNext(new InitCategoriesCommand());
    }
}
