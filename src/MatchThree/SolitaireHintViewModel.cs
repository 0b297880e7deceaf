/*
 * Subclass of SolitaireHintViewModelBase for solitaire hints; it adds no members beyond its
 * constructor.
 */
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
    public class SolitaireHintViewModel : SolitaireHintViewModelBase 
    {
        /// <summary>
        /// Passes the event aggregator to the base class unchanged.
        /// </summary>
        public SolitaireHintViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }
    }
}
