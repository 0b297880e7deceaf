/*
 * Creates and tracks category group view models. CreateEmpty builds each one and Initialize
 * registers it with the injected manager. Disposal removes it. Unlike the category controller, it
 * binds no commands, because group view models expose none here.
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
    public class CategoryGroupControllerBase : Controller
    {
        
        private IViewModelManager _CategoryGroupViewModelManager;
        
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        public CategoryGroupControllerBase()
        {
        }
        
        [Inject("CategoryGroup")]
        public IViewModelManager CategoryGroupViewModelManager
        {
            get
            {
                return _CategoryGroupViewModelManager;
            }
            set
            {
                _CategoryGroupViewModelManager = value;
            }
        }
        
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
        
        public IEnumerable<CategoryGroupViewModel> CategoryGroupViewModels
        {
            get
            {
                // Filters the manager's contents to group view models. The manager must already be
                // injected, or OfType throws on a null source.
                return CategoryGroupViewModelManager.OfType<CategoryGroupViewModel> ();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeCategoryGroup(((CategoryGroupViewModel)(viewModel)));
        }
        
        public virtual CategoryGroupViewModel CreateCategoryGroup()
        {
            // A new GUID string gives each created group a distinct id. LevelSelectRootController
            // calls this when it needs one more group slot.
            return ((CategoryGroupViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new CategoryGroupViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {
            // Registration is the only setup step, so a group view model has no command handlers.
            this.CategoryGroupViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Dropping it from the manager keeps CategoryGroupViewModels free of disposed groups.
            this.CategoryGroupViewModelManager.Remove(viewModel);
        }
    }
}
