/*
 * Extends the level-slot controller base. Its LevelSelect override only calls the empty base
 * method, so selection handling comes from the handler's publish.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Serialization;
using uFrame.Kernel.Serialization;
using uFrame.IOC;

namespace MatchThree
{
    public class LevelSlotController : LevelSlotControllerBase
    {
        
        public override void LevelSelect(LevelSlotViewModel viewModel)
        {
            base.LevelSelect(viewModel);
        }
    
    }
}
