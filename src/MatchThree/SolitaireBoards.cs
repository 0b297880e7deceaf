using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// Piles and move rules shared by Klondike and Spider. Moves are applied as given (the hints
    /// decide what is legal); a move from or to a missing or empty place changes nothing.
    /// </summary>
    public abstract class SolitaireBoardBase
    {
        public List<SolitaireCascade> Cascades = new List<SolitaireCascade>();
        /// <summary>
        /// Face-down count per column: the first FaceDown[i] cards of column i are face down.
        /// </summary>
        public List<int> FaceDown = new List<int>();
        /// <summary>
        /// The stock; its last card is the top.
        /// </summary>
        public SolitaireCascade Deck = new SolitaireCascade();
        public List<SolitaireCascade> Foundations = new List<SolitaireCascade>();

        protected SolitaireBoardBase(int columns, int foundations)
        {
            for (var i = 0; i < columns; i++)
            {
                Cascades.Add(new SolitaireCascade());
                FaceDown.Add(0);
            }
            for (var i = 0; i < foundations; i++)
            {
                Foundations.Add(new SolitaireCascade());
            }
        }

        /// <summary>
        /// Fills the columns and the deck with copies of the given cards; every card of a column
        /// but the last is face down. Columns beyond the board's are ignored.
        /// </summary>
        protected void Deal(List<List<SolitaireCard>> columns, List<SolitaireCard> deck)
        {
            for (var i = 0; i < Cascades.Count && columns != null && i < columns.Count; i++)
            {
                Cascades[i] = new SolitaireCascade() { Cards = columns[i] ?? new List<SolitaireCard>() }.Clone();
                FaceDown[i] = Math.Max(0, Cascades[i].Cards.Count - 1);
            }
            Deck = new SolitaireCascade() { Cards = deck ?? new List<SolitaireCard>() }.Clone();
        }

        public int Columns
        {
            get { return Cascades.Count; }
        }

        public int CascadeIndex(int row, int column)
        {
            return row * Columns + column;
        }

        public SolitaireCard LastCard(int column)
        {
            var cards = Cascades[column].Cards;
            return cards.Count > 0 ? cards[cards.Count - 1] : null;
        }

        public static bool IsRed(SolitaireCard card)
        {
            return card.Suit % 2 == 1;
        }

        /// <summary>
        /// Whether lower may lie on upper inside a run that moves together.
        /// </summary>
        public abstract bool IsInSequence(SolitaireCard upper, SolitaireCard lower);

        /// <summary>
        /// Whether card may be put on a column ending with target (null for an empty column).
        /// </summary>
        public abstract bool CanLand(SolitaireCard card, SolitaireCard target);

        /// <summary>
        /// The first row of the face-up run ending the column (see IsInSequence); the column's
        /// count when it is empty.
        /// </summary>
        public int RunStart(int column)
        {
            var cards = Cascades[column].Cards;
            var row = cards.Count - 1;
            while (row > FaceDown[column] && IsInSequence(cards[row - 1], cards[row]))
            {
                row--;
            }
            return row < 0 ? cards.Count : row;
        }

        /// <summary>
        /// The pile a place names: Cascade uses column index % columns, Foundation the number;
        /// null when the board has no such pile.
        /// </summary>
        public virtual SolitaireCascade GetPile(SolitairePlace place, int index)
        {
            switch (place)
            {
                case SolitairePlace.Deck:
                    return Deck;
                case SolitairePlace.Cascade:
                    return index >= 0 && Columns > 0 ? Cascades[index % Columns] : null;
                case SolitairePlace.Foundation:
                    return index >= 0 && index < Foundations.Count ? Foundations[index] : null;
            }
            return null;
        }

        /// <summary>
        /// The cards the move carries, without changing the board: for a Cascade source the cards
        /// from the move's row to the column's end, for other piles but the deck the top card.
        /// </summary>
        public List<SolitaireCard> GetMovingCards(SolitaireMove move)
        {
            var result = new List<SolitaireCard>();
            var pile = move == null || move.FromPlace == SolitairePlace.Deck ? null : GetPile(move.FromPlace, move.FromIndex);
            if (pile == null || pile.Cards.Count == 0)
            {
                return result;
            }
            var start = move.FromPlace == SolitairePlace.Cascade ? move.FromIndex / Columns : pile.Cards.Count - 1;
            for (var i = start; i < pile.Cards.Count; i++)
            {
                result.Add(pile.Cards[i]);
            }
            return result;
        }

        public void ApplyMove(SolitaireMove move)
        {
            if (move == null)
            {
                return;
            }
            if (move.FromPlace == SolitairePlace.Deck)
            {
                DealFromDeck(move);
            }
            else
            {
                var from = GetPile(move.FromPlace, move.FromIndex);
                var to = GetPile(move.ToPlace, move.ToIndex);
                var cards = GetMovingCards(move);
                if (to != null && cards.Count > 0)
                {
                    from.Cards.RemoveRange(from.Cards.Count - cards.Count, cards.Count);
                    to.Cards.AddRange(cards);
                }
            }
            AfterMove();
        }

        public void ApplyMoves(IEnumerable<SolitaireMove> moves)
        {
            foreach (var move in moves ?? Enumerable.Empty<SolitaireMove>())
            {
                ApplyMove(move);
            }
        }

        /// <summary>
        /// What a move out of the deck does in this game.
        /// </summary>
        protected abstract void DealFromDeck(SolitaireMove move);

        /// <summary>
        /// Turns up the last card of every column whose cards are all face down.
        /// </summary>
        protected virtual void AfterMove()
        {
            for (var i = 0; i < Columns; i++)
            {
                if (FaceDown[i] >= Cascades[i].Cards.Count)
                {
                    FaceDown[i] = Math.Max(0, Cascades[i].Cards.Count - 1);
                }
            }
        }
    }

    public class KlondikeSolitaireBoard : SolitaireBoardBase
    {
        /// <summary>
        /// Cards turned up from the deck; the last is the top, the one that can be played.
        /// </summary>
        public SolitaireCascade Draw = new SolitaireCascade();

        public KlondikeSolitaireBoard()
            : base(7, 4)
        {
        }

        public KlondikeSolitaireBoard(List<List<SolitaireCard>> columns, List<SolitaireCard> deck)
            : this()
        {
            Deal(columns, deck);
        }

        public override bool IsInSequence(SolitaireCard upper, SolitaireCard lower)
        {
            return lower.Rank == upper.Rank - 1 && IsRed(lower) != IsRed(upper);
        }

        /// <summary>
        /// Only a King goes on an empty column.
        /// </summary>
        public override bool CanLand(SolitaireCard card, SolitaireCard target)
        {
            return target == null ? card.Rank == 13 : IsInSequence(target, card);
        }

        public override SolitaireCascade GetPile(SolitairePlace place, int index)
        {
            return place == SolitairePlace.Draw ? Draw : base.GetPile(place, index);
        }

        /// <summary>
        /// Turns up to three cards, top of the deck first, onto the draw pile; an empty deck takes
        /// the draw pile back in its original order.
        /// </summary>
        protected override void DealFromDeck(SolitaireMove move)
        {
            if (Deck.Cards.Count == 0)
            {
                Draw.Cards.Reverse();
                Deck.Cards.AddRange(Draw.Cards);
                Draw.Cards.Clear();
                return;
            }
            for (var i = 0; i < 3 && Deck.Cards.Count > 0; i++)
            {
                Draw.Cards.Add(Deck.Cards[Deck.Cards.Count - 1]);
                Deck.Cards.RemoveAt(Deck.Cards.Count - 1);
            }
        }
    }

    public class SpiderSolitaireBoard : SolitaireBoardBase
    {
        public SpiderSolitaireBoard()
            : base(10, 8)
        {
        }

        public SpiderSolitaireBoard(List<List<SolitaireCard>> columns, List<SolitaireCard> deck)
            : this()
        {
            Deal(columns, deck);
        }

        public override bool IsInSequence(SolitaireCard upper, SolitaireCard lower)
        {
            return lower.Rank == upper.Rank - 1 && lower.Suit == upper.Suit;
        }

        /// <summary>
        /// Any card goes on an empty column or on a card one rank higher of any suit.
        /// </summary>
        public override bool CanLand(SolitaireCard card, SolitaireCard target)
        {
            return target == null || target.Rank == card.Rank + 1;
        }

        /// <summary>
        /// Deals one card face up from the top of the deck onto each column, left to right, while
        /// cards remain.
        /// </summary>
        protected override void DealFromDeck(SolitaireMove move)
        {
            for (var i = 0; i < Columns && Deck.Cards.Count > 0; i++)
            {
                Cascades[i].Cards.Add(Deck.Cards[Deck.Cards.Count - 1]);
                Deck.Cards.RemoveAt(Deck.Cards.Count - 1);
            }
        }

        /// <summary>
        /// Moves every completed King-to-Ace run of one suit (kept in column order, Ace on top) to
        /// the first empty foundation, then turns up the new last cards.
        /// </summary>
        protected override void AfterMove()
        {
            base.AfterMove();
            for (var i = 0; i < Columns; i++)
            {
                var cards = Cascades[i].Cards;
                var start = cards.Count - 13;
                var foundation = Foundations.FirstOrDefault(f => f.Cards.Count == 0);
                if (foundation == null || start < 0 || RunStart(i) > start || cards[start].Rank != 13)
                {
                    continue;
                }
                foundation.Cards.AddRange(cards.GetRange(start, 13));
                cards.RemoveRange(start, 13);
                base.AfterMove();
            }
        }
    }
}
