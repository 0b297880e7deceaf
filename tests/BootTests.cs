/*
 * Loads the main menu scene alone and checks that the kernel scene is loaded after it, that one
 * asset-loaded event is published, and that the level select controller got its injected service,
 * root and category controller.
 */
using MatchThree;
using uFrame.Kernel;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
    [Fact]
    public void MainMenuSceneLoadsTheKernelSceneFirstThenPublishesAssetLoaded()
    {
        Game.Load("MainMenuScene");
        var loaded = 0;
        // Subscribed before any frame runs, so the event published during boot is counted.
        uFrameKernel.EventAggregator.GetEvent<AssetLoadedEvent>().Subscribe(e => loaded++);
        Host.RunFrames(5);

        Assert.True(uFrameKernel.IsKernelLoaded);
        Assert.Equal(new[] { "MainMenuScene", "DefaultProjectKernelScene" }, SceneManager.LoadedScenes);
        Assert.Equal(1, loaded);
        var controller = Game.Resolve<LevelSelectRootController>();
        Assert.NotNull(controller.LevelManagerService);
        Assert.Same(Game.Resolve<LevelSelectRootViewModel>("LevelSelectRoot"), controller.LevelSelectRoot);
        Assert.Same(Game.Resolve<CategoryController>(), controller.CategoryController);
    }
}
