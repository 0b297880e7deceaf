/*
 * Extends the generated viewmodel bases for solitaire cards, slots and a spider solitaire board. A
 * slot decides from its place and position whether it takes a double tap. The board rebuilds its
 * state by replaying the recorded moves on the level descriptor. It turns cascade-to-cascade hint
 * moves into screen positions and card copies, and maps a place and flat index to a slot
 * viewmodel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace MatchThree
{
    public class SolitaireCardViewModel : SolitaireCardViewModelBase
    {
        // Use this for custom logic to extend the viewmodel
        public SolitaireCardViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
    public class SolitaireSlotViewModel : SolitaireSlotViewModelBase
    {
        public SolitaireSlotViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
        /// <summary>
        /// A cascade slot qualifies only when its Index equals CascadeLastSlot, so cards buried in
        /// a column return false.
        /// </summary>
        public override bool ComputeDoubleTap()
        {
            return Place == SolitairePlace.FreeCell
                   || Place == SolitairePlace.Draw
                   || (Place == SolitairePlace.Cascade && Index == CascadeLastSlot);
        }
    }
    public class SpiderSolitaireBoardViewModel : SpiderSolitaireBoardViewModelBase
    {
        // Use this for custom logic to extend the viewmodel
        public SpiderSolitaireBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public SpiderSolitaireBoard CurrentBoard()
        {
            // The as-cast yields null when LevelDescriptor is not a SpiderSolitaireLevel, so this
            // call would then throw.
            return (LevelDescriptor as SpiderSolitaireLevel).GetBoardAtMoves(Moves);
        }

        public List<SolitaireHintInput> GetHintInput()
        {
            var inputs = new List<SolitaireHintInput>();
            var board = (LevelDescriptor as SpiderSolitaireLevel).GetBoardAtMoves(Moves.ToList());
            var hints = new SpiderSolitaireHints(board, 3);
            // Each cascade-to-cascade hint move becomes exactly one input.
            hints.CascadeToCasecadeMoves.ForEach(
                move =>
                    {
                        var input = new SolitaireHintInput();
                        // Both ends need GetSlotVM to return a slot with a bound View, or this
                        // line throws.
                        input.FromPosition = GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                        input.ToPosition = GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                        input.Cards = new List<SolitaireCard>();
                        var cards = (LevelDescriptor as SpiderSolitaireLevel).GetHintCards(Moves, move);
                        foreach (var solitaireCard in cards)
                        {
                            // The new cards copy only Suit and Rank from the hint cards.
                            input.Cards.Add(new SolitaireCard()
                            {
                                Suit = solitaireCard.Suit,
                                Rank = solitaireCard.Rank
                            });
                        }
                        inputs.Add(input);
                    });
            return inputs;
        }
        public SolitaireSlotViewModel GetSlotVM(SolitairePlace place, int index)
        {
            if (place == SolitairePlace.Foundation)
            {
                return Foundations[index];
            }
            if (place == SolitairePlace.Cascade)
            {
                // Cascade indices are flat and run across columns first: with 10 cascades, index
                // 23 gives column 23 % 10 = 3 and slot floor(23 / 10) = 2.
                var slotIndex = Mathf.FloorToInt((index * 1.0f) / Cascades.Count);
                var cascadeIndex = index % Cascades.Count;
                return Cascades[cascadeIndex].Slots[slotIndex];
            }
            // Any place other than Foundation or Cascade, such as FreeCell or Draw, yields null.
            return null;
        }
    }
}
