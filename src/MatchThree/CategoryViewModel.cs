/*
 * Concrete category view model; all state and the select command come from CategoryViewModelBase.
 */
using UnityEngine;

namespace MatchThree
{
    public class CategoryViewModel : CategoryViewModelBase
    {
        public CategoryViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
