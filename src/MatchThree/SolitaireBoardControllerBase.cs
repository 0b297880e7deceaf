/*
 * Commands of the solitaire board, and the controller that answers them. Initialize casts the view
 * model to a board and points the Action of each of its six signals at a handler. When a signal
 * fires, the handler casts the command's Sender with as and calls the matching virtual SL_ method,
 * whose default body is empty. SL_InitCardsCommand is the only command that carries data; the
 * other five are empty classes. Overriding a handler rather than an SL_ method changes how the
 * command's sender and argument reach the method.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace MatchThree
{
    /// <summary>
    /// Starts a board from a saved game; the handler passes Argument on unchanged, null included.
    /// </summary>
    public class SL_InitCardsCommand : ViewModelCommand
    {
        
        private GameSaveBase _Argument;
        
        public SL_InitCardsCommand()
        {
        }
        
        public GameSaveBase Argument
        {
            get
            {
                return _Argument;
            }
            set
            {
                _Argument = value;
            }
        }
    }
    public class SL_UpdateBoardCommand : ViewModelCommand
    {
        public SL_UpdateBoardCommand()
        {
        }
        
    }
    public class SL_DoHintCommand : ViewModelCommand
    {
        public SL_DoHintCommand()
        {
        }
        
    }
    public class SL_DoUndoCommand : ViewModelCommand
    {
        public SL_DoUndoCommand()
        {
        }
        
    }
    public class SL_WinCommand : ViewModelCommand
    {
        public SL_WinCommand()
        {
        }
        
    }
    public class SL_DoClearCommand : ViewModelCommand
    {
        public SL_DoClearCommand()
        {
        }
        
    }
    
    /// <summary>
    /// Base controller for solitaire boards; subclasses override the SL_ methods, the handlers stay
    /// wired here.
    /// </summary>
    public class SolitaireBoardControllerBase : Controller
    {
        
        private SolitaireRootViewModel _SolitaireRoot;
        
        public SolitaireBoardControllerBase()
        {
        }
        
        /// <summary>
        /// The container fills this from the instance registered as SolitaireRoot; none of the
        /// methods shown here read it.
        /// </summary>
        [Inject("SolitaireRoot")]
        public SolitaireRootViewModel SolitaireRoot
        {
            get
            {
                return _SolitaireRoot;
            }
            set
            {
                _SolitaireRoot = value;
            }
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the view model is not a SolitaireBoardViewModel.
            this.InitializeSolitaireBoard(((SolitaireBoardViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Builds the plain board type, not a Klondike or Spider subclass.
        /// </summary>
        public override ViewModel CreateEmpty()
        {
            return new SolitaireBoardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeSolitaireBoard(SolitaireBoardViewModel viewModel)
        {
            // Needs the signals that the board's Bind creates: while they are null this throws
            // NullReferenceException. Each assignment replaces whatever Action the signal held
            // before.
            viewModel.SL_InitCards.Action = this.SL_InitCardsHandler;
            viewModel.SL_UpdateBoard.Action = this.SL_UpdateBoardHandler;
            viewModel.SL_DoHint.Action = this.SL_DoHintHandler;
            viewModel.SL_DoUndo.Action = this.SL_DoUndoHandler;
            viewModel.SL_Win.Action = this.SL_WinHandler;
            viewModel.SL_DoClear.Action = this.SL_DoClearHandler;
        }
        
        /// <summary>
        /// Empty by default, so a command reaching a controller that does not override this method
        /// does nothing.
        /// </summary>
        public virtual void SL_InitCards(SolitaireBoardViewModel viewModel, GameSaveBase arg)
        {
        }
        
        public virtual void SL_UpdateBoard(SolitaireBoardViewModel viewModel)
        {
        }
        
        public virtual void SL_DoHint(SolitaireBoardViewModel viewModel)
        {
        }
        
        public virtual void SL_DoUndo(SolitaireBoardViewModel viewModel)
        {
        }
        
        public virtual void SL_Win(SolitaireBoardViewModel viewModel)
        {
        }
        
        public virtual void SL_DoClear(SolitaireBoardViewModel viewModel)
        {
        }
        
        public virtual void SL_InitCardsHandler(SL_InitCardsCommand command)
        {
            // as yields null when Sender is not a SolitaireBoardViewModel, and that null reaches
            // SL_InitCards as the view model.
            this.SL_InitCards((command.Sender as SolitaireBoardViewModel), command.Argument);
        }
        
        public virtual void SL_UpdateBoardHandler(SL_UpdateBoardCommand command)
        {
            // Follows the same pattern as SL_InitCardsHandler, with no argument to pass on.
            this.SL_UpdateBoard((command.Sender as SolitaireBoardViewModel));
        }
        
        public virtual void SL_DoHintHandler(SL_DoHintCommand command)
        {
            this.SL_DoHint((command.Sender as SolitaireBoardViewModel));
        }
        
        public virtual void SL_DoUndoHandler(SL_DoUndoCommand command)
        {
            this.SL_DoUndo((command.Sender as SolitaireBoardViewModel));
        }
        
        public virtual void SL_WinHandler(SL_WinCommand command)
        {
            this.SL_Win((command.Sender as SolitaireBoardViewModel));
        }
        
        public virtual void SL_DoClearHandler(SL_DoClearCommand command)
        {
            this.SL_DoClear((command.Sender as SolitaireBoardViewModel));
        }
    }
}
