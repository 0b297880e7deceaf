/*
 * Tests the solitaire model: card and slot view models, how Klondike and Spider boards replay a
 * move list over a dealt level, the hints they give, and the copying done by level and pile types.
 * Cards are built from numeric codes by C and turned back by Codes, so piles compare as int
 * arrays. Level turns columns of codes into a level whose piles index into its Cards list, and
 * Fill places slot views at known world positions so hint positions read as column and row.
 * Cascade slot indexes in moves are column + row * column count.
 */
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UnityEngine;
using Xunit;
using static MatchThree.SolitairePlace;

/// <summary>
/// Cards are written as suit * 100 + rank: 7 is the 7 of suit 0 (black), 108 the red 8.
/// </summary>
public class SolitaireTests
{
    /// <summary>
    /// Division and remainder by 100 split a code, so 212 becomes suit 2, rank 12.
    /// </summary>
    static SolitaireCard C(int code) => new SolitaireCard { Suit = code / 100, Rank = code % 100 };
    static int[] Codes(IEnumerable<SolitaireCard> cards) => cards.Select(c => c.Suit * 100 + c.Rank).ToArray();
    static List<List<SolitaireCard>> Cols(params int[][] columns) => columns.Select(c => c.Select(C).ToList()).ToList();
    static SolitaireMove M(SolitairePlace from, int fi, SolitairePlace to, int ti) =>
        new SolitaireMove { FromPlace = from, FromIndex = fi, ToPlace = to, ToIndex = ti };
    /// <summary>
    /// A move from the deck to the draw pile is one turn of the deck.
    /// </summary>
    static readonly SolitaireMove Turn = M(Deck, 0, Draw, 0);
    static string Str(SolitaireMove m) => $"{m.FromPlace} {m.FromIndex}>{m.ToPlace} {m.ToIndex}";
    /// <summary>
    /// Each hint reads as from x,y then to x,y, followed by the codes of the cards moved.
    /// </summary>
    static string[] Hints(List<SolitaireHintInput> hints) => hints.Select(h =>
        $"{h.FromPosition.x},{h.FromPosition.y}>{h.ToPosition.x},{h.ToPosition.y}:{string.Join(" ", Codes(h.Cards))}").ToArray();

    // A deal in the level's own format: each distinct card once in Cards, piles as indexes.
    static T Level<T>(int[][] columns, params int[] deck) where T : SolitaireDealLevel, new()
    {
        var level = new T();
        ListOfCard Ids(int[] codes)
        {
            var list = new ListOfCard();
            foreach (var code in codes)
            {
                // A code seen before reuses its Cards entry, so the repeated face-down 9s share
                // one card and the piles list its index several times.
                var i = level.Cards.FindIndex(c => c.Suit * 100 + c.Rank == code);
                if (i < 0) { i = level.Cards.Count; level.Cards.Add(C(code)); }
                list.Cards.Add(i);
            }
            return list;
        }
        level.Cascades = columns.Select(Ids).ToList();
        level.Deck = Ids(deck);
        return level;
    }

    // Column i holds i face-down 9s under its top card: A, 7 black, 8 red, K red, 3 red, 10 black, 5 red.
    static KlondikeSolitaireLevel KLevel() => Level<KlondikeSolitaireLevel>(new[] { 1, 7, 108, 113, 303, 210, 105 }
        .Select((top, i) => Enumerable.Repeat(209, i).Append(top).ToArray()).ToArray(), 304, 212, 102, 111);

    static SolitaireSlotViewModel Slot(SolitairePlace place, int index, float x, float y)
    {
        // The slot view's position is what hints report, which is why Fill sets it from the column
        // and row.
        var slot = new SolitaireSlotViewModel(null) { Place = place, Index = index };
        var view = new GameObject("slot").AddComponent<SolitaireSlotView>();
        view.transform.position = new Vector3(x, y, 0);
        view.ViewModelObject = slot;
        return slot;
    }

    // Cascade slots sit at (column, row), foundations at (10 + n, 0).
    static void Fill(SolitaireBoardViewModel vm, int columns, int foundations)
    {
        for (var c = 0; c < columns; c++)
        {
            var cascade = new SolitaireCascadeViewModel(null);
            // Eight slots per cascade at rows 0 to 7; foundations sit at x = 10 + i.
            for (var r = 0; r < 8; r++) cascade.Slots.Add(Slot(Cascade, r, c, r));
            vm.Cascades.Add(cascade);
        }
        for (var i = 0; i < foundations; i++) vm.Foundations.Add(Slot(Foundation, i, 10 + i, 0));
    }

