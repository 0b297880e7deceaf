/*
 * Adapts Klondike level data to the board's view models. It replays the recorded Moves through the
 * KlondikeSolitaireLevel to get a board state and asks KlondikeSolitaireHints for candidate moves
 * on that state. Each move becomes a SolitaireHintInput holding on-screen positions and cards.
 * GetSlotVM maps a move's place and index to the slot view model whose View supplies those
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Xml.Serialization;

using UnityEngine;

using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MatchThree;

using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;

using MatchThree;
    
namespace MatchThree
{
    public class KlondikeSolitaireBoardViewModel : KlondikeSolitaireBoardViewModelBase 
    {
        public KlondikeSolitaireBoardViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        /// <summary>
        /// Returns null when LevelDescriptor is not a KlondikeSolitaireLevel; otherwise returns the
        /// board reached by applying the current Moves.
        /// </summary>
        public KlondikeSolitaireBoard CurrentBoard()
        {
            if (LevelDescriptor is KlondikeSolitaireLevel)
            {
                return (LevelDescriptor as KlondikeSolitaireLevel).GetBoardAtMoves(Moves);
            }
            return null;
        }

        public List<SolitaireHintInput> GetHintInput()
        {
            var result = new List<SolitaireHintInput>();
            // LevelDescriptor must be a KlondikeSolitaireLevel here. The board is rebuilt from a
            // list copy of Moves, so the hints match the present state.
            var board = (LevelDescriptor as KlondikeSolitaireLevel).GetBoardAtMoves(Moves.ToList());
            var hints = new KlondikeSolitaireHints(board, 3);

            // Hints are appended in a fixed order: cascade-to-cascade moves first, then
            // draw-to-cascade, then moves to a foundation. Each of the three blocks builds the
            // same kind of hint.
            hints.CascadeToCasecadeMoves.ForEach(move =>
            {
                var hint = new SolitaireHintInput();
                // These are world positions of the slot views, so every slot view model a move
                // touches must already have a View bound.
                hint.FromPosition = GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                hint.ToPosition = GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                hint.Cards = new List<SolitaireCard>();
                var cards = (LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(Moves, move);
                foreach (var card in cards)
                {
                    // Each hint card is a new SolitaireCard that copies only the suit and rank.
                    hint.Cards.Add(new SolitaireCard()
                    {
                        Suit = card.Suit,
                        Rank = card.Rank
                    });
                }
                result.Add(hint);
            });

            hints.DrawToCascadeMoves.ForEach(move =>
            {
                var hint = new SolitaireHintInput();
                hint.FromPosition = GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                hint.ToPosition = GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                hint.Cards = new List<SolitaireCard>();
                var cards = (LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(Moves, move);
                foreach (var card in cards)
                {
                    hint.Cards.Add(new SolitaireCard()
                    {
                        Suit = card.Suit,
                        Rank = card.Rank
                    });
                }
                result.Add(hint);
            });

            hints.ToFoundationMoves.ForEach(move =>
            {
                var hint = new SolitaireHintInput();
                hint.FromPosition = GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                hint.ToPosition = GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                hint.Cards = new List<SolitaireCard>();
                var cards = (LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(Moves, move);
                foreach (var card in cards)
                {
                    hint.Cards.Add(new SolitaireCard()
                    {
                        Suit = card.Suit,
                        Rank = card.Rank
                    });
                }
                result.Add(hint);
            });


            return result;
        }

        /// <summary>
        /// Resolves a move's place and index to a slot view model, and returns null for any place
        /// other than Draw, Foundation or Cascade.
        /// </summary>
        public SolitaireSlotViewModel GetSlotVM(SolitairePlace place, int index)
        {
            if (place == SolitairePlace.Draw)
            {
                // Every draw move maps to DrawSlots[2], whatever its index.
                return DrawSlots[2];
            }
            else if (place == SolitairePlace.Foundation)
            {
                return Foundations[index];
            }
            else if (place == SolitairePlace.Cascade)
            {
                // Cascade indices are flat and row-major across the cascades: with 7 cascades,
                // index 15 gives row 15/7 = 2 and cascade 15 % 7 = 1, which is
                // Cascades[1].Slots[2].
                var slotIndex = Mathf.FloorToInt(index * 1f / Cascades.Count);
                var cascadeIndex = index % Cascades.Count;
                return Cascades[cascadeIndex].Slots[slotIndex];
            }
            return null;
        }
    }
}
