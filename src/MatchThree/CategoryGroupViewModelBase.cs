/*
 * Holds a named group of categories as an observable view model: a Name, a GroupId and a
 * collection of CategoryViewModel children. Bind creates the backing P objects and the collection,
 * so it must run before any wrapper property such as Name or GroupId is read or set; until then
 * those backing fields are null. Read and Write persist Name and GroupId on every stream and the
 * Categories collection only when the stream is deep, and FillProperties publishes the three
 * members to the framework's property list.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

namespace MatchThree {
    public class CategoryGroupViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.P<string> _NameProperty;
        
        private uFrame.MVVM.P<int> _GroupIdProperty;
        
        private uFrame.MVVM.ModelCollection<CategoryViewModel> _Categories;
        
        public CategoryGroupViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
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
        /// Name and GroupId are plain-value views over the P objects; reading or writing either
        /// before Bind throws a NullReferenceException because the backing P is still null.
        /// </summary>
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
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
        
        public virtual uFrame.MVVM.ModelCollection<CategoryViewModel> Categories {
            get {
                return _Categories;
            }
            set {
                _Categories = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._NameProperty = new uFrame.MVVM.P<string>(this, "Name");
            this._GroupIdProperty = new uFrame.MVVM.P<int>(this, "GroupId");
            this._Categories = new uFrame.MVVM.ModelCollection<CategoryViewModel>(this, "Categories");
        }
        
        public override void Read(uFrame.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Name = stream.DeserializeString("Name");
            this.GroupId = stream.DeserializeInt("GroupId");
            // On a shallow stream the existing Categories are left untouched; on a deep one they
            // are cleared first, so the loaded array replaces them rather than being appended.
            if (stream.DeepSerialize) {
                Categories.Clear();
                Categories.AddRange(stream.DeserializeObjectArray<CategoryViewModel>("Categories"));
            }
        }
        
        public override void Write(uFrame.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Name", Name);
            stream.SerializeInt("GroupId", GroupId);
            // A shallow save stores only Name and GroupId; the categories must be saved with a deep
            // stream to survive a reload.
            if (stream.DeepSerialize) {
                stream.SerializeArray("Categories", Categories);
            }
        }
        
        /// <summary>
        /// No commands are declared for a group, so only the base class's entries are added.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The scalar members are registered with all four flags false, while Categories is
            // registered with its first two flags set.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_GroupIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Categories, true, true, false, false));
        }
    }
}
