/*
 * Tests the service test scene's sub-screen cycling, on-screen log, Escape toggle and scene
 * change; the arithmetic that grid layout helpers use for spacing, padding and position; and
 * several single-purpose components. Grid builds a RectTransform with a GridLayoutGroup of the
 * given width, column constraint, square cell size, horizontal spacing and left padding, then adds
 * the component under test, so each expected layout number can be traced from its arguments.
 */
using System.Linq;
using MatchThree;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void ServiceTestSceneCyclesSubScreensShowsTheLogAndGoesToTheMainScene()
    {
        Game.Boot("ServiceTestScene");
        var scene = Engine.Roots.Select(r => r.GetComponent<ServiceTestScene>()).Single(s => s != null);
        // The first three children of the container are the sub-screens; only the first starts
        // active, and NextSubScreen wraps from the third back to the first.
        var screens = Enumerable.Range(0, 3).Select(i => scene.SubScreensContainer.GetChild(i).gameObject).ToArray();
        Assert.Equal("Audio", scene.SystemName.text);
        Assert.Equal(new[] { true, false, false }, screens.Select(s => s.activeSelf));
        scene.NextSubScreen();
        scene.NextSubScreen();
        Assert.Equal("Levels", scene.SystemName.text);
        scene.NextSubScreen();
        Assert.Equal("Audio", scene.SystemName.text);

        uFrameKernel.EventAggregator.Publish(new ScreenDebugLog { Message = "first" });
        uFrameKernel.EventAggregator.Publish(new ScreenDebugLog { Message = "second" });
        // The scene's text shows the newest message first, each followed by a space and a newline,
        // while the shared log keeps the oldest first.
        Assert.Equal("second \nfirst \n", scene.ScreenDebugLog.text);
        Assert.Equal(new[] { "first", "second" }, OnScreenDebugLog.Instance.Lines);

        Host.Key("Escape");
        Assert.False(scene.Log.activeSelf);
        Host.Key("Escape");
        Assert.True(scene.Log.activeSelf);

        // After the button and three frames the intro scene is loaded beside the kernel scene, and
        // later messages no longer reach the old scene's text.
        Assert.True(Host.Click("GoToMainScene"));
        Host.RunFrames(3);
        Assert.Equal(new[] { "DefaultProjectKernelScene", "IntroScene" }, SceneManager.LoadedScenes);
        Assert.Contains("IntroScene: Intro", Host.Screen());
        uFrameKernel.EventAggregator.Publish(new ScreenDebugLog { Message = "after" });
        Assert.Equal("second \nfirst \n", scene.ScreenDebugLog.text);
    }

    /// <summary>
    /// The height of 100 and the vertical spacing of 5 are fixed, so only the horizontal values
    /// vary between tests.
    /// </summary>
    private static T Grid<T>(float width, int columns, float cell, float spacing, int left = 0) where T : Component
    {
        var go = new GameObject("Grid", typeof(RectTransform), typeof(GridLayoutGroup));
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, 100);
        var grid = go.GetComponent<GridLayoutGroup>();
        grid.constraintCount = columns;
        grid.cellSize = new Vector2(cell, cell);
        grid.spacing = new Vector2(spacing, 5);
        grid.padding.left = left;
        return go.AddComponent<T>();
    }

    [Fact]
    public void ItemsGridDistributesAndCentres()
    {
        var items = Grid<ItemsGrid>(400, 3, 100, 10, 7);
        // Width 400 minus three cells of 100 leaves 100, spread over the two gaps as spacing 50,
        // with both paddings reset to 0.
        items.HorizonalDistribute();
        var grid = items._thisGroup;
        Assert.Equal(new Vector2(50, 5), grid.spacing);
        Assert.Equal(new[] { 0, 0 }, new[] { grid.padding.left, grid.padding.right });

        grid.spacing = new Vector2(10, 5);
        // With spacing 10 the content is 3 * 100 + 2 * 10 = 320, and the remaining 80 splits into
        // 40 on each side.
        items.Centering();
        Assert.Equal(new[] { 40, 40 }, new[] { grid.padding.left, grid.padding.right });
        Assert.True(items.gameObject.activeSelf);
    }

    [Fact]
    public void LayoutGroupHelperScalesCentresAndArranges()
    {
        var helper = Grid<LayoutGroupHelper>(400, 3, 200, 10, 10);
        var grid = helper.GetComponent<GridLayoutGroup>();
        var rect = (RectTransform)helper.transform;
        helper.Centering();
        Assert.Equal(new Vector2(0, 0.5f), rect.pivot);
        Assert.Equal(-110, rect.localPosition.x);

        grid.cellSize = new Vector2(100, 100);
        // Three cells of 100 plus two gaps of 10 fill 320 of the 400, leaving padding of 40 on
        // each side.
        helper.ArrangePageGrid();
        Assert.Equal(new[] { 40, 40 }, new[] { grid.padding.left, grid.padding.right });

        // ScaleOnStart copies the ScaleTransform's 300 by 200 size into the cell size during the
        // first frame, and the centring flags also take effect then.
        var scaled = Grid<LayoutGroupHelper>(400, 1, 10, 0, 10);
        scaled.ScaleOnStart = true;
        scaled.ScaleTransform = (RectTransform)new GameObject("Page", typeof(RectTransform)).transform;
        scaled.ScaleTransform.sizeDelta = new Vector2(300, 200);
        var centred = Grid<LayoutGroupHelper>(400, 1, 50, 0, 0);
        centred.CenteringOnStart = true;
        Host.RunFrames(1);
        Assert.Equal(new Vector2(300, 200), scaled.GetComponent<GridLayoutGroup>().cellSize);
        Assert.Equal(-160, ((RectTransform)scaled.transform).localPosition.x);
        Assert.Equal(-25, ((RectTransform)centred.transform).localPosition.x);
    }

    [Fact]
    public void SmallComponentsDoTheirOneJob()
    {
        Game.Boot();
        var canvas = Engine.Roots.Single(r => r.name == "Canvas");
        Assert.Same(canvas.GetComponent<Canvas>(), CanvasExtensions.MainCanvas);
        Assert.Same(canvas.transform, CanvasExtensions.CanvasRectTransform);

        var button = new GameObject("Open", typeof(Button)).AddComponent<OpenURL>();
        button.Url = "https://example.org/";
        button.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("https://example.org/", Application.openedURLs.Last());

        var particle = new GameObject("Particle", typeof(ParticleSystem)).AddComponent<MyParticle>();
        // Play has no effect in the frame the particle is created and starts the system after one
        // frame has run.
        particle.Play();
        Assert.False(particle.GetComponent<ParticleSystem>().isPlaying);
        Host.RunFrames(1);
        particle.Play();
        Assert.True(particle.GetComponent<ParticleSystem>().isPlaying);

        var execute = new GameObject("Execute").AddComponent<EditorFunctionExecute>();
        var ran = 0;
        execute.MyEvent = new UnityEvent();
        execute.MyEvent.AddListener(() => ran++);
        // Execute invokes MyEvent once and leaves the object active.
        execute.Execute();
        Assert.Equal(1, ran);
        Assert.True(execute.gameObject.activeSelf);
    }
}
