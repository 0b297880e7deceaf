/*
 * Extends the category group controller base. The override of InitializeCategoryGroup only calls
 * the base, which registers the view model with the manager.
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
    public class CategoryGroupController : CategoryGroupControllerBase
    {
        
        public override void InitializeCategoryGroup(CategoryGroupViewModel viewModel)
        {
            base.InitializeCategoryGroup(viewModel);
        }
    
    }
}
