/*
 * Holds one solitaire column and deep-copies it, building new card objects with the same suit and
 * rank so editing clone cards leaves the originals alone.
 */
using System;
using System.Collections.Generic;
[Serializable]
public class SolitaireCascade
{
    public List<SolitaireCard> Cards = new List<SolitaireCard>();

    public SolitaireCascade()
    {
    }


    public SolitaireCascade Clone()
    {
        var clon = new SolitaireCascade();
        foreach (var card in Cards)
        {
            clon.Cards.Add(new SolitaireCard()
            {
                Suit = card.Suit,
                Rank = card.Rank,
            });
        }
        return clon;
    }
}