    [Fact]
    public void CardPlaceFollowsItsSlotAndOnlyFreeSlotsDoubleTap()
    {
        Game.Boot();
        var card = (SolitaireCardViewModel)Game.Resolve<SolitaireCardController>().Create("card");
        var free = new SolitaireSlotViewModel(null) { Place = FreeCell };
        card.Slot = free;
        Assert.Equal(FreeCell, card.Place);
        card.Slot = null;
        Assert.Equal(Deck, card.Place);

        var cascade = (SolitaireCascadeViewModel)Game.Resolve<SolitaireCascadeController>().Create("cascade");
        var slots = Enumerable.Range(0, 3).Select(i => new SolitaireSlotViewModel(null) { Place = Cascade, Index = i }).ToList();
        cascade.Slots.AddRange(slots);
        cascade.LastSlot = slots[1];
        Assert.All(slots, s => Assert.Equal(1, s.CascadeLastSlot));
        Assert.Equal(new[] { false, true, false }, slots.Select(s => s.DoubleTap));
        cascade.LastSlot = null;
        Assert.All(slots, s => Assert.Equal(-1, s.CascadeLastSlot));
        Assert.DoesNotContain(true, slots.Select(s => s.DoubleTap));

        Assert.True(free.DoubleTap);
        Assert.True(new SolitaireSlotViewModel(null) { Place = Draw }.DoubleTap);
        Assert.False(new SolitaireSlotViewModel(null) { Place = Foundation }.DoubleTap);
    }

    [Fact]
    public void KlondikeBoardGivesItsCurrentBoardHintsAndSlots()
    {
        var vm = new KlondikeSolitaireBoardViewModel(null) { LevelDescriptor = KLevel() };
        Fill(vm, 7, 4);
        // Draw slots sit at x = 20, 21 and 22, so the drawn Queen in draw slot 2 shows as 22,0.
        for (var i = 0; i < 3; i++) vm.DrawSlots.Add(Slot(Draw, i, 20 + i, 0));
        vm.Moves.Add(Turn);

        var board = vm.CurrentBoard();
        Assert.Equal(new[] { 111, 102, 212 }, Codes(board.Draw.Cards));
        Assert.Equal(new[] { 304 }, Codes(board.Deck.Cards));
        // Black 7 onto the red 8, the drawn black Queen onto the red King, the Ace home.
        Assert.Equal(new[] { "1,1>2,3:7", "22,0>3,4:212", "0,0>10,0:1" }, Hints(vm.GetHintInput()));

        // Index 9 with seven columns is column 9 % 7 = 2, row 9 / 7 = 1; a draw index counts from
        // the top card, so draw 0 maps to the third draw slot.
        Assert.Same(vm.Cascades[2].Slots[1], vm.GetSlotVM(Cascade, 9));
        Assert.Same(vm.DrawSlots[2], vm.GetSlotVM(Draw, 0));
        Assert.Same(vm.Foundations[3], vm.GetSlotVM(Foundation, 3));
        Assert.Null(vm.GetSlotVM(FreeCell, 0));
    }

    [Fact]
    public void SpiderBoardGivesItsCurrentBoardHintsAndSlots()
    {
        // After the deal: 6-5 of suit 0, red K under a red 7, a mixed 6-5, seven Kings over 2s.
        var level = Level<SpiderSolitaireLevel>(new[] { 6, 313, 306 }.Concat(Enumerable.Repeat(302, 7))
            .Select(c => new[] { c }).ToArray(), new[] { 301 }.Concat(Enumerable.Repeat(13, 7)).Concat(new[] { 205, 107, 5 }).ToArray());
        var vm = new SpiderSolitaireBoardViewModel(null) { LevelDescriptor = level };
        Fill(vm, 10, 8);
        // One deal adds a card to each of the ten columns, taken from the end of the deck, so
        // column 0 gets the 5, column 1 the red 7, column 2 the 205, and the 301 stays in the
        // deck.
        vm.Moves.Add(M(Deck, 0, Cascade, 0));

        var board = vm.CurrentBoard();
        Assert.Equal(new[] { "6 5", "313 107", "306 205" }.Concat(Enumerable.Repeat("302 13", 7)),
            board.Cascades.Select(c => string.Join(" ", Codes(c.Cards))));
        Assert.Equal(new[] { 301 }, Codes(board.Deck.Cards));
        // The one-suit run goes onto the red 7; the mixed 6-5 is not a run.
        Assert.Equal(new[] { "0,0>1,2:6 5" }, Hints(vm.GetHintInput()));
        // Index 23 with ten columns is column 3, row 2.
        Assert.Same(vm.Cascades[3].Slots[2], vm.GetSlotVM(Cascade, 23));
    }

