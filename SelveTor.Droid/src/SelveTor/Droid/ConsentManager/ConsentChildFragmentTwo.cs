/*
 * Second consent page. It lists the consent categories with a toggle each, records the user's
 * choices by category id, and hands them to the parent dialog once there is an entry for each
 * category. An optional default value arrives as a JSON bool in the fragment arguments and is
 * passed to the list adapter. If the user has no saved consent categories, every toggle starts
 * switched on. The page hides the primary button and the title, and relabels the select button
 * with the page's second action label.
 */
using System;
using System.Linq;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.RecycleView.Adapter;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Torvarel;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Droid.ConsentManager
{
    public class ConsentChildFragmentTwo : ConsentChildFragmentBase
    {
        private ConsentManagerCategoryAdapter _categoriesAdapter;
        /// <summary>
        /// Argument key for the default toggle value; ConsentDialogContainerFragment passes only
        /// the page key, so from there the default stays null.
        /// </summary>
        public static string DefaultCategoryValue = "default_category_value";
        private bool? _defaultCategoryValue;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                var fromPageWithDefaultValueToSet = Arguments.GetString(DefaultCategoryValue);
                if (!String.IsNullOrEmpty(fromPageWithDefaultValueToSet))
                {
                    // An absent or empty argument leaves the default null, and the adapter
                    // receives it as null.
                    _defaultCategoryValue = JsonHelper.Deserialize<bool>(fromPageWithDefaultValueToSet);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var categoriesRecyclerView = FragmentView.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            categoriesRecyclerView.NestedScrollingEnabled = false;
            _categoriesAdapter = new ConsentManagerCategoryAdapter(container.Context, Page.Categories,
                _defaultCategoryValue, OnCategorySelected);
            var linearLayoutManager = new LinearLayoutManager(container.Context);
            categoriesRecyclerView.SetLayoutManager(linearLayoutManager);
            categoriesRecyclerView.SetAdapter(_categoriesAdapter);

            var actionOne = FragmentView.FindViewById<ButtonPrimary>(Resource.Id.dialogConsentButton);
            if (actionOne != null)
            {
                actionOne.Visibility = ViewStates.Gone;
            }

            var actionTwo = FragmentView.FindViewById<ButtonPrimary>(Resource.Id.dialogConsentSelectButton);
            if (actionTwo != null)
            {
                actionTwo.Text = Page.ActionTwoLabel;
                actionTwo.Click += (sender, args) => ActionTwoClick();
            }

            var dialogTitle = FragmentView.FindViewById<TextviewPrimary>(Resource.Id.dialogConsentTitle);
            if (dialogTitle != null)
            {
                dialogTitle.Visibility = ViewStates.Gone;
            }

            var categories = TorvarelConsentHelper.GetUserConsentCategoryIds(Activity?.Application);
            // An empty saved list switches every toggle on and hides the info text.
            if (categories.Length == 0)
            {
                SetCategoriesTrue();
            }

            return FragmentView;
        }

        private void SetCategoriesTrue()
        {
            _categoriesAdapter.SetCategoriesTrue();
            if (_info_tv != null)
            {
                _info_tv.Visibility = ViewStates.Gone;
            }
        }

        public void ActionTwoClick()
        {
            AddMandatoryPreferences();
            var parentContainer = ParentFragment as IConsentManagerActions;
            // Compares the entry count with the category count after mandatory entries are added:
            // with three categories and two entries, the prompt shows and nothing is saved.
            if (ConsentPreferences.Count() < Page.Categories.Count())
            {
                var validationMessage = StringResource.please_select_your_cookie_preferences;
                DisplayInfoMessage(validationMessage);
                _info_tv.Visibility = ViewStates.Visible;
                return;
            }
            // With no IConsentManagerActions parent the cast yields null, and the choices are not
            // saved.
            parentContainer?.SaveConsented(ConsentPreferences);
        }

        private void OnCategorySelected(int position, bool isConsented)
        {
            DisplayInfoMessage(string.Empty);
            if (_info_tv != null)
            {
                _info_tv.Visibility = ViewStates.Gone;
            }

            // The list position is mapped to the category id, so choices are keyed by id: toggling
            // the category at position 1 with id 7 on and then off leaves 7 mapped to false.
            var key = Page.Categories.ElementAt(position).ConsentManagerCategoryId;
            if (ConsentPreferences.ContainsKey(key))
            {
                ConsentPreferences[key] = isConsented;
                return;
            }
            ConsentPreferences.Add(key, isConsented);
        }

    }
}
