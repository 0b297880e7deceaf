/*
 * Controller bases for the card, cascade and hint view models. Each Initialize runs the
 * framework's own setup, casts the view model to its own type and passes it to a typed
 * initializer. The card and hint initializers point each signal's Action at a handler. Each
 * handler takes the command's Sender and calls an empty virtual method that a subclass overrides
 * to respond. CreateEmpty builds a new view model of the matching type on the controller's event
 * aggregator.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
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
    public class SolitaireCardControllerBase : Controller
    {
        
        public SolitaireCardControllerBase()
        {
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            // Base setup runs first and the cast second, so a view model of the wrong type fails
            // only after the base has already run on it.
            base.Initialize(viewModel);
            // Throws if the view model is not a SolitaireCardViewModel.
            this.InitializeSolitaireCard(((SolitaireCardViewModel)(viewModel)));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Builds a card view model that shares this controller's event aggregator; its signals
            // and properties exist only once Bind has run on it.
            return new SolitaireCardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeSolitaireCard(SolitaireCardViewModel viewModel)
        {
            // Each assignment replaces any earlier Action, so an override that skips this base
            // method leaves these signals unhandled unless it sets them itself. This must run
            // after the view model's Bind has created the signals.
            viewModel.SL_UpdateSiblingIndex.Action = this.SL_UpdateSiblingIndexHandler;
            viewModel.SL_DoubleTap.Action = this.SL_DoubleTapHandler;
        }
        
        /// <summary>
        /// Empty hook reached through SL_UpdateSiblingIndexHandler; a subclass overrides it to act
        /// on the card.
        /// </summary>
        public virtual void SL_UpdateSiblingIndex(SolitaireCardViewModel viewModel)
        {
        }
        
        public virtual void SL_DoubleTap(SolitaireCardViewModel viewModel)
        {
        }
        
        public virtual void SL_UpdateSiblingIndexHandler(SL_UpdateSiblingIndexCommand command)
        {
            // The as cast yields null when Sender is not a SolitaireCardViewModel, so an override
            // of SL_UpdateSiblingIndex or SL_DoubleTap may receive null.
            this.SL_UpdateSiblingIndex((command.Sender as SolitaireCardViewModel));
        }
        
        public virtual void SL_DoubleTapHandler(SL_DoubleTapCommand command)
        {
            this.SL_DoubleTap((command.Sender as SolitaireCardViewModel));
        }
    }
    
    /// <summary>
    /// A cascade has no commands; subclasses hook its properties in InitializeSolitaireCascade.
    /// </summary>
    public class SolitaireCascadeControllerBase : Controller
    {
        
        public SolitaireCascadeControllerBase()
        {
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the view model is not a SolitaireCascadeViewModel.
            this.InitializeSolitaireCascade(((SolitaireCascadeViewModel)(viewModel)));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new SolitaireCascadeViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeSolitaireCascade(SolitaireCascadeViewModel viewModel)
        {
        }
        
    }
    
    public class SolitaireHintControllerBase : Controller
    {
        
        public SolitaireHintControllerBase()
        {
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws if the view model is not a SolitaireHintViewModel.
            this.InitializeSolitaireHint(((SolitaireHintViewModel)(viewModel)));
        }
        
        public override ViewModel CreateEmpty()
        {
            return new SolitaireHintViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeSolitaireHint(SolitaireHintViewModel viewModel)
        {
            // This is the same wiring as the card controller. Each Action replaces the earlier
            // one, and the signals must already exist from the hint view model's Bind.
            viewModel.SL_AnimateHint.Action = this.SL_AnimateHintHandler;
            viewModel.SL_StopHint.Action = this.SL_StopHintHandler;
        }
        
        public virtual void SL_AnimateHint(SolitaireHintViewModel viewModel)
        {
        }
        
        public virtual void SL_StopHint(SolitaireHintViewModel viewModel)
        {
        }
        
        public virtual void SL_AnimateHintHandler(SL_AnimateHintCommand command)
        {
            // A Sender that is not a SolitaireHintViewModel arrives here as null.
            this.SL_AnimateHint((command.Sender as SolitaireHintViewModel));
        }
        
        public virtual void SL_StopHintHandler(SL_StopHintCommand command)
        {
            this.SL_StopHint((command.Sender as SolitaireHintViewModel));
        }
    }
}
