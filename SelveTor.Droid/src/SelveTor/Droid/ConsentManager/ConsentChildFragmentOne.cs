/*
 * Consent page with three choices, each handed to the parent fragment through
 * IConsentManagerActions. The accept button asks the parent to save consent to everything. The
 * decline button first adds the mandatory categories to ConsentPreferences and then sends those
 * preferences. The underlined text asks the parent to open the detailed selection. When the parent
 * does not implement the interface, each tap does nothing.
 */
using System;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.ConsentManager
{
    public class ConsentChildFragmentOne: ConsentChildFragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Fills the title, body and info line; FragmentView must be set before the lookups
            // below.
            base.OnCreateView(inflater, container, savedInstanceState);
            
            var accpetAllButton = FragmentView.FindViewById<ButtonPrimary>(Resource.Id.consent_manager_accpet_alll_bt);
            if (accpetAllButton != null)
            {
                accpetAllButton.Text = Page.ActionOneLabel;
                accpetAllButton.Click += (sender, e) =>
                {
                    ActionOneClick();
                };
            }
            
            var declineButton = FragmentView.FindViewById<ButtonPrimary>(Resource.Id.consent_manager_decline_all_bt);
            if (declineButton != null)
            {
                // The decline button shows the third label but runs ActionTwoClick.
                declineButton.Text = Page.ActionThreeLabel;
                declineButton.Click += (sender, e) =>
                {
                    ActionTwoClick();
                };
            }
            
            var letMeChooseText = FragmentView.FindViewById<TextviewPrimary>(Resource.Id.consent_manager_child_one_let_me_choose_tv);
            // Tapping anywhere on this view runs the action, since this overload wires the view's
            // Click, not a span.
            letMeChooseText?.SetTextLink(Page.ActionTwoLabel, ColorHelper.RedHexD40918, ColorHelper.WarmRedHexB70D12,
                new Action(LetMeChooseAction), FontSizeType.Medium,
                true);
            
            return FragmentView;
        }

        public void ActionOneClick()
        {
            if (ParentFragment is IConsentManagerActions consentManagerActions)
            {
                consentManagerActions.SaveConsentedToAll();
            }
        }
        
        private void ActionTwoClick()
        {
            // Only required categories are set here, so the saved map holds just those entries
            // plus any added earlier.
            AddMandatoryPreferences();
            if (ParentFragment is IConsentManagerActions consentManagerActions)
            {
                consentManagerActions.SaveConsented(ConsentPreferences);
            }
        }
        
        private void LetMeChooseAction()
        {
            if (ParentFragment is IConsentManagerActions consentManagerActions)
            {
                consentManagerActions.Select();
            }
        }
    }
}
