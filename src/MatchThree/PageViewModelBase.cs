/*
 * Models one page of level slots as an observable view model with an Active flag and a
 * LevelSlotViewModel collection. Bind creates both backing objects and must run before Active is
 * used. Write always stores Active and stores LevelSlots only on a deep stream, Read mirrors that,
 * and FillProperties lists both members for the framework.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace MatchThree {
    public class PageViewModelBase : uFrame.MVVM.ViewModel {
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.ModelCollection<LevelSlotViewModel> _LevelSlots;
        
        public PageViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<bool> ActiveProperty {
            get {
                return _ActiveProperty;
            }
            set {
                _ActiveProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through ActiveProperty.Value, so accessing Active before Bind throws
        /// a NullReferenceException.
        /// </summary>
        public virtual bool Active {
            get {
                return ActiveProperty.Value;
            }
            set {
                ActiveProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<LevelSlotViewModel> LevelSlots {
            get {
                return _LevelSlots;
            }
            set {
                _LevelSlots = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._LevelSlots = new uFrame.MVVM.ModelCollection<LevelSlotViewModel>(this, "LevelSlots");
        }
        
        public override void Read(uFrame.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
            // A shallow read keeps the current slots; a deep read clears them first, so a loaded
            // array of, say, three slots leaves exactly three rather than adding to the old ones.
            if (stream.DeepSerialize) {
                LevelSlots.Clear();
                LevelSlots.AddRange(stream.DeserializeObjectArray<LevelSlotViewModel>("LevelSlots"));
            }
        }
        
        public override void Write(uFrame.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Active", Active);
            if (stream.DeepSerialize) {
                stream.SerializeArray("LevelSlots", LevelSlots);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
            // LevelSlots is registered with its first two flags set, as Categories is in the group
            // model.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LevelSlots, true, true, false, false));
        }
    }
}
