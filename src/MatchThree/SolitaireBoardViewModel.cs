/*
 * A solitaire board view model whose state lives in uFrame wrappers: two P<T> properties, three
 * ModelCollections and six Signals. The ...Property members, the collections and the signals
 * expose their backing fields through plain get and set, while IsPlaying and LevelDescriptor read
 * and write the Value of their wrapper. Bind creates every wrapper. The Klondike base adds a
 * DrawSlots collection after calling base.Bind, and the Spider base adds nothing.
 * SolitaireBoardControllerBase.InitializeSolitaireBoard then points each signal's Action at its
 * handlers, so it must run after Bind.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree {
    /// <summary>
    /// Board shared by Klondike and Spider: the level being played, the moves made so far, and the
    /// foundation and cascade slots. Properties, collections and signals are null until Bind,
    /// which the constructor runs.
    /// </summary>
    public class SolitaireBoardViewModel : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// Bind assigns these backing fields; the virtual property setters can replace them
        /// afterwards.
        /// </summary>
        private uFrame.MVVM.P<bool> _IsPlayingProperty;
        
        private uFrame.MVVM.P<LevelBase> _LevelDescriptorProperty;
        
        private uFrame.MVVM.ModelCollection<SolitaireMove> _Moves;
        
        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _Foundations;
        
        private uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel> _Cascades;
        
        private uFrame.MVVM.Signal<SL_InitCardsCommand> _SL_InitCards;
        
        private uFrame.MVVM.Signal<SL_UpdateBoardCommand> _SL_UpdateBoard;
        
        private uFrame.MVVM.Signal<SL_DoHintCommand> _SL_DoHint;
        
        private uFrame.MVVM.Signal<SL_DoUndoCommand> _SL_DoUndo;
        
        private uFrame.MVVM.Signal<SL_WinCommand> _SL_Win;
        
        private uFrame.MVVM.Signal<SL_DoClearCommand> _SL_DoClear;
        
        public SolitaireBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<bool> IsPlayingProperty {
            get {
                return _IsPlayingProperty;
            }
            set {
                _IsPlayingProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<LevelBase> LevelDescriptorProperty {
            get {
                return _LevelDescriptorProperty;
            }
            set {
                _LevelDescriptorProperty = value;
            }
        }
        
        /// <summary>
        /// Passes straight through to IsPlayingProperty.Value, so it throws NullReferenceException
        /// while IsPlayingProperty is null.
        /// </summary>
        public virtual bool IsPlaying {
            get {
                return IsPlayingProperty.Value;
            }
            set {
                IsPlayingProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Works the same way as IsPlaying, over LevelDescriptorProperty.
        /// </summary>
        public virtual LevelBase LevelDescriptor {
            get {
                return LevelDescriptorProperty.Value;
            }
            set {
                LevelDescriptorProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireMove> Moves {
            get {
                return _Moves;
            }
            set {
                _Moves = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> Foundations {
            get {
                return _Foundations;
            }
            set {
                _Foundations = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel> Cascades {
            get {
                return _Cascades;
            }
            set {
                _Cascades = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_InitCardsCommand> SL_InitCards {
            get {
                return _SL_InitCards;
            }
            set {
                _SL_InitCards = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_UpdateBoardCommand> SL_UpdateBoard {
            get {
                return _SL_UpdateBoard;
            }
            set {
                _SL_UpdateBoard = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_DoHintCommand> SL_DoHint {
            get {
                return _SL_DoHint;
            }
            set {
                _SL_DoHint = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_DoUndoCommand> SL_DoUndo {
            get {
                return _SL_DoUndo;
            }
            set {
                _SL_DoUndo = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_WinCommand> SL_Win {
            get {
                return _SL_Win;
            }
            set {
                _SL_Win = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_DoClearCommand> SL_DoClear {
            get {
                return _SL_DoClear;
            }
            set {
                _SL_DoClear = value;
            }
        }
        
        /// <summary>
        /// The signals are made first, then the properties and collections, each one passing this
        /// view model. Calling Bind again makes new wrappers and leaves the old ones, together with
        /// the Actions a controller set on them, behind.
        /// </summary>
        public override void Bind() {
            base.Bind();
            SL_InitCards = new uFrame.MVVM.Signal<SL_InitCardsCommand>(this);
            SL_UpdateBoard = new uFrame.MVVM.Signal<SL_UpdateBoardCommand>(this);
            SL_DoHint = new uFrame.MVVM.Signal<SL_DoHintCommand>(this);
            SL_DoUndo = new uFrame.MVVM.Signal<SL_DoUndoCommand>(this);
            SL_Win = new uFrame.MVVM.Signal<SL_WinCommand>(this);
            SL_DoClear = new uFrame.MVVM.Signal<SL_DoClearCommand>(this);
            // The name strings match the public property names, IsPlaying and LevelDescriptor, not
            // the ...Property members.
            this._IsPlayingProperty = new uFrame.MVVM.P<bool>(this, "IsPlaying");
            this._LevelDescriptorProperty = new uFrame.MVVM.P<LevelBase>(this, "LevelDescriptor");
            // The fields are set directly, so an override of Moves, Foundations or Cascades does
            // not intercept these assignments.
            this._Moves = new uFrame.MVVM.ModelCollection<SolitaireMove>(this, "Moves");
            this._Foundations = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "Foundations");
            this._Cascades = new uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel>(this, "Cascades");
        }
    }
    
    /// <summary>
    /// Klondike board; adds the draw-pile slots to the common board.
    /// </summary>
    public class KlondikeSolitaireBoardViewModelBase : SolitaireBoardViewModel {
        
        /// <summary>
        /// Only the Klondike board has draw-pile slots; this field stays null until this type's
        /// Bind runs.
        /// </summary>
        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _DrawSlots;
        
        public KlondikeSolitaireBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> DrawSlots {
            get {
                return _DrawSlots;
            }
            set {
                _DrawSlots = value;
            }
        }
        
        public override void Bind() {
            // base.Bind runs first, so the common members already exist when DrawSlots is made.
            base.Bind();
            this._DrawSlots = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "DrawSlots");
        }
    }
    
    /// <summary>
    /// Spider board; adds nothing to the common board.
    /// </summary>
    public class SpiderSolitaireBoardViewModelBase : SolitaireBoardViewModel {
        
        public SpiderSolitaireBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Only calls the base, so a Spider board binds exactly the common members.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
