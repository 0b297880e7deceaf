/*
 * Creates and tracks page view models. CreateEmpty builds each one and Initialize registers it
 * with the injected manager. Disposal removes it again. No commands are bound, so the controller
 * only keeps the manager's list in step with live pages.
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
    public class PageControllerBase : Controller
    {
        
        private IViewModelManager _PageViewModelManager;
        
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        public PageControllerBase()
        {
        }
        
        [Inject("Page")]
        public IViewModelManager PageViewModelManager
        {
            get
            {
                return _PageViewModelManager;
            }
            set
            {
                _PageViewModelManager = value;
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
        
        public IEnumerable<PageViewModel> PageViewModels
        {
            get
            {
                // Filters the manager's contents to page view models. The manager must be injected
                // before this is read.
                return PageViewModelManager.OfType<PageViewModel> ();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializePage(((PageViewModel)(viewModel)));
        }
        
        public virtual PageViewModel CreatePage()
        {
            // A new GUID string gives each created page a distinct id.
            return ((PageViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new PageViewModel(this.EventAggregator);
        }
        
        public virtual void InitializePage(PageViewModel viewModel)
        {
            // Registration is the only setup step a page receives.
            this.PageViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it here keeps PageViewModels from listing disposed pages.
            this.PageViewModelManager.Remove(viewModel);
        }
    }
}
