// Replacement of the uFrame MVVM framework's kernel and container, written from its callers in
// this project: [Inject] and the container, the event aggregator, the kernel booted from the kernel
// scene, services, system loaders, uFrameComponent, Scene and SceneLoader<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Instances registered by type and name; Inject fills the [Inject] members of an object.
    /// </summary>
    public class UFrameContainer
    {
        private readonly Dictionary<(Type, string), object> instances = new Dictionary<(Type, string), object>();

        public void RegisterInstance<T>(T instance, string name = null)
        {
            RegisterInstance(typeof(T), instance, name);
        }

        public void RegisterInstance(Type type, object instance, string name = null)
        {
            instances[(type, name)] = instance;
        }

        public T Resolve<T>(string name = null)
        {
            return (T)Resolve(typeof(T), name);
        }

        public object Resolve(Type type, string name = null)
        {
            return instances.TryGetValue((type, name), out var instance)
                ? instance
                : instances.FirstOrDefault(i => i.Key.Item2 == name && type.IsInstanceOfType(i.Value)).Value;
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            return instances.Values.OfType<T>().Distinct().ToList();
        }

        public void Inject(object target)
        {
            const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var property in target.GetType().GetProperties(members))
            {
                var inject = property.GetCustomAttribute<InjectAttribute>();
                var value = inject == null ? null : Resolve(property.PropertyType, inject.Name);
                if (value != null)
                    property.SetValue(target, value);
            }
            foreach (var field in target.GetType().GetFields(members))
            {
                var inject = field.GetCustomAttribute<InjectAttribute>();
                var value = inject == null ? null : Resolve(field.FieldType, inject.Name);
                if (value != null)
                    field.SetValue(target, value);
            }
        }

        public void InjectAll()
        {
            foreach (var instance in ResolveAll<object>())
                Inject(instance);
        }
    }
}

namespace uFrame.Kernel
{
    using uFrame.IOC;

    public interface INotifyChanged
    {
        event Action Changed;
    }

    /// <summary>
    /// A stream of values; Subscribe(Action) is an instance member so files that do not import
    /// System can subscribe.
    /// </summary>
    public class Notifier<T> : IObservable<T>, INotifyChanged
    {
        private readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public event Action Changed;

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (observers)
                observers.Add(observer);
            return System.Reactive.Disposables.Disposable.Create(() =>
            {
                lock (observers)
                    observers.Remove(observer);
            });
        }

        public IDisposable Subscribe(Action<T> onNext)
        {
            return Subscribe(System.Reactive.Observer.Create(onNext));
        }

