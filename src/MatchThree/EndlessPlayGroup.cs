/*
 * Turns a button click into a PlayExternalCategoryCommnad event. The event carries the
 * CategoryGroup found on the same GameObject.
 */
using System.Collections;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;

namespace MatchThree
{

    public class EndlessPlayGroup : uFrameComponent
    {

        public Button Button;
        private CategoryGroup categoryGroup;

        protected override IEnumerator Start()
        {
            categoryGroup = GetComponent<CategoryGroup>();
            // Without a sibling CategoryGroup the button gets no listener, so clicks do nothing.
            if (categoryGroup == null)
            {
                MonoBehaviour.print("CategoryGroup not found ");
            }
            else
            {
                Button.onClick.AddListener(() =>
                {
                    var data = new PlayExternalCategoryCommnad();
                    data.CategoryGroup = categoryGroup;
                    Publish(data);
                });
            }
            // Returning the base coroutine keeps the component's usual start-up running.
            return base.Start();
        }

    }
}
