/*
 * Typed view bases for the level select. Each base exposes its view model by casting
 * ViewModelObject. The group view and the page view each bind a child collection in Bind, making
 * one child view per entry through an overridable create method and calling added and removed
 * hooks that are empty by default. ViewModelObject has to hold the matching type before Bind, as
 * LevelSelectHost arranges for the category group view.
 */
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class CategoryViewBase : uFrame.MVVM.ViewBase
    {
        public virtual CategoryViewModel Category
        {
            get
            {
                // This is an explicit cast, so a view model of another type throws
                // InvalidCastException here.
                return (CategoryViewModel)ViewModelObject;
            }
        }
    }

    /// <summary>
    /// Makes a view for each category of the group, through CategoriesCreateView.
    /// </summary>
    public class CategoryGroupViewBase : uFrame.MVVM.ViewBase
    {
        public virtual CategoryGroupViewModel CategoryGroup
        {
            get
            {
                return (CategoryGroupViewModel)ViewModelObject;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Reads CategoryGroup, so a null or wrongly typed ViewModelObject fails at this point.
            this.BindCollection(CategoryGroup.Categories, CategoriesCreateView, CategoriesAdded, CategoriesRemoved);
        }

        public virtual uFrame.MVVM.ViewBase CategoriesCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        /// <summary>
        /// Left empty so that subclasses can react to each category view as it is added or removed.
        /// </summary>
        public virtual void CategoriesAdded(uFrame.MVVM.ViewBase view)
        {
        }

        public virtual void CategoriesRemoved(uFrame.MVVM.ViewBase view)
        {
        }
    }

    /// <summary>
    /// Makes a view for each level slot of the page, through LevelSlotsCreateView.
    /// </summary>
    public class PageViewBase : uFrame.MVVM.ViewBase
    {
        public virtual PageViewModel Page
        {
            get
            {
                return (PageViewModel)ViewModelObject;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Follows the same pattern as the group view, over the page's level slots.
            this.BindCollection(Page.LevelSlots, LevelSlotsCreateView, LevelSlotsAdded, LevelSlotsRemoved);
        }

        public virtual uFrame.MVVM.ViewBase LevelSlotsCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        public virtual void LevelSlotsAdded(uFrame.MVVM.ViewBase view)
        {
        }

        public virtual void LevelSlotsRemoved(uFrame.MVVM.ViewBase view)
        {
        }
    }

    public class LevelSlotView : uFrame.MVVM.ViewBase
    {
        public virtual LevelSlotViewModel LevelSlot
        {
            get
            {
                return (LevelSlotViewModel)ViewModelObject;
            }
        }
    }

    /// <summary>
    /// Holds no behaviour; a page view only keeps a reference to it.
    /// </summary>
    public class PaginationScript : MonoBehaviour
    {
    }
}
