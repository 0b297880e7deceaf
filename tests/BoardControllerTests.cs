/*
 * Checks two solitaire paths after a boot of the main menu: a win command sent through the board's
 * signal, and the stats component's Execute methods passing commands on to the shared root view
 * model. Each test boots first, so the kernel container holds the controllers and the root that it
 * resolves.
 */
using System.Collections.Generic;
using System.Threading;
using Assets.Scripts;
using MatchThree;
using mow.api;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

public class BoardControllerTests
{
    [Fact]
    public void WinStopsPlayPlaysGameClearAndPublishesOneGameEndLater()
    {
        Game.Boot();
        // Cleared first, so the later assertion proves that the win command set it.
        RateUsManager.Instance.ShouldShowRateUs = false;
        // IsPlaying starts true, so the check after the win shows that the command turned it off.
        var board = new KlondikeSolitaireBoardViewModel(uFrameKernel.EventAggregator) { IsPlaying = true };
        Game.Resolve<SolitaireBoardController>().Initialize(board);
        var ended = new List<GameEndEvent>();
        // The list is locked because the event may be delivered off the test thread while the test
        // reads it.
        uFrameKernel.EventAggregator.GetEvent<GameEndEvent>().Subscribe(e => { lock (ended) ended.Add(e); });

        board.SL_Win.OnNext(new SL_WinCommand());

        Assert.True(RateUsManager.Instance.ShouldShowRateUs);
        Assert.False(board.IsPlaying);
        var source = MyAudioControllerService.Instance.Source;
        Assert.True(source.isPlaying);
        Assert.Equal("GameClear", source.clip.name);
        // The game-end event comes after the win command returns, so the test polls every 50 ms
        // for up to five seconds. The extra 200 ms wait gives a second event time to arrive, and
        // Assert.Single would then catch it.
        for (var waited = 0; waited < 5000 && ended.Count == 0; waited += 50)
            Thread.Sleep(50);
        Thread.Sleep(200);
        lock (ended)
            Assert.True(Assert.Single(ended).Win);
    }

    [Fact]
    public void StatsComponentSendsEachCommandToTheRootWithItsArgument()
    {
        Game.Boot();
        var root = Game.Resolve<SolitaireRootViewModel>("SolitaireRoot");
        var go = new GameObject("Stats");
        // A view on this GameObject is bound to the shared root before the stats component is
        // added next to it.
        go.AddComponent<ViewBase>().ViewModelObject = root;
        var stats = go.AddComponent<SolitaireStatsComponent>();
        var sent = new List<ViewModelCommand>();
        // Each signal's Action is replaced with sent.Add, so commands are recorded in order
        // instead of reaching the controller.
        root.SL_Undo.Action = sent.Add;
        root.GameRoot_Replay.Action = sent.Add;
        root.GameRoot_Clear.Action = sent.Add;
        root.GameRoot_Hint.Action = sent.Add;
        root.GameRoot_Pause.Action = sent.Add;
        root.GameRoot_Resume.Action = sent.Add;
        root.GameRoot_Start.Action = sent.Add;
        root.PlayCategoryGroup.Action = sent.Add;
        var save = new GameSaveBase();
        var group = go.AddComponent<CategoryGroup>();
        var undo = new SL_UndoCommand();

        stats.ExecuteSL_Undo();
        stats.ExecuteGameRoot_Replay();
        stats.ExecuteGameRoot_Clear();
        stats.ExecuteGameRoot_Hint();
        stats.ExecuteGameRoot_Pause();
        stats.ExecuteGameRoot_Resume();
        stats.ExecuteGameRoot_Start(save);
        stats.ExecutePlayCategoryGroup(group);
        stats.ExecuteSL_Undo(undo);

        Assert.Equal(new[] { typeof(SL_UndoCommand), typeof(GameRoot_ReplayCommand), typeof(GameRoot_ClearCommand),
            typeof(GameRoot_HintCommand), typeof(GameRoot_PauseCommand), typeof(GameRoot_ResumeCommand),
            typeof(GameRoot_StartCommand), typeof(PlayCategoryGroupCommand), typeof(SL_UndoCommand) },
            sent.ConvertAll(c => c.GetType()));
        // Signal.OnNext gives a command with no Sender its owning view model, so every command
        // here must name the root, including the one passed in.
        Assert.All(sent, c => Assert.Same(root, c.Sender));
        Assert.Same(save, ((GameRoot_StartCommand)sent[6]).Argument);
        Assert.Same(group, ((PlayCategoryGroupCommand)sent[7]).Argument);
        // The command passed in must be forwarded as the same object, not a new one.
        Assert.Same(undo, sent[8]);
    }
}
