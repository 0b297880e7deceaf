/*
 * Represents one selectable category as an observable view model: its id, a CategoryBase
 * descriptor, unlock state, progress, play mode, an active flag and the id of its group, plus a
 * CategorySelect signal. Bind must run first, since it creates the signal and every backing P
 * object that the wrapper properties and ExecuteCategorySelect dereference. Write and Read persist
 * six of the seven values under string keys, FillProperties and FillCommands expose them and the
 * signal to the framework, and ExecuteCategorySelect is the path by which a caller raises a
 * selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree {
    public class CategoryViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.P<int> _IdProperty;
        
        /// <summary>
        /// Descriptor holds a CategoryBase object; it is neither written nor read by the
        /// serializer, so after Read it keeps whatever value it already had.
        /// </summary>
        private uFrame.MVVM.P<CategoryBase> _DescriptorProperty;
        
        private uFrame.MVVM.P<bool> _IsUnlockedProperty;
        
        private uFrame.MVVM.P<int> _ProgressProperty;
        
        private uFrame.MVVM.P<CategoryPlayMode> _PlayModeProperty;
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<int> _GroupIdProperty;
        
        /// <summary>
        /// Signal carrying CategorySelectCommand; it stays null until Bind creates it.
        /// </summary>
        private uFrame.MVVM.Signal<CategorySelectCommand> _CategorySelect;
        
        public CategoryViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<int> IdProperty {
            get {
                return _IdProperty;
            }
            set {
                _IdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CategoryBase> DescriptorProperty {
            get {
                return _DescriptorProperty;
            }
            set {
                _DescriptorProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsUnlockedProperty {
            get {
                return _IsUnlockedProperty;
            }
            set {
                _IsUnlockedProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> ProgressProperty {
            get {
                return _ProgressProperty;
            }
            set {
                _ProgressProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<CategoryPlayMode> PlayModeProperty {
            get {
                return _PlayModeProperty;
            }
            set {
                _PlayModeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> ActiveProperty {
            get {
                return _ActiveProperty;
            }
            set {
                _ActiveProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> GroupIdProperty {
            get {
                return _GroupIdProperty;
            }
            set {
                _GroupIdProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain property reads and writes the Value of its P object, so it shares state with
        /// code holding the P directly; using one before Bind throws a NullReferenceException.
        /// </summary>
        public virtual int Id {
            get {
                return IdProperty.Value;
            }
            set {
                IdProperty.Value = value;
            }
        }
        
        public virtual CategoryBase Descriptor {
            get {
                return DescriptorProperty.Value;
            }
            set {
                DescriptorProperty.Value = value;
            }
        }
        
        public virtual bool IsUnlocked {
            get {
                return IsUnlockedProperty.Value;
            }
            set {
                IsUnlockedProperty.Value = value;
            }
        }
        
        public virtual int Progress {
            get {
                return ProgressProperty.Value;
            }
            set {
                ProgressProperty.Value = value;
            }
        }
        
        public virtual CategoryPlayMode PlayMode {
            get {
                return PlayModeProperty.Value;
            }
            set {
                PlayModeProperty.Value = value;
            }
        }
        
        public virtual bool Active {
            get {
                return ActiveProperty.Value;
            }
            set {
                ActiveProperty.Value = value;
            }
        }
        
        public virtual int GroupId {
            get {
                return GroupIdProperty.Value;
            }
            set {
                GroupIdProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<CategorySelectCommand> CategorySelect {
            get {
                return _CategorySelect;
            }
            set {
                _CategorySelect = value;
            }
        }
        
        /// <summary>
        /// Bind replaces every backing object, so calling it again discards the earlier P instances
        /// and signal, and observers attached to those earlier instances no longer see changes made
        /// through the new ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Created alongside the P objects so ExecuteCategorySelect and FillCommands find a
            // live signal once Bind returns.
            CategorySelect = new uFrame.MVVM.Signal<CategorySelectCommand>(this);
            this._IdProperty = new uFrame.MVVM.P<int>(this, "Id");
            this._DescriptorProperty = new uFrame.MVVM.P<CategoryBase>(this, "Descriptor");
            this._IsUnlockedProperty = new uFrame.MVVM.P<bool>(this, "IsUnlocked");
            this._ProgressProperty = new uFrame.MVVM.P<int>(this, "Progress");
            this._PlayModeProperty = new uFrame.MVVM.P<CategoryPlayMode>(this, "PlayMode");
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._GroupIdProperty = new uFrame.MVVM.P<int>(this, "GroupId");
        }
        
        public virtual void ExecuteCategorySelect() {
            // Every call publishes a fresh CategorySelectCommand with no fields set; nothing is
            // returned, and any handling is left to whatever observes the signal.
            CategorySelect.OnNext(new CategorySelectCommand());
        }
        
        /// <summary>
        /// Read does not touch Descriptor or CategorySelect; it assigns through the wrapper
        /// properties, so Bind must have run.
        /// </summary>
        public override void Read(uFrame.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Id = stream.DeserializeInt("Id");
            this.IsUnlocked = stream.DeserializeBool("IsUnlocked");
            this.Progress = stream.DeserializeInt("Progress");
            // PlayMode travels as its underlying int; the cast back is unchecked, so a stored
            // integer with no matching CategoryPlayMode member still loads as that raw value.
            this.PlayMode = ((CategoryPlayMode)(stream.DeserializeInt("PlayMode")));
            this.Active = stream.DeserializeBool("Active");
            this.GroupId = stream.DeserializeInt("GroupId");
        }
        
        public override void Write(uFrame.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("Id", Id);
            stream.SerializeBool("IsUnlocked", IsUnlocked);
            stream.SerializeInt("Progress", Progress);
            // Each key string here is the one Read looks up, so renaming a key on only one side
            // stops that value from loading.
            stream.SerializeInt("PlayMode", ((int)(PlayMode)));
            stream.SerializeBool("Active", Active);
            stream.SerializeInt("GroupId", GroupId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The command is registered under the name "CategorySelect" with typeof(void) as
            // parameter type, matching ExecuteCategorySelect, which takes no argument.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CategorySelect", CategorySelect) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DescriptorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsUnlockedProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ProgressProperty, false, false, false, false));
            // PlayMode, the enum-typed member, is the only property registered with its third flag
            // set.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PlayModeProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_GroupIdProperty, false, false, false, false));
        }
    }
}