    [Fact]
    public void CategoriesKeepTheirOwnLevelsAndDealsCopy()
    {
        var go = new GameObject("c");
        CategoryBase[] categories = { go.AddComponent<FreeCellSolitaireCategory>(),
            go.AddComponent<KlondikeSolitaireCategory>(), go.AddComponent<SpiderSolitaireCategory>() };
        LevelBase[] own = { new FreeCellSolitaireLevel(), new KlondikeSolitaireLevel(), new SpiderSolitaireLevel() };
        for (var i = 0; i < 3; i++)
        {
            categories[i].AddLevel(own[i]);
            categories[i].AddLevel(own[(i + 1) % 3]);
            categories[i].Levels.Add(own[i]);
            // The final list is the category's own level followed by a null: the level of another
            // type is not kept as itself, and the direct Add on Levels leaves no entry.
            Assert.Equal(new[] { own[i], null }, categories[i].Levels);
        }

        var pile = new SolitaireCascade { Cards = { C(5), C(112) } };
        var copy = pile.Clone();
        Assert.Equal(new[] { 5, 112 }, Codes(copy.Cards));
        // The copy has the same codes but shares none of the card instances.
        Assert.Empty(copy.Cards.Intersect(pile.Cards));

        var cards = new List<SolitaireCard> { C(1), C(2), C(3) };
        var list = new ListOfCard { Cards = { 2, 0, 2 } };
        // ToCards maps each index into the given list, so a repeated index gives the same card
        // twice; the clone's index list is independent of the original's.
        Assert.Equal(new[] { cards[2], cards[0], cards[2] }, list.ToCards(cards));
        var clone = list.Clone();
        clone.Cards.Add(1);
        Assert.Equal(new[] { 2, 0, 2 }, list.Cards);
        Assert.Equal(new[] { 2, 0, 2, 1 }, clone.Cards);
    }

    [Fact]
    public void KlondikeDeckTurnsInThreesTurnsBackAndColumnsTurnUp()
    {
        var level = KLevel();
        KlondikeSolitaireBoard Turns(int n) => level.GetBoardAtMoves(Enumerable.Repeat(Turn, n).ToList());
        // Two turns of three move all four deck cards to the draw pile, a third turn puts them
        // back in their original order, and a fourth repeats the first.
        Assert.Equal(new[] { 111, 102, 212, 304 }, Codes(Turns(2).Draw.Cards));
        Assert.Empty(Turns(2).Deck.Cards);
        Assert.Equal(new[] { 304, 212, 102, 111 }, Codes(Turns(3).Deck.Cards));
        Assert.Empty(Turns(3).Draw.Cards);
        Assert.Equal(new[] { 111, 102, 212 }, Codes(Turns(4).Draw.Cards));
        Assert.Equal(new[] { 304, 212, 102, 111 }, Codes(Turns(0).Deck.Cards));

        // Index 8 is column 1, row 1 (the black 7) and 23 is column 2, row 3, the first free row
        // on the red 8; column 1's 9 turns face up, so its FaceDown count drops from 1 to 0.
        var moved = level.GetBoardAtMoves(new[] { M(Cascade, 8, Cascade, 23) });
        Assert.Equal(new[] { 209 }, Codes(moved.Cascades[1].Cards));
        Assert.Equal(new[] { 209, 209, 108, 7 }, Codes(moved.Cascades[2].Cards));
        Assert.Equal(new[] { 0, 0, 2 }, moved.FaceDown.Take(3));
    }

    [Fact]
    public void KlondikeHintsGiveOneEmptyColumnToAKingNotAtRowZeroAndAtMostMax()
    {
        // Column 1: a face-down 9 under K red and Q black; column 2: a lone black King; the rest empty.
        var board = new KlondikeSolitaireBoard(Cols(new int[0], new[] { 209, 113, 12 }, new[] { 13 }), null);
        board.FaceDown[1] = 1;
        // Index 8 is the red King at column 1, row 1, over a face-down card; it is offered only
        // column 0, though columns 3 to 6 are also empty, and the lone King already at row 0 of
        // column 2 gets no move.
        Assert.Equal(new[] { "Cascade 8>Cascade 0" }, new KlondikeSolitaireHints(board, 3).CascadeToCasecadeMoves.Select(Str));

        // Four 7-onto-8 moves and three Aces.
        var many = new KlondikeSolitaireHints(new KlondikeSolitaireBoard(
            Cols(new[] { 1 }, new[] { 101 }, new[] { 201 }, new[] { 108 }, new[] { 7 }, new[] { 308 }, new[] { 207 }), null), 2);
        // The limit of 2 caps each list of moves on its own.
        Assert.Equal(2, many.CascadeToCasecadeMoves.Count);
        Assert.Equal(2, many.ToFoundationMoves.Count);
    }

    [Fact]
    public void SpiderCompletedSuitGoesToAFoundationAndTheCardBelowTurnsUp()
    {
        // Column 0: a face-down 2 under a face-up King-to-2 of suit 0; the Ace joins it.
        var board = new SpiderSolitaireBoard(Cols(new[] { 302 }.Concat(Enumerable.Range(2, 12).Reverse()).ToArray(), new[] { 1 }), null);
        board.FaceDown[0] = 1;
        // The Ace goes from column 1, row 0 to column 0, row 13 and completes King to Ace of suit
        // 0; the run moves to the first foundation, and the card under it turns face up.
        board.ApplyMove(M(Cascade, 1, Cascade, 130));
        Assert.Equal(new[] { 302 }, Codes(board.Cascades[0].Cards));
        Assert.Equal(0, board.FaceDown[0]);
        Assert.Equal(Enumerable.Range(1, 13).Reverse(), Codes(board.Foundations[0].Cards));
        Assert.Empty(board.Cascades[1].Cards);
    }
}
