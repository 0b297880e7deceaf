/*
 * Hint controller whose initialisation, hint animation and hint stop only call the base
 * implementation, adding no behaviour of their own.
 */
using mow.api;

namespace MatchThree
{
    public class SolitaireHintController : SolitaireHintControllerBase
    {
        public override void InitializeSolitaireHint( SolitaireHintViewModel viewModel )
        {
            base.InitializeSolitaireHint( viewModel );
        }

        public override void SL_AnimateHint( SolitaireHintViewModel viewModel )
        {
            base.SL_AnimateHint( viewModel );
        }

        public override void SL_StopHint( SolitaireHintViewModel viewModel )
        {
            base.SL_StopHint( viewModel );
        }


    }
}
