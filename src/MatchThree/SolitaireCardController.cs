/*
 * Keeps each card's Place matched to the slot it sits in by subscribing to SlotProperty when the
 * card is initialised; the other overrides only call the base.
 */
using UniRx;

namespace MatchThree
{
    public class SolitaireCardController : SolitaireCardControllerBase
    {
        public override void InitializeSolitaireCard( SolitaireCardViewModel viewModel )
        {
            base.InitializeSolitaireCard( viewModel );
            viewModel.SlotProperty.Subscribe( ( SolitaireSlotViewModel slot ) =>
            {
                if ( slot != null )
                {
                    viewModel.Place = slot.Place;
                }
                else
                {
                    // A card with no slot counts as being in the deck, so clearing the slot never
                    // leaves Place holding the old slot's value.
                    viewModel.Place = SolitairePlace.Deck;
                }
            } );
        }

        public override void SL_UpdateSiblingIndex( SolitaireCardViewModel viewModel )
        {
            base.SL_UpdateSiblingIndex( viewModel );
        }


        public override void SL_DoubleTap( SolitaireCardViewModel viewModel )
        {
            base.SL_DoubleTap( viewModel );
        }

      
    }
}
