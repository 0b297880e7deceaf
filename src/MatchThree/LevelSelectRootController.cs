/*
 * Fills the level-select screen's group and category view models from the level manager's
 * configured groups. It also passes the next-level command to that service. InitCategories first
 * hides every existing category, then walks the configured groups and their categories by index.
 * It reuses the view model at each position, or appends one when the index equals the current
 * count. Each non-null category is given its group and index ids, made active and unlocked, and
 * linked to its descriptor.
 */
using System;
using System.Linq;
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
    public class LevelSelectRootController : LevelSelectRootControllerBase
    {

        [Inject]
        public LevelManagerService LevelManagerService { get; set; }
        [Inject]
        public CategoryGroupController CategoryGroupController;
        [Inject]
        public CategoryController CategoryController;

        public override void InitializeLevelSelectRoot(LevelSelectRootViewModel viewModel)
        {
            base.InitializeLevelSelectRoot(viewModel);
        }

        public override void InitCategories(LevelSelectRootViewModel viewModel)
        {
            base.InitCategories(viewModel);

            // Nothing reactivates categories in view-model groups beyond this count, so the first
            // loop leaves them hidden.
            var categoryGroups = LevelManagerService.CategoryGroups;

            // Set all categories Active to false
            foreach (var categoryGroup in viewModel.CategoryGroups)
            {
                foreach (var category in categoryGroup.Categories)
                {
                    category.Active = false;
                }
            }

            //Init Categories from CategoryGroups
            for (int j = 0; j < categoryGroups.Count; j++)
            {
                // j starts at 0 and rises by one, so it never exceeds the current count.
                // GetCategoryGroup therefore reuses or appends here and never returns null.
                CategoryGroupViewModel categoryGroup = GetCategoryGroup(viewModel, j);
                categoryGroup.GroupId = j;
                for (int i = 0; i < LevelManagerService.CategoryGroups[j].Categories.Count; i++)
                {
                    // The slot is fetched before the null check, so a null descriptor still takes
                    // slot i. With a null at index 1, the descriptor at index 2 still lands in
                    // view model 2.
                    var category = GetCategory(categoryGroup, i);
                    if (LevelManagerService.CategoryGroups[j].Categories[i] == null)
                    {
                        Debug.LogError("Error : Category " + LevelManagerService.CategoryGroups[j].Name + "-" + i + " is null, please check in kernel scene");
                        // A null slot keeps its view model, hidden, so later indexes still line up.
                        continue;
                    }

                    category.GroupId = j;
                    category.Id = i;
                    category.Active = true;
                    // Every configured category is marked unlocked, and the descriptor's unlock
                    // conditions are not read here.
                    category.IsUnlocked = true;
                    category.Descriptor = LevelManagerService.CategoryGroups[j].Categories[i];
                }
            }
        }
        /// <summary>
        /// Returns the group at the index, or appends a new one when the index is exactly one past
        /// the end. Any larger index is logged and yields null.
        /// </summary>
        CategoryGroupViewModel GetCategoryGroup(LevelSelectRootViewModel viewModel, int index)
        {
            if (index < viewModel.CategoryGroups.Count)
            {
                return viewModel.CategoryGroups[index];
            }
            else if (index == viewModel.CategoryGroups.Count)
            {
                // Create new ViewModel
                var categoryGroup = CategoryGroupController.CreateCategoryGroup();
                viewModel.CategoryGroups.Add(categoryGroup);
                return categoryGroup;
            }

            Debug.Log("Index out of array");
            return null;
        }
        /// <summary>
        /// Same rule for categories inside a group: reuse the one at the index, append at one past
        /// the end, and return null beyond that.
        /// </summary>
        CategoryViewModel GetCategory(CategoryGroupViewModel categoryGroup, int index)
        {
            if (index < categoryGroup.Categories.Count)
            {
                return categoryGroup.Categories[index];
            }
            else if (index == categoryGroup.Categories.Count)
            {
                //Create new ViewModel
                var category = CategoryController.CreateCategory();
                categoryGroup.Categories.Add(category);
                return category;
            }
            Debug.Log("Index out of array");
            return null;
        }

        public override void LS_NextLevel(LevelSelectRootViewModel viewModel)
        {
            base.LS_NextLevel(viewModel);

            // The base method is empty, so choosing and starting the next level is left entirely
            // to the service.
            LevelManagerService.PlayNextLevel();
        }
    }
}
