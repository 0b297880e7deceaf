// Replacement of the uFrame MVVM framework's view models, controllers, views and serializer
// stream, written from its callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine;
using UnityEngine.UI;

namespace uFrame.MVVM
{
    /// <summary>
    /// Bind runs in the constructor, so properties and signals exist as soon as it is made.
    /// </summary>
    public class ViewModel
    {
        public ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator;
            Bind();
        }

        public IEventAggregator Aggregator { get; set; }

        public string Identifier { get; set; }

        /// <summary>
        /// The view bound to this view model last.
        /// </summary>
        public ViewBase View { get; set; }

        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
            Identifier = stream.DeserializeString("Identifier");
        }

        public virtual void Write(ISerializerStream stream)
        {
            stream.SerializeString("Identifier", Identifier);
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }
    }

    /// <summary>
    /// An observable property: notifies on each set and does not replay its value on subscribe.
    /// The computed form recomputes its value whenever a property it depends on changes.
    /// </summary>
    public class P<T> : Notifier<T>
    {
        private T _value;

        public P(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public P(ViewModel owner, string propertyName, Func<T> compute, params INotifyChanged[] dependsOn)
            : this(owner, propertyName)
        {
            foreach (var dependency in dependsOn)
                dependency.Changed += () => Value = compute();
        }

        public ViewModel Owner { get; private set; }

        public string PropertyName { get; private set; }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnNext(value);
            }
        }
    }

    /// <summary>
    /// A list property that tells its views of added and removed items.
    /// </summary>
    public class ModelCollection<T> : Collection<T>
    {
        public ModelCollection(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public ViewModel Owner { get; private set; }

        public string PropertyName { get; private set; }

        public event Action<T> Added;

        public event Action<T> Removed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            base.SetItem(index, item);
            Removed?.Invoke(old);
            Added?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            Removed?.Invoke(old);
        }

        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            old.ForEach(item => Removed?.Invoke(item));
        }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    /// <summary>
    /// A command of a view model: OnNext gives the command its owner as Sender when it has none
    /// and runs Action, which the controller sets.
    /// </summary>
    public class Signal<TCommand> where TCommand : ViewModelCommand
    {
        private readonly ViewModel owner;

        public Signal(ViewModel owner)
        {
            this.owner = owner;
        }

        public Action<TCommand> Action { get; set; }

        public void OnNext(TCommand command)
        {
            if (command.Sender == null)
                command.Sender = owner;
            Action?.Invoke(command);
        }
    }

    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(object property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed)
        {
            Property = property;
            IsElementProperty = isElementProperty;
            IsCollectionProperty = isCollectionProperty;
            IsEnum = isEnum;
            IsComputed = isComputed;
        }

        public object Property { get; private set; }
        public bool IsElementProperty { get; private set; }
        public bool IsCollectionProperty { get; private set; }
        public bool IsEnum { get; private set; }
        public bool IsComputed { get; private set; }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, object signal)
        {
            Name = name;
            Signal = signal;
        }

        public string Name { get; private set; }
        public object Signal { get; private set; }
        public Type ParameterType { get; set; }
    }

    public interface IViewModelManager : IEnumerable<ViewModel>
    {
        void Add(ViewModel viewModel);

        void Remove(ViewModel viewModel);
    }

    public class ViewModelManager<T> : IViewModelManager where T : ViewModel
    {
        private readonly List<ViewModel> viewModels = new List<ViewModel>();

        public void Add(ViewModel viewModel)
        {
            viewModels.Add(viewModel);
        }

        public void Remove(ViewModel viewModel)
        {
            viewModels.Remove(viewModel);
        }

        public IEnumerator<ViewModel> GetEnumerator()
        {
            return viewModels.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Creates the view models of one type and handles their commands.
    /// </summary>
    public abstract class Controller
    {
        [IOC.Inject]
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Setup()
        {
        }

        public virtual void Initialize(ViewModel viewModel)
        {
        }

        public ViewModel Create(string identifier)
        {
            var viewModel = CreateEmpty();
            viewModel.Identifier = identifier;
            Initialize(viewModel);
            return viewModel;
        }

        public abstract ViewModel CreateEmpty();

        public virtual void DisposingViewModel(ViewModel viewModel)
        {
        }

        public void Publish(object evt)
        {
            EventAggregator.Publish(evt);
        }
    }

    /// <summary>
    /// A view: setting ViewModelObject binds it at once, dropping the bindings of the one before; an
    /// exception in Bind is logged, as Unity logs a failing view's own exception.
    /// </summary>
    public class ViewBase : uFrameComponent
    {
        [NonSerialized] private ViewModel _viewModel;
        [NonSerialized] private readonly List<Action> unbind = new List<Action>();

        public ViewModel ViewModelObject
        {
            get { return _viewModel; }
            set
            {
                unbind.ForEach(u => u());
                unbind.Clear();
                _viewModel = value;
                value.View = this;
                InitializeViewModel(value);
                Engine.Guard(Bind);
            }
        }

        protected virtual void InitializeViewModel(ViewModel viewModel)
        {
        }

        public virtual void Bind()
        {
        }

        /// <summary>
        /// Runs the action now with the current value and again on each change.
        /// </summary>
        public void BindProperty<T>(P<T> property, Action<T> action)
        {
            action(property.Value);
            unbind.Add(property.Subscribe(action).Dispose);
        }

        public void BindButtonToCommand<TCommand>(Button button, Signal<TCommand> signal) where TCommand : ViewModelCommand, new()
        {
            UnityEngine.Events.UnityAction click = () => signal.OnNext(new TCommand());
            button.onClick.AddListener(click);
            unbind.Add(() => button.onClick.RemoveListener(click));
        }

        /// <summary>
        /// Makes a view for each item now and for each item added; an item's view is destroyed when
        /// the item is removed.
        /// </summary>
        public void BindCollection<T>(ModelCollection<T> collection, Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed) where T : ViewModel
        {
            var views = new Dictionary<T, ViewBase>();
            Action<T> onAdded = item =>
            {
                var view = views[item] = createView(item);
                added(view);
            };
            Action<T> onRemoved = item =>
            {
                if (views.Remove(item, out var view))
                {
                    removed(view);
                    Destroy(view.gameObject);
                }
            };
            collection.ToList().ForEach(onAdded);
            collection.Added += onAdded;
            collection.Removed += onRemoved;
            unbind.Add(() =>
            {
                collection.Added -= onAdded;
                collection.Removed -= onRemoved;
            });
        }

        /// <summary>
        /// The view named after the view model (CategoryViewModel: CategoryView): made from the
        /// prefab asset of that name where there is one, as Resources would hand it, else that view
        /// type on a new GameObject under this view.
        /// </summary>
        public ViewBase InstantiateView(ViewModel viewModel)
        {
            var typeName = viewModel.GetType().FullName.Replace("ViewModel", "View");
            var viewName = typeName.Split('.').Last();
            var prefab = Engine.objects.FirstOrDefault(o => o.isAsset && o.name == viewName);
            if (prefab != null)
                return InstantiateView(prefab, viewModel);
            var go = new GameObject(viewName);
            go.transform.SetParent(transform);
            var view = (ViewBase)go.AddComponent(viewModel.GetType().Assembly.GetType(typeName));
            view.ViewModelObject = viewModel;
            return view;
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel viewModel)
        {
            var go = Instantiate(prefab);
            go.transform.SetParent(transform);
            var view = go.GetComponent<ViewBase>();
            view.ViewModelObject = viewModel;
            return view;
        }
    }

    /// <summary>
    /// A component beside a view that acts on the view's view model.
    /// </summary>
    public class ViewComponent : MonoBehaviour
    {
        public ViewBase View
        {
            get { return GetComponent<ViewBase>(); }
        }
    }
}

namespace uFrame.MVVM.Bindings
{
}

namespace uFrame.MVVM.Services
{
}

namespace uFrame.Serialization
{
    using uFrame.MVVM;

    public interface ISerializerStream
    {
        bool DeepSerialize { get; set; }

        void SerializeInt(string name, int value);
        void SerializeBool(string name, bool value);
        void SerializeString(string name, string value);
        void SerializeArray<T>(string name, IEnumerable<T> items) where T : ViewModel;
        int DeserializeInt(string name);
        bool DeserializeBool(string name);
        string DeserializeString(string name);
        IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel;
    }

    /// <summary>
    /// Keeps what is written in memory; a deep array keeps one stream per view model, which Read
    /// turns back into new view models of the type asked for.
    /// </summary>
    public class InMemorySerializerStream : ISerializerStream
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool DeepSerialize { get; set; }

        public void SerializeInt(string name, int value) { values[name] = value; }
        public void SerializeBool(string name, bool value) { values[name] = value; }
        public void SerializeString(string name, string value) { values[name] = value; }
        public int DeserializeInt(string name) { return (int)values[name]; }
        public bool DeserializeBool(string name) { return (bool)values[name]; }
        public string DeserializeString(string name) { return (string)values[name]; }

        public void SerializeArray<T>(string name, IEnumerable<T> items) where T : ViewModel
        {
            values[name] = items.Select(item =>
            {
                var stream = new InMemorySerializerStream { DeepSerialize = DeepSerialize };
                item.Write(stream);
                return stream;
            }).ToList();
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel
        {
            return ((List<InMemorySerializerStream>)values[name]).Select(stream =>
            {
                var item = (T)Activator.CreateInstance(typeof(T), uFrameKernel.EventAggregator);
                item.Read(stream);
                return item;
            }).ToList();
        }
    }
}
