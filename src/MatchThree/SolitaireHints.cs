using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// Legal moves of a board, at most max of each kind. Cascade indexes are row * columns +
    /// column: From is the first card moved, To the slot where it lands.
    /// </summary>
    public abstract class SolitaireHintsBase
    {
        public List<SolitaireMove> CascadeToCasecadeMoves = new List<SolitaireMove>();

        /// <summary>
        /// Every face-up run ending a column (see the board's IsInSequence) that may land on
        /// another column, moves onto cards listed before moves to an empty column; an empty
        /// column is offered once, the first one, and never to a run that already starts at row 0.
        /// </summary>
        protected void FindCascadeMoves(SolitaireBoardBase board, int max)
        {
            // The first round looks at columns holding cards, the second at empty ones.
            for (var i = 0; i < 2 * board.Columns; i++)
            {
                var from = i % board.Columns;
                var cards = board.Cascades[from].Cards;
                for (var row = board.RunStart(from); row < cards.Count; row++)
                {
                    for (var to = 0; to < board.Columns; to++)
                    {
                        var empty = board.Cascades[to].Cards.Count == 0;
                        if (to != from && empty == (i >= board.Columns) && (row > 0 || !empty))
                        {
                            AddLanding(board, CascadeToCasecadeMoves, max, cards[row], SolitairePlace.Cascade,
                                board.CascadeIndex(row, from), to);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the move of card onto column to when it may land there, unless the list is full or
        /// it goes to an empty column while the same source already has an empty-column move.
        /// </summary>
        protected static void AddLanding(SolitaireBoardBase board, List<SolitaireMove> moves, int max,
            SolitaireCard card, SolitairePlace fromPlace, int fromIndex, int to)
        {
            var target = board.LastCard(to);
            if (moves.Count >= max || !board.CanLand(card, target))
            {
                return;
            }
            if (target == null && moves.Any(m => m.FromPlace == fromPlace && m.FromIndex == fromIndex
                                                 && board.Cascades[m.ToIndex % board.Columns].Cards.Count == 0))
            {
                return;
            }
            moves.Add(new SolitaireMove()
            {
                FromPlace = fromPlace,
                FromIndex = fromIndex,
                ToPlace = SolitairePlace.Cascade,
                ToIndex = board.CascadeIndex(board.Cascades[to].Cards.Count, to),
            });
        }
    }

    public class KlondikeSolitaireHints : SolitaireHintsBase
    {
        public List<SolitaireMove> DrawToCascadeMoves = new List<SolitaireMove>();
        public List<SolitaireMove> ToFoundationMoves = new List<SolitaireMove>();

        public KlondikeSolitaireHints(KlondikeSolitaireBoard board, int max)
        {
            FindCascadeMoves(board, max);
            var draw = board.Draw.Cards.LastOrDefault();
            for (var to = 0; draw != null && to < board.Columns; to++)
            {
                AddLanding(board, DrawToCascadeMoves, max, draw, SolitairePlace.Draw, 0, to);
            }
            for (var from = 0; from < board.Columns; from++)
            {
                var card = board.LastCard(from);
                if (card != null)
                {
                    AddToFoundation(board, max, card, SolitairePlace.Cascade,
                        board.CascadeIndex(board.Cascades[from].Cards.Count - 1, from));
                }
            }
            if (draw != null)
            {
                AddToFoundation(board, max, draw, SolitairePlace.Draw, 0);
            }
        }

        /// <summary>
        /// An Ace goes to the first empty foundation, any other card to the foundation whose top is
        /// the same suit and one rank lower.
        /// </summary>
        private void AddToFoundation(KlondikeSolitaireBoard board, int max, SolitaireCard card,
            SolitairePlace fromPlace, int fromIndex)
        {
            var to = board.Foundations.FindIndex(f => card.Rank == 1
                ? f.Cards.Count == 0
                : f.Cards.Count > 0 && f.Cards[f.Cards.Count - 1].Suit == card.Suit
                  && f.Cards[f.Cards.Count - 1].Rank == card.Rank - 1);
            if (to >= 0 && ToFoundationMoves.Count < max)
            {
                ToFoundationMoves.Add(new SolitaireMove()
                {
                    FromPlace = fromPlace,
                    FromIndex = fromIndex,
                    ToPlace = SolitairePlace.Foundation,
                    ToIndex = to,
                });
            }
        }
    }

    public class SpiderSolitaireHints : SolitaireHintsBase
    {
        public SpiderSolitaireHints(SpiderSolitaireBoard board, int max)
        {
            FindCascadeMoves(board, max);
        }
    }
}
