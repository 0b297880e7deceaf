/*
 * Concrete page view model; all state comes from PageViewModelBase.
 */
using UnityEngine;

namespace MatchThree
{
    public class PageViewModel : PageViewModelBase
    {
        public PageViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
