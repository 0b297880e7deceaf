/*
 * Boots the game for each test and checks the level-select screen: category view models built from
 * the single level manager's configured groups, the views bound to categories, groups, pages and
 * slots, commands routed to controllers or published on the event aggregator, and stepping through
 * levels and endless play. Scene objects are reached through Find and the root view model through
 * Root. The first test edits the configured category list in place between InitCategories calls,
 * so its assertions depend on the order of those edits.
 */
using System.Linq;
using MatchThree;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// Passing true includes inactive objects, and the results follow root order and then hierarchy
    /// order, so indexing the array, as with views[0] being Klondike, depends on the scene layout.
    /// </summary>
    private static T[] Find<T>()
    {
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<T>(true)).ToArray();
    }

    private static LevelSelectRootViewModel Root
    {
        get { return Game.Resolve<LevelSelectRootViewModel>("LevelSelectRoot"); }
    }

    [Fact]
    public void InitCategoriesBuildsTheConfiguredGroupsAndARebuildReusesAndHides()
    {
        Game.Boot();
        // Single fails unless exactly one level manager exists; group 0 is the list the later
        // steps edit in place.
        var configured = Find<LevelManagerService>().Single().CategoryGroups[0];
        var group = Assert.Single(Root.CategoryGroups);
        var categories = group.Categories.ToList();
        Assert.Equal(new[] { 0, 1 }, categories.Select(c => c.Id));
        Assert.All(categories, c => Assert.True(c.Active && c.IsUnlocked && c.GroupId == 0));
        Assert.Equal(configured.Categories, categories.Select(c => c.Descriptor));

        // Removing the second descriptor and reissuing InitCategories keeps both existing view
        // model instances and only clears Active on the one whose descriptor is gone.
        var spider = configured.Categories[1];
        configured.Categories.RemoveAt(1);
        Root.InitCategories.OnNext(new InitCategoriesCommand());
        Assert.Equal(categories, group.Categories);
        Assert.True(categories[0].Active);
        Assert.False(categories[1].Active);

        // A null descriptor in slot 0 is reported in the printed output and gives an inactive
        // category, while the spider descriptor appended after it still gets an active view model;
        // a fresh root starts with no categories from the earlier build.
        configured.Categories[0] = null;
        configured.Categories.Add(spider);
        var fresh = Game.Resolve<LevelSelectRootController>().CreateLevelSelectRoot();
        var printed = Game.Printed(() => fresh.InitCategories.OnNext(new InitCategoriesCommand()));
        Assert.Contains("Category Solitaire-0 is null", printed);
        var built = fresh.CategoryGroups[0].Categories;
        Assert.False(built[0].Active);
        Assert.Same(spider, built[1].Descriptor);
        Assert.True(built[1].Active);
    }

    [Fact]
    public void CategoryViewShowsItsCategoryAndSelectsIt()
    {
        Game.Boot();
        var views = Find<CategoryView>();
        var klondike = views[0];
        Assert.Equal(2, views.Length);
        Assert.Equal("Klondike", klondike.TxtCategoryName.text);
        Assert.Equal("Draw three", klondike.TxtCategoryDesciption.text);
        // The first category needs 0 stars and shows the star lock; the second shows the lock for
        // an unfinished previous category instead.
        Assert.Equal("0", klondike.TxtStarUnlockNeeded.text);
        Assert.True(klondike.StarLock.activeSelf && !klondike.PreviousLock.activeSelf);
        Assert.True(views[1].PreviousLock.activeSelf && !views[1].StarLock.activeSelf);
        Assert.True(klondike.Unlock.activeSelf && !klondike.Lock.activeSelf);

        var category = klondike.Category;
        // Progress 3 against a total of 6 gives the text 3/6 and a fill of 3 / 6 = 0.5, and
        // clearing IsUnlocked swaps the Unlock object for the Lock object.
        category.Progress = 3;
        category.IsUnlocked = false;
        Assert.Equal("3/6", klondike.TxtProgress.text);
        Assert.Equal(0.5f, klondike.ImgProgressFill.fillAmount);
        Assert.True(klondike.Lock.activeSelf && !klondike.Unlock.activeSelf);

        CategorySelectCommand selected = null;
        // The subscription must exist before the click, which publishes a CategorySelectCommand
        // whose Sender is the bound category.
        uFrameKernel.EventAggregator.GetEvent<CategorySelectCommand>().Subscribe(c => selected = c);
        klondike.GetComponent<Button>().onClick.Invoke();
        Assert.Same(category, selected.Sender);

        category.Active = false;
        Assert.False(klondike.gameObject.activeSelf);
    }

    [Fact]
    public void CategoryGroupViewMakesTheDefaultViewWithoutAPrefab()
    {
        Game.Boot();
        // With no prefab assigned, binding the group makes one default CategoryView child per
        // category, and each is set back as its view model's View.
        var view = new GameObject("Group").AddComponent<CategoryGroupView>();
        var group = Root.CategoryGroups[0];
        view.ViewModelObject = group;

        var made = view.GetComponentsInChildren<CategoryView>();
        Assert.Equal(group.Categories, made.Select(v => v.ViewModelObject));
        Assert.All(made, v => Assert.Same(v, v.ViewModelObject.View));

        var category = group.Categories[0];
        category.Descriptor = category.Descriptor;
        Assert.Equal("Klondike", made[0].TxtCategoryName.text);
        category.Active = false;
        Assert.False(made[0].gameObject.activeSelf);
    }

    /// <summary>
    /// Stores the view model passed to UpdateLevelSlotView instead of doing the base work, so the
    /// test can see that the command reached the controller.
    /// </summary>
    private class LevelSlotProbe : LevelSlotController
    {
        public LevelSlotViewModel Updated;

        public override void UpdateLevelSlotView(LevelSlotViewModel viewModel)
        {
            Updated = viewModel;
        }
    }

    [Fact]
    public void LevelSlotCommandsReachTheControllerAndLevelSelectIsPublished()
    {
        Game.Boot();
        var controller = new LevelSlotProbe();
        // The probe is made with new, so its dependencies are injected from the kernel container
        // before it creates a slot.
        uFrameKernel.Container.Inject(controller);
        var slot = controller.CreateLevelSlot();
        LevelSelectCommand selected = null;
        uFrameKernel.EventAggregator.GetEvent<LevelSelectCommand>().Subscribe(c => selected = c);

        slot.UpdateLevelSlotView.OnNext(new UpdateLevelSlotViewCommand());
        slot.LevelSelect.OnNext(new LevelSelectCommand());

        Assert.Same(slot, controller.Updated);
        Assert.Same(slot, selected.Sender);
        Assert.Contains(slot, controller.LevelSlotViewModels);
    }

    [Fact]
    public void PageViewFollowsActiveAndItsLevelSlots()
    {
        Game.Boot();
        var page = Game.Resolve<PageController>().CreatePage();
        var slots = Game.Resolve<LevelSlotController>();
        page.LevelSlots.Add(slots.CreateLevelSlot());
        page.LevelSlots.Add(slots.CreateLevelSlot());
        var view = new GameObject("Page").AddComponent<PageView>();
        view.ViewModelObject = page;

        // Binding after both slots exist makes one LevelSlotView per slot in the same order;
        // removing a slot removes its view, and Active shows or hides the page object.
        Assert.Equal(page.LevelSlots, view.GetComponentsInChildren<LevelSlotView>(true).Select(v => v.LevelSlot));
        page.LevelSlots.RemoveAt(0);
        Assert.Single(view.GetComponentsInChildren<LevelSlotView>(true));
        page.Active = false;
        Assert.False(view.gameObject.activeSelf);
        page.Active = true;
        Assert.True(view.gameObject.activeSelf);
    }

    [Fact]
    public void NextLevelPlaysOnThroughTheCategoryAndStopsAtItsEnd()
    {
        Game.Boot();
        var levels = Find<LevelManagerService>().Single();
        var klondike = levels.CategoryGroups[0].Categories[0];

        // Each command moves CurrentLevel within Klondike: the first starts level 0, the second
        // moves to level 1, and the third leaves it on Levels[1].
        Root.LS_NextLevel.OnNext(new LS_NextLevelCommand());
        Assert.Same(klondike.Levels[0], levels.CurrentLevel);
        Root.LS_NextLevel.OnNext(new LS_NextLevelCommand());
        Assert.Same(klondike.Levels[1], levels.CurrentLevel);
        Root.LS_NextLevel.OnNext(new LS_NextLevelCommand());
        Assert.Same(klondike.Levels[1], levels.CurrentLevel);
    }

    [Fact]
    public void EndlessPlayGroupStartsItsGroupWhichGoesOnIntoTheNextCategory()
    {
        Game.Boot();
        var levels = Find<LevelManagerService>().Single();
        var endless = Find<EndlessPlayGroup>().Single().GetComponent<CategoryGroup>();

        // The click starts the endless group at its first level; two more steps carry play from
        // the first category into the second.
        Assert.True(Host.Click("EndlessPlay"));
        Assert.Same(endless, levels.CurrentGroup);
        Assert.Same(endless.Categories[0].Levels[0], levels.CurrentLevel);
        levels.PlayNextLevel();
        levels.PlayNextLevel();
        Assert.Same(endless.Categories[1].Levels[0], levels.CurrentLevel);
    }

    [Fact]
    public void EndlessPlayGroupWithoutACategoryGroupDoesNothing()
    {
        Game.Boot();
        var levels = Find<LevelManagerService>().Single();
        // The button is on a bare object with no CategoryGroup, so the first frame prints the
        // not-found message, and a later click leaves the manager with no current group.
        var button = new GameObject("Lone").AddComponent<EndlessPlayGroup>();
        button.Button = button.gameObject.AddComponent<Button>();

        Assert.Contains("CategoryGroup not found", Game.Printed(() => Host.RunFrames(1)));
        button.Button.onClick.Invoke();
        Assert.Null(levels.CurrentGroup);
    }
}
