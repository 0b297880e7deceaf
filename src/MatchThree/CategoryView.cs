/*
 * Binds one category tile to its view model. The tile's button sends the category-select command.
 * The active flag, unlock flag and star progress decide which child objects show and what the
 * progress readout says. The first descriptor received sets the name, the description and which
 * unlock hint is shown.
 */
using MatchThree;
using UnityEngine;
using UniRx;
using System;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine.UI;

namespace MatchThree
{
	/// <summary>
	/// Use this class to create extensions (code-generation which operates solely on this class.
	/// </summary>
	public class CategoryView : CategoryViewBase
	{
		public Text TxtCategoryName;
		public Text TxtCategoryDesciption;
		public Text TxtProgress;
		public Image ImgProgressFill;
		public GameObject Lock;
		public GameObject Unlock;
		private Button _thisButton;

		public GameObject PreviousLock;
		public GameObject StarLock;
		public Text TxtStarUnlockNeeded;

		public bool BindUI = true;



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

			// The Button is read from this same game object, so the tile prefab must carry one for
			// the command binding below.
			_thisButton = gameObject.GetComponent<Button>();

			this.BindButtonToCommand(_thisButton, Category.CategorySelect);

			this.BindProperty(Category.ActiveProperty, (active => gameObject.SetActive(active)));

			this.BindProperty(Category.IsUnlockedProperty, (isUnlocked =>
			{
				Lock.SetActive(!isUnlocked);
				Unlock.SetActive(isUnlocked);
			})
			);

			this.BindProperty(Category.ProgressProperty, (progress =>
			{
				if (Category.Descriptor != null)
				{
					// Progress counts three stars per level: with 4 levels and progress 5 the
					// label reads 5/12 and the fill is about 0.42. Nothing updates while the
					// descriptor is null.
					TxtProgress.text = progress + "/" + (Category.Descriptor.Levels.Count * 3);
					if (ImgProgressFill != null)
					{
						ImgProgressFill.fillAmount = (progress * 1.0f) / ((Category.Descriptor.Levels.Count * 3));
					}
				}
				
			}));



			// Take(1) applies only the first descriptor delivered, so later descriptor changes
			// leave these labels and lock hints as they are.
			Category.DescriptorProperty.Take(1).Subscribe(descriptor =>
			{
				TxtCategoryName.text = descriptor.CategoryName;
				// Exactly one hint shows: the star lock with its required count for star unlocks,
				// otherwise the previous-category lock.
				if (descriptor.UnlockCondition == CategoryUnlockCondition.Stars)
				{
					TxtStarUnlockNeeded.text = descriptor.nStarCondition.ToString();
					StarLock.gameObject.SetActive(true);
					PreviousLock.gameObject.SetActive(false);
				}
				else 
				{
					StarLock.gameObject.SetActive(false);
					PreviousLock.gameObject.SetActive(true);
				}


				// The description label is optional and is skipped when unassigned.
				if (TxtCategoryDesciption != null)
				{
					TxtCategoryDesciption.text = descriptor.CategoryDescription;

				}
			});

			

		}
	}
}
