/*
 * View model bases for a card, a slot, a cascade, a hint and the shared game root, plus the
 * command types their signals carry. Each class keeps its reactive properties, collections and
 * signals in private fields that stay null until Bind creates them. Because of that, every wrapper
 * property such as Slot or Place throws NullReferenceException before Bind. The plain properties
 * read and write the Value of the matching P object. The P and Signal accessors are virtual and
 * settable, so a subclass can swap the object a wrapper reads. Only the Start and
 * PlayCategoryGroup commands carry an Argument.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree {
    /// <summary>
    /// A card: the slot it sits in and the place that slot belongs to.
    /// </summary>
    public class SolitaireCardViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.P<SolitaireSlotViewModel> _SlotProperty;
        
        private uFrame.MVVM.P<SolitairePlace> _PlaceProperty;
        
        private uFrame.MVVM.Signal<SL_UpdateSiblingIndexCommand> _SL_UpdateSiblingIndex;
        
        private uFrame.MVVM.Signal<SL_DoubleTapCommand> _SL_DoubleTap;
        
        public SolitaireCardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Replacing the P object here changes what Slot reads and writes; the value held by the
        /// old object is not carried over.
        /// </summary>
        public virtual uFrame.MVVM.P<SolitaireSlotViewModel> SlotProperty {
            get {
                return _SlotProperty;
            }
            set {
                _SlotProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<SolitairePlace> PlaceProperty {
            get {
                return _PlaceProperty;
            }
            set {
                _PlaceProperty = value;
            }
        }
        
        public virtual SolitaireSlotViewModel Slot {
            get {
                // Throws NullReferenceException when read before Bind or after SlotProperty has
                // been set to null.
                return SlotProperty.Value;
            }
            set {
                SlotProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Kept apart from Slot.Place; nothing here keeps the card's place and its slot's place
        /// equal.
        /// </summary>
        public virtual SolitairePlace Place {
            get {
                return PlaceProperty.Value;
            }
            set {
                PlaceProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_UpdateSiblingIndexCommand> SL_UpdateSiblingIndex {
            get {
                return _SL_UpdateSiblingIndex;
            }
            set {
                _SL_UpdateSiblingIndex = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_DoubleTapCommand> SL_DoubleTap {
            get {
                return _SL_DoubleTap;
            }
            set {
                _SL_DoubleTap = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Every Bind makes new signals. A second Bind therefore drops any Action a controller
            // set, so the controller's InitializeSolitaireCard must run after the last Bind.
            SL_UpdateSiblingIndex = new uFrame.MVVM.Signal<SL_UpdateSiblingIndexCommand>(this);
            SL_DoubleTap = new uFrame.MVVM.Signal<SL_DoubleTapCommand>(this);
            // The names passed match the wrapper properties Slot and Place; a later Bind replaces
            // both with new objects and their earlier values.
            this._SlotProperty = new uFrame.MVVM.P<SolitaireSlotViewModel>(this, "Slot");
            this._PlaceProperty = new uFrame.MVVM.P<SolitairePlace>(this, "Place");
        }
    }
    
    /// <summary>
    /// A place a card can sit; DoubleTap is computed and keeps false until one of the
    /// properties it depends on changes.
    /// </summary>
    public class SolitaireSlotViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.P<SolitairePlace> _PlaceProperty;
        
        private uFrame.MVVM.P<int> _IndexProperty;
        
        private uFrame.MVVM.P<int> _CascadeLastSlotProperty;
        
        private uFrame.MVVM.P<bool> _DoubleTapProperty;
        
        public SolitaireSlotViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<SolitairePlace> PlaceProperty {
            get {
                return _PlaceProperty;
            }
            set {
                _PlaceProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> IndexProperty {
            get {
                return _IndexProperty;
            }
            set {
                _IndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> CascadeLastSlotProperty {
            get {
                return _CascadeLastSlotProperty;
            }
            set {
                _CascadeLastSlotProperty = value;
            }
        }
        
        /// <summary>
        /// Swapping in a plain P here loses the recompute wiring that Bind gives DoubleTap.
        /// </summary>
        public virtual uFrame.MVVM.P<bool> DoubleTapProperty {
            get {
                return _DoubleTapProperty;
            }
            set {
                _DoubleTapProperty = value;
            }
        }
        
        public virtual SolitairePlace Place {
            get {
                return PlaceProperty.Value;
            }
            set {
                PlaceProperty.Value = value;
            }
        }
        
        public virtual int Index {
            get {
                return IndexProperty.Value;
            }
            set {
                IndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// An int, unlike the cascade's LastSlot, which holds the slot view model itself; nothing
        /// here keeps the two in step.
        /// </summary>
        public virtual int CascadeLastSlot {
            get {
                return CascadeLastSlotProperty.Value;
            }
            set {
                CascadeLastSlotProperty.Value = value;
            }
        }
        
        /// <summary>
        /// DoubleTap can be set directly, but the next change to Place, Index or CascadeLastSlot
        /// overwrites it with the result of ComputeDoubleTap.
        /// </summary>
        public virtual bool DoubleTap {
            get {
                return DoubleTapProperty.Value;
            }
            set {
                DoubleTapProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Gives DoubleTap its value each time Place, Index or CascadeLastSlot changes; the base
        /// never allows a double tap.
        /// </summary>
        public virtual bool ComputeDoubleTap() {
            // An override should depend only on Place, Index and CascadeLastSlot, since a change
            // to anything else does not trigger a recompute.
            return default(bool);
        }
        
        public override void Bind() {
            base.Bind();
            this._PlaceProperty = new uFrame.MVVM.P<SolitairePlace>(this, "Place");
            this._IndexProperty = new uFrame.MVVM.P<int>(this, "Index");
            this._CascadeLastSlotProperty = new uFrame.MVVM.P<int>(this, "CascadeLastSlot");
            // Created after the properties it depends on; it is recomputed each time one of them
            // changes.
            this._DoubleTapProperty = new uFrame.MVVM.P<bool>(this, "DoubleTap", this.ComputeDoubleTap, this._PlaceProperty, this._IndexProperty, this._CascadeLastSlotProperty);
        }
    }
    
    /// <summary>
    /// A column of slots and the slot that is last in it.
    /// </summary>
    public class SolitaireCascadeViewModelBase : uFrame.MVVM.ViewModel {
        
        /// <summary>
        /// LastSlot is not derived from Slots, so code that adds or removes slots must set it as
        /// well.
        /// </summary>
        private uFrame.MVVM.P<SolitaireSlotViewModel> _LastSlotProperty;
        
        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _Slots;
        
        public SolitaireCascadeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<SolitaireSlotViewModel> LastSlotProperty {
            get {
                return _LastSlotProperty;
            }
            set {
                _LastSlotProperty = value;
            }
        }
        
        public virtual SolitaireSlotViewModel LastSlot {
            get {
                return LastSlotProperty.Value;
            }
            set {
                LastSlotProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> Slots {
            get {
                return _Slots;
            }
            set {
                _Slots = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._LastSlotProperty = new uFrame.MVVM.P<SolitaireSlotViewModel>(this, "LastSlot");
            // Each Bind gives the cascade a new collection, so slots added before a later Bind are
            // no longer listed.
            this._Slots = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "Slots");
        }
    }
    
    public class SolitaireHintViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.Signal<SL_AnimateHintCommand> _SL_AnimateHint;
        
        private uFrame.MVVM.Signal<SL_StopHintCommand> _SL_StopHint;
        
        public SolitaireHintViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.Signal<SL_AnimateHintCommand> SL_AnimateHint {
            get {
                return _SL_AnimateHint;
            }
            set {
                _SL_AnimateHint = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_StopHintCommand> SL_StopHint {
            get {
                return _SL_StopHint;
            }
            set {
                _SL_StopHint = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Like the card's signals, these are new on each Bind, so the hint controller's
            // initializer must run after it.
            SL_AnimateHint = new uFrame.MVVM.Signal<SL_AnimateHintCommand>(this);
            SL_StopHint = new uFrame.MVVM.Signal<SL_StopHintCommand>(this);
        }
    }
    
    /// <summary>
    /// The shared game root; its signals have no Action until a controller sets one, and until
    /// then sending a command on them does nothing.
    /// </summary>
    public class SolitaireRootViewModel : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.Signal<SL_UndoCommand> _SL_Undo;
        
        private uFrame.MVVM.Signal<GameRoot_ReplayCommand> _GameRoot_Replay;
        
        private uFrame.MVVM.Signal<GameRoot_ClearCommand> _GameRoot_Clear;
        
        private uFrame.MVVM.Signal<GameRoot_HintCommand> _GameRoot_Hint;
        
        private uFrame.MVVM.Signal<GameRoot_PauseCommand> _GameRoot_Pause;
        
        private uFrame.MVVM.Signal<GameRoot_ResumeCommand> _GameRoot_Resume;
        
        private uFrame.MVVM.Signal<GameRoot_StartCommand> _GameRoot_Start;
        
        private uFrame.MVVM.Signal<PlayCategoryGroupCommand> _PlayCategoryGroup;
        
        /// <summary>
        /// The system loader creates one instance with its event aggregator and registers it under
        /// "SolitaireRoot", so every consumer resolved by that name shares these signals.
        /// </summary>
        public SolitaireRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.Signal<SL_UndoCommand> SL_Undo {
            get {
                return _SL_Undo;
            }
            set {
                _SL_Undo = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_ReplayCommand> GameRoot_Replay {
            get {
                return _GameRoot_Replay;
            }
            set {
                _GameRoot_Replay = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_ClearCommand> GameRoot_Clear {
            get {
                return _GameRoot_Clear;
            }
            set {
                _GameRoot_Clear = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_HintCommand> GameRoot_Hint {
            get {
                return _GameRoot_Hint;
            }
            set {
                _GameRoot_Hint = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_PauseCommand> GameRoot_Pause {
            get {
                return _GameRoot_Pause;
            }
            set {
                _GameRoot_Pause = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_ResumeCommand> GameRoot_Resume {
            get {
                return _GameRoot_Resume;
            }
            set {
                _GameRoot_Resume = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GameRoot_StartCommand> GameRoot_Start {
            get {
                return _GameRoot_Start;
            }
            set {
                _GameRoot_Start = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<PlayCategoryGroupCommand> PlayCategoryGroup {
            get {
                return _PlayCategoryGroup;
            }
            set {
                _PlayCategoryGroup = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Eight new signals on every Bind; any Action a controller set before a later Bind is
            // lost with the old objects.
            SL_Undo = new uFrame.MVVM.Signal<SL_UndoCommand>(this);
            GameRoot_Replay = new uFrame.MVVM.Signal<GameRoot_ReplayCommand>(this);
            GameRoot_Clear = new uFrame.MVVM.Signal<GameRoot_ClearCommand>(this);
            GameRoot_Hint = new uFrame.MVVM.Signal<GameRoot_HintCommand>(this);
            GameRoot_Pause = new uFrame.MVVM.Signal<GameRoot_PauseCommand>(this);
            GameRoot_Resume = new uFrame.MVVM.Signal<GameRoot_ResumeCommand>(this);
            GameRoot_Start = new uFrame.MVVM.Signal<GameRoot_StartCommand>(this);
            PlayCategoryGroup = new uFrame.MVVM.Signal<PlayCategoryGroupCommand>(this);
        }
    }    
    /// <summary>
    /// Carries no data; the handler learns which card sent it from the command's Sender.
    /// </summary>
    public class SL_UpdateSiblingIndexCommand : ViewModelCommand
    {
        public SL_UpdateSiblingIndexCommand()
        {
        }
        
    }
    /// <summary>
    /// Carries no data; the card comes from Sender, as with SL_UpdateSiblingIndexCommand.
    /// </summary>
    public class SL_DoubleTapCommand : ViewModelCommand
    {
        public SL_DoubleTapCommand()
        {
        }
        
    }
    /// <summary>
    /// Carries no data; the hint handler reads the hint view model from Sender.
    /// </summary>
    public class SL_AnimateHintCommand : ViewModelCommand
    {
        public SL_AnimateHintCommand()
        {
        }
        
    }
    public class SL_StopHintCommand : ViewModelCommand
    {
        public SL_StopHintCommand()
        {
        }
        
    }
    /// <summary>
    /// Carries no data, so the handler has to work out what to undo on its own.
    /// </summary>
    public class SL_UndoCommand : ViewModelCommand
    {
        public SL_UndoCommand()
        {
        }
        
    }
    public class GameRoot_ReplayCommand : ViewModelCommand
    {
        public GameRoot_ReplayCommand()
        {
        }
        
    }
    public class GameRoot_ClearCommand : ViewModelCommand
    {
        public GameRoot_ClearCommand()
        {
        }
        
    }
    public class GameRoot_HintCommand : ViewModelCommand
    {
        public GameRoot_HintCommand()
        {
        }
        
    }
    public class GameRoot_PauseCommand : ViewModelCommand
    {
        public GameRoot_PauseCommand()
        {
        }
        
    }
    public class GameRoot_ResumeCommand : ViewModelCommand
    {
        public GameRoot_ResumeCommand()
        {
        }
        
    }
    /// <summary>
    /// The saved game travels in Argument, which stays null unless the sender sets it before the
    /// command is sent.
    /// </summary>
    public class GameRoot_StartCommand : ViewModelCommand
    {
        
        private GameSaveBase _Argument;
        
        public GameRoot_StartCommand()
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
    /// <summary>
    /// Argument names the category group to play and is null unless the sender sets it.
    /// </summary>
    public class PlayCategoryGroupCommand : ViewModelCommand
    {
        
        private CategoryGroup _Argument;
        
        public PlayCategoryGroupCommand()
        {
        }
        
        public CategoryGroup Argument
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
}
