using System;
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public enum SolitairePlace
    {
        Deck,
        Draw,
        FreeCell,
        Cascade,
        Foundation,
    }

    /// <summary>
    /// A move between two places. A Cascade index is row * columns + column; a Foundation index is
    /// the foundation's number.
    /// </summary>
    public class SolitaireMoveBase
    {
        public SolitairePlace FromPlace;
        public int FromIndex;
        public SolitairePlace ToPlace;
        public int ToIndex;
    }

    public class SolitaireHintInputBase
    {
        public Vector3 FromPosition;
        public Vector3 ToPosition;
        public List<SolitaireCard> Cards = new List<SolitaireCard>();
    }

    /// <summary>
    /// The saved game passed as the Start signal's argument.
    /// </summary>
    public class GameSaveBase
    {
    }
}
