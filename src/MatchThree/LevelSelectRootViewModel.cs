/*
 * Two view models of the level select: the root, with its category group collection and two
 * command signals, and a level slot, with two signals of its own. Every backing field stays null
 * until Bind, which creates each signal by passing this view model and creates the collection
 * under the name CategoryGroups. LevelSelectHost resolves the root from the kernel container and
 * sends InitCategories on it, so Bind has to have run by then.
 */
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// The level select: its category groups, and the commands that fill them and play on.
    /// </summary>
    public class LevelSelectRootViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.ModelCollection<CategoryGroupViewModel> _CategoryGroups;

        private uFrame.MVVM.Signal<InitCategoriesCommand> _InitCategories;

        private uFrame.MVVM.Signal<LS_NextLevelCommand> _LS_NextLevel;

        public LevelSelectRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        /// <summary>
        /// The setter swaps the collection with a plain assignment and raises no notice, so
        /// anything holding the old collection keeps it.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<CategoryGroupViewModel> CategoryGroups
        {
            get
            {
                return _CategoryGroups;
            }
            set
            {
                _CategoryGroups = value;
            }
        }

        public virtual uFrame.MVVM.Signal<InitCategoriesCommand> InitCategories
        {
            get
            {
                return _InitCategories;
            }
            set
            {
                _InitCategories = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LS_NextLevelCommand> LS_NextLevel
        {
            get
            {
                return _LS_NextLevel;
            }
            set
            {
                _LS_NextLevel = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            InitCategories = new uFrame.MVVM.Signal<InitCategoriesCommand>(this);
            LS_NextLevel = new uFrame.MVVM.Signal<LS_NextLevelCommand>(this);
            // The field is set directly rather than through the virtual property, so an override
            // of CategoryGroups does not intercept this assignment.
            this._CategoryGroups = new uFrame.MVVM.ModelCollection<CategoryGroupViewModel>(this, "CategoryGroups");
        }
    }

    /// <summary>
    /// Adds nothing to its base; this is the type LevelSelectHost resolves as LevelSelectRoot.
    /// </summary>
    public class LevelSelectRootViewModel : LevelSelectRootViewModelBase
    {
        public LevelSelectRootViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }

    public class LevelSlotViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.Signal<UpdateLevelSlotViewCommand> _UpdateLevelSlotView;

        private uFrame.MVVM.Signal<LevelSelectCommand> _LevelSelect;

        public LevelSlotViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.Signal<UpdateLevelSlotViewCommand> UpdateLevelSlotView
        {
            get
            {
                return _UpdateLevelSlotView;
            }
            set
            {
                _UpdateLevelSlotView = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LevelSelectCommand> LevelSelect
        {
            get
            {
                return _LevelSelect;
            }
            set
            {
                _LevelSelect = value;
            }
        }

        /// <summary>
        /// Calling Bind again makes new signals and leaves whatever was attached to the earlier
        /// ones behind.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            UpdateLevelSlotView = new uFrame.MVVM.Signal<UpdateLevelSlotViewCommand>(this);
            LevelSelect = new uFrame.MVVM.Signal<LevelSelectCommand>(this);
        }
    }
}
