/*
 * Defines the InitCategories and LS_NextLevel commands and the base controller for the
 * level-select root view model. Initialization binds both commands to handlers and registers the
 * view model with the injected manager, and disposal removes it. Each handler casts the sender
 * back to the root view model and calls an empty virtual method that the derived controller
 * overrides. Neither handler republishes its command, unlike the category and level-slot handlers.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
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
    public class InitCategoriesCommand : ViewModelCommand
    {
        public InitCategoriesCommand()
        {
        }
        
    }
    public class LS_NextLevelCommand : ViewModelCommand
    {
        public LS_NextLevelCommand()
        {
        }
        
    }
    
    public class LevelSelectRootControllerBase : Controller
    {
        
        private IViewModelManager _LevelSelectRootViewModelManager;
        
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        public LevelSelectRootControllerBase()
        {
        }
        
        [Inject("LevelSelectRoot")]
        public IViewModelManager LevelSelectRootViewModelManager
        {
            get
            {
                return _LevelSelectRootViewModelManager;
            }
            set
            {
                _LevelSelectRootViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Uses the same "LevelSelectRoot" key as the manager above, but is declared as the view
        /// model type itself.
        /// </summary>
        [Inject("LevelSelectRoot")]
        public LevelSelectRootViewModel LevelSelectRoot
        {
            get
            {
                return _LevelSelectRoot;
            }
            set
            {
                _LevelSelectRoot = value;
            }
        }
        
        public IEnumerable<LevelSelectRootViewModel> LevelSelectRootViewModels
        {
            get
            {
                // Filters the manager's contents to root view models. The manager must be injected
                // before this is read.
                return LevelSelectRootViewModelManager.OfType<LevelSelectRootViewModel> ();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLevelSelectRoot(((LevelSelectRootViewModel)(viewModel)));
        }
        
        public virtual LevelSelectRootViewModel CreateLevelSelectRoot()
        {
            // A new GUID string makes each created root view model's id distinct.
            return ((LevelSelectRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelSelectRootViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            // Until these two bindings are set, executing either command on the view model reaches
            // no controller code.
            viewModel.InitCategories.Action = this.InitCategoriesHandler;
            viewModel.LS_NextLevel.Action = this.LS_NextLevelHandler;
            // Registration comes last, after both commands are wired.
            this.LevelSelectRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.LevelSelectRootViewModelManager.Remove(viewModel);
        }
        
        public virtual void InitCategories(LevelSelectRootViewModel viewModel)
        {
        }
        
        public virtual void LS_NextLevel(LevelSelectRootViewModel viewModel)
        {
        }
        
        public virtual void InitCategoriesHandler(InitCategoriesCommand command)
        {
            // The sender is cast with as, so a sender of another type reaches InitCategories as
            // null.
            this.InitCategories((command.Sender as LevelSelectRootViewModel));
        }
        
        public virtual void LS_NextLevelHandler(LS_NextLevelCommand command)
        {
            // Only LS_NextLevel runs here, and the command is not published to the event
            // aggregator.
            this.LS_NextLevel((command.Sender as LevelSelectRootViewModel));
        }
    }
}
