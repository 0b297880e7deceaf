using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Registers the view model managers under the names the controllers inject, every controller,
    /// and the shared "LevelSelectRoot" and "SolitaireRoot" view models.
    /// </summary>
    public class SolitaireSystemLoaderBase : SystemLoader
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager<CategoryViewModel>(), "Category");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager<CategoryGroupViewModel>(), "CategoryGroup");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager<PageViewModel>(), "Page");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager<LevelSlotViewModel>(), "LevelSlot");
            Container.RegisterInstance<IViewModelManager>(new ViewModelManager<LevelSelectRootViewModel>(), "LevelSelectRoot");
            var levelSelectRootController = RegisterController(new LevelSelectRootController());
            RegisterController(new CategoryGroupController());
            RegisterController(new CategoryController());
            RegisterController(new PageController());
            RegisterController(new LevelSlotController());
            RegisterController(new SolitaireBoardController());
            RegisterController(new SolitaireCardController());
            RegisterController(new SolitaireCascadeController());
            RegisterController(new SolitaireHintController());
            Container.RegisterInstance(levelSelectRootController.CreateLevelSelectRoot(), "LevelSelectRoot");
            Container.RegisterInstance(new SolitaireRootViewModel(EventAggregator), "SolitaireRoot");
        }

        /// <summary>
        /// Injected at once so it can create view models here; the kernel injects it again once
        /// every loader has run.
        /// </summary>
        protected T RegisterController<T>(T controller) where T : Controller
        {
            Container.RegisterInstance(controller);
            Container.Inject(controller);
            return controller;
        }
    }
}
