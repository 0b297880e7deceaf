using System;

/// <summary>
/// One playing card. Suit is 0..3, and the odd suits (1 and 3) are red; Rank runs from 1 (Ace) to
/// 13 (King).
/// </summary>
[Serializable]
public class SolitaireCard
{
    public int Suit;
    public int Rank;
}
