using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    [Serializable]
    public class FreeCellSolitaireLevel : LevelBase
    {
    }

    /// <summary>
    /// A deal: Cards holds every card once; Cascades and Deck hold indexes into Cards. Each column
    /// lists its cards top of the column last; the deck's last index is its top, dealt first.
    /// </summary>
    [Serializable]
    public abstract class SolitaireDealLevel : LevelBase
    {
        public List<SolitaireCard> Cards = new List<SolitaireCard>();
        public List<ListOfCard> Cascades = new List<ListOfCard>();
        public ListOfCard Deck = new ListOfCard();

        protected List<List<SolitaireCard>> CascadeCards()
        {
            return (Cascades ?? new List<ListOfCard>())
                .Select(c => c == null ? new List<SolitaireCard>() : c.ToCards(Cards)).ToList();
        }

        protected List<SolitaireCard> DeckCards()
        {
            return Deck == null ? new List<SolitaireCard>() : Deck.ToCards(Cards);
        }
    }

    [Serializable]
    public class KlondikeSolitaireLevel : SolitaireDealLevel
    {
        /// <summary>
        /// The starting board with every move applied in order; the board holds copies of the
        /// cards, so the level never changes.
        /// </summary>
        public KlondikeSolitaireBoard GetBoardAtMoves(IList<SolitaireMove> moves)
        {
            var board = new KlondikeSolitaireBoard(CascadeCards(), DeckCards());
            board.ApplyMoves(moves);
            return board;
        }

        /// <summary>
        /// The cards move carries on the board at moves: for a Cascade source its row to the
        /// column's end, for Draw or Foundation the top card.
        /// </summary>
        public List<SolitaireCard> GetHintCards(IList<SolitaireMove> moves, SolitaireMove move)
        {
            return GetBoardAtMoves(moves).GetMovingCards(move);
        }
    }

    [Serializable]
    public class SpiderSolitaireLevel : SolitaireDealLevel
    {
        public SpiderSolitaireBoard GetBoardAtMoves(IList<SolitaireMove> moves)
        {
            var board = new SpiderSolitaireBoard(CascadeCards(), DeckCards());
            board.ApplyMoves(moves);
            return board;
        }

        public List<SolitaireCard> GetHintCards(IList<SolitaireMove> moves, SolitaireMove move)
        {
            return GetBoardAtMoves(moves).GetMovingCards(move);
        }
    }
}
