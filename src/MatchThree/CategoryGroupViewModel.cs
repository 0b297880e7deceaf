/*
 * Concrete group view model; it only passes the event aggregator through to
 * CategoryGroupViewModelBase.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

namespace MatchThree
{
    public class CategoryGroupViewModel : CategoryGroupViewModelBase
    {
        public CategoryGroupViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
