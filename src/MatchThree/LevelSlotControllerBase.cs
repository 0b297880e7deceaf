/*
 * Defines the UpdateLevelSlotView and LevelSelect commands and the base controller for level-slot
 * view models. Initialization binds both commands to handlers and registers the view model with
 * the injected manager, and disposal removes it. Each handler casts the sender back to a slot view
 * model and calls an empty virtual method. LevelSelectHandler then also publishes the command so
 * other listeners can react to the chosen level.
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
    public class UpdateLevelSlotViewCommand : ViewModelCommand
    {
        public UpdateLevelSlotViewCommand()
        {
        }
        
    }
    public class LevelSelectCommand : ViewModelCommand
    {
        public LevelSelectCommand()
        {
        }
        
    }
    
    public class LevelSlotControllerBase : Controller
    {
        
        private IViewModelManager _LevelSlotViewModelManager;
        
        private LevelSelectRootViewModel _LevelSelectRoot;
        
        public LevelSlotControllerBase()
        {
        }
        
        [Inject("LevelSlot")]
        public IViewModelManager LevelSlotViewModelManager
        {
            get
            {
                return _LevelSlotViewModelManager;
            }
            set
            {
                _LevelSlotViewModelManager = value;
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
        
        public IEnumerable<LevelSlotViewModel> LevelSlotViewModels
        {
            get
            {
                // Filters the manager's contents to level-slot view models. The manager must be
                // injected first, since OfType throws on a null source.
                return LevelSlotViewModelManager.OfType<LevelSlotViewModel> ();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLevelSlot(((LevelSlotViewModel)(viewModel)));
        }
        
        public virtual LevelSlotViewModel CreateLevelSlot()
        {
            // A new GUID string gives each created slot a distinct id.
            return ((LevelSlotViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new LevelSlotViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeLevelSlot(LevelSlotViewModel viewModel)
        {
            // Both commands need binding here. Without them, executing them on the view model
            // reaches no controller code.
            viewModel.UpdateLevelSlotView.Action = this.UpdateLevelSlotViewHandler;
            viewModel.LevelSelect.Action = this.LevelSelectHandler;
            this.LevelSlotViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing disposed slots from the manager keeps LevelSlotViewModels current.
            this.LevelSlotViewModelManager.Remove(viewModel);
        }
        
        public virtual void UpdateLevelSlotView(LevelSlotViewModel viewModel)
        {
        }
        
        public virtual void LevelSelect(LevelSlotViewModel viewModel)
        {
        }
        
        public virtual void UpdateLevelSlotViewHandler(UpdateLevelSlotViewCommand command)
        {
            // The sender is cast with as, so a sender of another type reaches UpdateLevelSlotView
            // as null. This command is not published.
            this.UpdateLevelSlotView((command.Sender as LevelSlotViewModel));
        }
        
        public virtual void LevelSelectHandler(LevelSelectCommand command)
        {
            this.LevelSelect((command.Sender as LevelSlotViewModel));
            // Published after the override has run, so subscribers see the selection once the
            // controller has handled it.
            this.Publish(command);
        }
    }
}
