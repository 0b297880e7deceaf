using UnityEngine;
using MatchThree;

namespace MatchThree
{
    /// <summary>
    /// Use this class to create extensions (code-generation which operates solely on this class.
    /// </summary>
    public class CategoryGroupView : CategoryGroupViewBase
    {
    
        public GameObject CategoryPrefab;
    
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.InitializeViewModel(viewModel);
        }

        /// <summary>
        /// Called when the binding context is changed.
        /// This method is usefull for binding one time events.
        /// </summary>
        
        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// Uses the view's default prefab lookup when no CategoryPrefab is assigned in the
        /// inspector, otherwise instantiates that prefab for each category view model.
        /// </summary>
        public override uFrame.MVVM.ViewBase CategoriesCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            if (CategoryPrefab==null)
            return InstantiateView(viewModel) as CategoryView;

            return InstantiateView(CategoryPrefab, viewModel) as CategoryView;
        }
    }
}
