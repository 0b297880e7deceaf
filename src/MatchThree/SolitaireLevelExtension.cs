/*
 * Stores cards as integer indexes into a shared card list and resolves those indexes back to card
 * objects on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    [Serializable]
    public static class SolitaireLevelExtension
    {
        public static List<SolitaireCard> ToCards(this ListOfCard listOfCard, List<SolitaireCard> cards)
        {
            // Output order follows the indexes, so [2,0] over cards [A,B,C] gives [C,A]; an
            // out-of-range index throws.
            return listOfCard.Cards.Select(index => cards[index]).ToList();
        }
    }

    [Serializable]
    public class ListOfCard
    {
        public List<int> Cards = new List<int>();

        public ListOfCard Clone()
        {
            var clon = new ListOfCard();
            // Copies the index list so the clone and the original can change independently.
            clon.Cards = Cards.ToList();
            return clon;
        }
    }
}
