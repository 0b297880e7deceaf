/*
 * Extends the category controller base. Its CategorySelect override only calls the empty base
 * method, so a selection adds nothing beyond what the handler publishes.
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
    public class CategoryController : CategoryControllerBase
    {
        
        public override void CategorySelect(CategoryViewModel viewModel)
        {
            base.CategorySelect(viewModel);
        }
    
    }
}
