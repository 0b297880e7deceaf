/*
 * Extends the generated solitaire board controller; every override except the win handler only
 * calls its base. On a win it sets the rate-us flag, stops play, plays the clear sound and then,
 * after a 50 ms delay, publishes a winning GameEndEvent.
 */
using System;
using System.Linq;
using Assets.Scripts;
using mow.api;
using UniRx;
using UnityEngine;
using uFrame.IOC;

namespace MatchThree
{
    public class SolitaireBoardController : SolitaireBoardControllerBase
    {
        [Inject]
        public LevelManagerService LevelManagerService { get; set; }

        [Inject]
        public SolitaireService SolitaireService { get; set; }

        public override void InitializeSolitaireBoard( SolitaireBoardViewModel viewModel )
        {
            base.InitializeSolitaireBoard( viewModel );
        }

        public override void SL_InitCards( SolitaireBoardViewModel viewModel,GameSaveBase arg )
        {
            base.SL_InitCards( viewModel,arg );
        }

        public override void SL_UpdateBoard( SolitaireBoardViewModel viewModel )
        {
            base.SL_UpdateBoard( viewModel );
        }

        public override void SL_DoHint( SolitaireBoardViewModel viewModel )
        {
            base.SL_DoHint( viewModel );
        }


        public override void SL_DoUndo( SolitaireBoardViewModel viewModel )
        {
            base.SL_DoUndo( viewModel );
        }

		public override void SL_Win( SolitaireBoardViewModel viewModel )
        {
            base.SL_Win( viewModel );

            RateUsManager.Instance.ShouldShowRateUs = true;
            // Cleared before the event is scheduled, so anything reacting to GameEndEvent already
            // sees play stopped.
            viewModel.IsPlaying = false;
            MyAudioControllerService.Instance.Play(SoundEnum.GameClear); 
            // Interval emits its first tick after 50 ms and Take(1) completes the stream after
            // that tick, so the win event is published exactly once rather than every 50 ms.
            Observable.Interval(TimeSpan.FromMilliseconds(50.0)).Take(1).Subscribe(_ =>
            {
                var gameEvent = new GameEndEvent();
                gameEvent.Win = true;
                Publish(gameEvent);

            });
        }

        public override void SL_DoClear( SolitaireBoardViewModel viewModel )
        {
            base.SL_DoClear( viewModel );
        }

      
    }
}
