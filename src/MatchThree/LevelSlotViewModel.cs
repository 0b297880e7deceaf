using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Concrete slot model; its saved state and bindings come entirely from LevelSlotViewModelBase.
    /// </summary>
    public class LevelSlotViewModel : LevelSlotViewModelBase
    {
        public LevelSlotViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
