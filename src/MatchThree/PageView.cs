using UnityEngine;
using MatchThree;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.UI;


namespace MatchThree
{
    /// <summary>
    /// Use this class to create extensions (code-generation which operates solely on this class.
    /// </summary>
    public class PageView : PageViewBase
    {
        internal PaginationScript pagination;
        internal Color color;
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


            // Visibility follows the page's Active property, so the slot views of inactive pages
            // stay hidden with it.
            this.BindProperty(Page.ActiveProperty, (value => gameObject.SetActive(value)));
		}
		
		/// <summary>
		/// Each level slot view model gets the default view instance, cast to LevelSlotView.
		/// </summary>
		public override ViewBase LevelSlotsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel) as LevelSlotView;
        }

        public override void LevelSlotsAdded(ViewBase view)
        {
        }

        public override void LevelSlotsRemoved(ViewBase view)
        {
        }
    }
}