        public void OnNext(T value)
        {
            List<IObserver<T>> current;
            lock (observers)
                current = observers.ToList();
            foreach (var observer in current)
                observer.OnNext(value);
            Changed?.Invoke();
        }
    }

    public interface IEventAggregator
    {
        Notifier<T> GetEvent<T>();

        void Publish(object evt);
    }

    /// <summary>
    /// Events are delivered by their runtime type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> streams = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Action<object>> publishers = new Dictionary<Type, Action<object>>();

        public Notifier<T> GetEvent<T>()
        {
            lock (streams)
            {
                if (!streams.TryGetValue(typeof(T), out var stream))
                {
                    var notifier = new Notifier<T>();
                    streams[typeof(T)] = stream = notifier;
                    publishers[typeof(T)] = evt => notifier.OnNext((T)evt);
                }
                return (Notifier<T>)stream;
            }
        }

        public void Publish(object evt)
        {
            Action<object> publish;
            lock (streams)
                publishers.TryGetValue(evt.GetType(), out publish);
            publish?.Invoke(evt);
        }
    }

    public class LoadSceneCommand
    {
        public string SceneName;
    }

    public class UnloadSceneCommand
    {
        public string SceneName;
    }

    /// <summary>
    /// Lives in the kernel scene. At Start it registers the services under it, runs the system
    /// loaders, injects everything registered, sets up controllers and services, and then runs the
    /// scene loader of each scene that starts.
    /// </summary>
    public class uFrameKernel : MonoBehaviour
    {
        public static uFrameKernel Instance;
        public static bool IsKernelLoaded;
        public static UFrameContainer Container;
        private static IEventAggregator eventAggregator;

        /// <summary>
        /// There before the kernel loads, so a scene can subscribe in its Start; a new one comes
        /// with the next kernel.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get { return eventAggregator ?? (eventAggregator = new EventAggregator()); }
        }

        private List<ISceneLoader> sceneLoaders;

        void Awake()
        {
            Instance = this;
            IsKernelLoaded = false;
            Container = new UFrameContainer();
            Container.RegisterInstance(EventAggregator);
        }

        void Start()
        {
            var services = GetComponentsInChildren<SystemServiceMonoBehavior>(true);
            foreach (var service in services)
                Container.RegisterInstance(service.GetType(), service);
            foreach (var loader in GetComponentsInChildren<SystemLoader>(true))
                loader.Load();
            sceneLoaders = GetComponentsInChildren<ISceneLoader>(true).ToList();
            Container.InjectAll();
            foreach (var controller in Container.ResolveAll<MVVM.Controller>())
                controller.Setup();
            foreach (var service in services)
                service.Setup();
            EventAggregator.GetEvent<LoadSceneCommand>()
                .Subscribe(command => SceneManager.LoadScene(command.SceneName, LoadSceneMode.Additive));
            EventAggregator.GetEvent<UnloadSceneCommand>()
                .Subscribe(command => StartCoroutine(UnloadScene(command.SceneName)));
            IsKernelLoaded = true;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
                IsKernelLoaded = false;
                eventAggregator = null;
            }
        }

        private ISceneLoader LoaderOf(Scene scene)
        {
            return sceneLoaders.FirstOrDefault(l => l.SceneType == scene.GetType());
        }

        internal IEnumerator SceneStarted(Scene scene)
        {
            var loader = LoaderOf(scene);
            if (loader != null)
                yield return loader.Load(scene);
            scene.KernelLoaded();
        }

        private IEnumerator UnloadScene(string sceneName)
        {
            foreach (var scene in FindObjectsOfType<Scene>().Where(s => s.gameObject.sceneName == sceneName))
            {
                var loader = LoaderOf(scene);
                if (loader != null)
                    yield return loader.Unload(scene);
            }
            SceneManager.UnloadScene(sceneName);
        }

        private static IEnumerable<T> FindObjectsOfType<T>()
        {
            return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<T>(true)).ToList();
        }
    }

    /// <summary>
    /// A service in the kernel scene: registered by its type, injected, then Setup.
    /// </summary>
    public class SystemServiceMonoBehavior : MonoBehaviour
    {
        public IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        public virtual void Setup()
        {
        }

        public Notifier<T> OnEvent<T>()
        {
            return EventAggregator.GetEvent<T>();
        }

        public void Publish(object evt)
        {
            EventAggregator.Publish(evt);
        }
    }

    /// <summary>
    /// Registers controllers, view model managers and shared view models in the container.
    /// </summary>
    public class SystemLoader : MonoBehaviour
    {
        public UFrameContainer Container
        {
            get { return uFrameKernel.Container; }
        }

        public IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        public virtual void Load()
        {
        }
    }

    /// <summary>
    /// Waits for the kernel in Start, is injected, then told KernelLoaded.
    /// </summary>
    public class uFrameComponent : MonoBehaviour
    {
        public IEventAggregator EventAggregator
        {
            get { return uFrameKernel.EventAggregator; }
        }

        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded)
                yield return null;
            uFrameKernel.Container.Inject(this);
            KernelLoaded();
        }

        public virtual void KernelLoaded()
        {
        }

        public void Publish(object evt)
        {
            EventAggregator.Publish(evt);
        }

        public Notifier<T> OnEvent<T>()
        {
            return EventAggregator.GetEvent<T>();
        }
    }

    /// <summary>
    /// The root of a scene: loads the kernel scene when no kernel is loaded, then lets the kernel
    /// run its scene loader before KernelLoaded.
    /// </summary>
    public abstract class Scene : uFrameComponent
    {
        public object _SettingsObject;

        public abstract string DefaultKernelScene { get; }

        protected override IEnumerator Start()
        {
            if (uFrameKernel.Instance == null)
                SceneManager.LoadScene(DefaultKernelScene, LoadSceneMode.Additive);
            while (!uFrameKernel.IsKernelLoaded)
                yield return null;
            uFrameKernel.Container.Inject(this);
            yield return uFrameKernel.Instance.SceneStarted(this);
        }
    }

    public interface ISceneLoader
    {
        Type SceneType { get; }

        IEnumerator Load(Scene scene);

        IEnumerator Unload(Scene scene);
    }

    public abstract class SceneLoader<T> : MonoBehaviour, ISceneLoader where T : Scene
    {
        public Type SceneType
        {
            get { return typeof(T); }
        }

        protected abstract IEnumerator LoadScene(T scene, Action<float, string> progressDelegate);

        protected abstract IEnumerator UnloadScene(T scene, Action<float, string> progressDelegate);

        IEnumerator ISceneLoader.Load(Scene scene)
        {
            return LoadScene((T)scene, (progress, message) => { });
        }

        IEnumerator ISceneLoader.Unload(Scene scene)
        {
            return UnloadScene((T)scene, (progress, message) => { });
        }
    }
}

namespace uFrame.Kernel.Serialization
{
}

namespace uFrame.Attributes
{
}

namespace uFrame
{
}
