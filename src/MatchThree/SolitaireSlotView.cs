using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// View of a card slot; hints read its transform.position through the slot view model's View.
    /// </summary>
    public class SolitaireSlotView : uFrame.MVVM.ViewBase
    {
        /// <summary>
        /// Throws if the bound view model is not a SolitaireSlotViewModel, and is null before one
        /// is bound.
        /// </summary>
        public virtual SolitaireSlotViewModel SolitaireSlot
        {
            get
            {
                return ((SolitaireSlotViewModel)(this.ViewModelObject));
            }
        }
    }
}
