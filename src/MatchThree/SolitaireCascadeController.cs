/*
 * Whenever a cascade's LastSlotProperty changes, copies the position of that last slot into every
 * slot of the cascade.
 */
using System.Linq;
using UniRx;

namespace MatchThree
{
    public class SolitaireCascadeController : SolitaireCascadeControllerBase
    {
        public override void InitializeSolitaireCascade( SolitaireCascadeViewModel viewModel )
        {
            base.InitializeSolitaireCascade( viewModel );
            viewModel.LastSlotProperty.Subscribe( ( SolitaireSlotViewModel last ) =>
            {
                if ( last != null )
                {
                    // With five slots and the last slot third in the list, lastIndex is 2, and all
                    // five slots get CascadeLastSlot = 2.
                    var lastIndex = viewModel.Slots.IndexOf( last );
                    viewModel.Slots.ToList().ForEach( ( SolitaireSlotViewModel slot ) =>
                    {
                        slot.CascadeLastSlot = lastIndex;
                    } );
                }
                else
                {
                    viewModel.Slots.ToList().ForEach( ( SolitaireSlotViewModel slot ) =>
                    {
                        // -1 marks that the cascade has no last slot.
                        slot.CascadeLastSlot = -1;
                    } );
                }
            } );
        }
    }
}
