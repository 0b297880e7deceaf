/*
 * Provides a view component that turns UI calls into command objects and pushes them onto the
 * matching command stream of the Solitaire root view model. The other classes here add nothing to
 * their bases. Most Execute methods build a new command, set its Sender to the root view model,
 * set an Argument where one is taken, and call OnNext. The root view model is read from the bound
 * view on every access, so a view must be bound before any Execute call.
 */
using UnityEngine;
using uFrame.MVVM;


namespace MatchThree
{
    public class SolitaireHintInput : SolitaireHintInputBase
    {
        public SolitaireHintInput()
        {
        }
    }
    public class SolitaireMove : SolitaireMoveBase
    {
        public SolitaireMove()
        {
        }
    }
    public class SolitaireSystemLoader : SolitaireSystemLoaderBase
    {
        public SolitaireSystemLoader()
        {
        }
        /// <summary>
        /// Adds nothing to the base load, so all loading behaviour comes from
        /// SolitaireSystemLoaderBase.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }
    }
    public class SolitaireStatsComponentBase : ViewComponent
    {
        public SolitaireStatsComponentBase()
        {
        }
        public virtual SolitaireRootViewModel SolitaireRoot
        {
            get
            {
                // A direct cast: a view model of another type throws InvalidCastException, while a
                // null one returns null, and the OnNext calls below then throw
                // NullReferenceException.
                return (SolitaireRootViewModel)View.ViewModelObject;
            }
        }
        public virtual void ExecuteSL_Undo()
        {
            // A new command is made on each call, so subscribers never share one instance between
            // calls.
            var command = new SL_UndoCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.SL_Undo.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Replay()
        {
            var command = new GameRoot_ReplayCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.GameRoot_Replay.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Clear()
        {
            var command = new GameRoot_ClearCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.GameRoot_Clear.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Hint()
        {
            var command = new GameRoot_HintCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.GameRoot_Hint.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Pause()
        {
            var command = new GameRoot_PauseCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.GameRoot_Pause.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Resume()
        {
            var command = new GameRoot_ResumeCommand();
            command.Sender = SolitaireRoot;
            SolitaireRoot.GameRoot_Resume.OnNext(command);
        }
        public virtual void ExecuteGameRoot_Start(GameSaveBase arg)
        {
            var command = new GameRoot_StartCommand();
            command.Sender = SolitaireRoot;
            // The save is passed through as given, including null.
            command.Argument = arg;
            SolitaireRoot.GameRoot_Start.OnNext(command);
        }
        public virtual void ExecutePlayCategoryGroup(CategoryGroup arg)
        {
            var command = new PlayCategoryGroupCommand();
            command.Sender = SolitaireRoot;
            command.Argument = arg;
            SolitaireRoot.PlayCategoryGroup.OnNext(command);
        }
        /// <summary>
        /// Reuses a command built by the caller but overwrites any Sender it already held.
        /// </summary>
        public virtual void ExecuteSL_Undo(SL_UndoCommand command)
        {
            command.Sender = SolitaireRoot;
            SolitaireRoot.SL_Undo.OnNext(command);
        }
    }
    /// <summary>
    /// Overriding the virtual Execute methods here changes how commands are sent.
    /// </summary>
    public class SolitaireStatsComponent : SolitaireStatsComponentBase
    {
        public SolitaireStatsComponent()
        {
        }
    }
}
