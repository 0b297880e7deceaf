/*
 * Creates and tracks category view models and routes their select command. CreateEmpty builds each
 * view model. Initialize then binds its CategorySelect command to CategorySelectHandler and
 * registers it with the injected manager, and disposal removes it from that manager. The handler
 * calls the overridable CategorySelect and then republishes the command on the event aggregator,
 * so other listeners learn of the selection.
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
    public class CategorySelectCommand : ViewModelCommand
    {
        public CategorySelectCommand()
        {
        }
        
    }
    
    public class CategoryControllerBase : Controller
    {
        
        private IViewModelManager _CategoryViewModelManager;
        
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        public CategoryControllerBase()
        {
        }
        
        [Inject("Category")]
        public IViewModelManager CategoryViewModelManager
        {
            get
            {
                return _CategoryViewModelManager;
            }
            set
            {
                _CategoryViewModelManager = value;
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
        
        public IEnumerable<CategoryViewModel> CategoryViewModels
        {
            get
            {
                // Filters the manager's contents down to category view models. This needs the
                // manager to be injected first, because OfType throws on a null source.
                return CategoryViewModelManager.OfType<CategoryViewModel> ();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeCategory(((CategoryViewModel)(viewModel)));
        }
        
        public virtual CategoryViewModel CreateCategory()
        {
            // A fresh GUID string is the identifier, so each call yields a view model with its own
            // id.
            return ((CategoryViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new CategoryViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCategory(CategoryViewModel viewModel)
        {
            // Without this binding, executing CategorySelect on the view model reaches no
            // controller code.
            viewModel.CategorySelect.Action = this.CategorySelectHandler;
            this.CategoryViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it from the manager keeps CategoryViewModels from listing disposed view
            // models.
            this.CategoryViewModelManager.Remove(viewModel);
        }
        
        public virtual void CategorySelect(CategoryViewModel viewModel)
        {
        }
        
        public virtual void CategorySelectHandler(CategorySelectCommand command)
        {
            // The sender is cast with as, so a sender that is not a category view model reaches
            // CategorySelect as null.
            this.CategorySelect((command.Sender as CategoryViewModel));
            // The command is published only after the override has run, so subscribers see the
            // selection after the controller has handled it.
            this.Publish(command);
        }
    }
}
