/*
 * Extends the page controller base. The override only calls the base initializer, which registers
 * the page view model with the manager.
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
    public class PageController : PageControllerBase
    {
        
        public override void InitializePage(PageViewModel viewModel)
        {
            base.InitializePage(viewModel);
        }
    }
}
