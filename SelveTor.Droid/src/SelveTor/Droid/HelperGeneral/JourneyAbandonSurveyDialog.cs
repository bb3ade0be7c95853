/*
 * Implements IExecuteHold as a survey prompt: the constructor sets HoldAction to ShowSurvey, which
 * adds a SurveyFragment to the current activity, and picking an option raises ReleaseHandler.
 * ReleaseHandler must be set before an option is chosen, since it is invoked without a null check.
 */
using AndroidX.Fragment.App;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Fragments;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.HelperGeneral;

public class JourneyAbandonSurveyDialog : IExecuteHold
{
    public Action HoldAction { get; set; }
    public EventHandler ReleaseHandler { get; set; }

    public JourneyAbandonSurveyDialog()
    {
        HoldAction = ShowSurvey;
    }

    public void ShowSurvey()
    {
        // The current activity must be a non-null BaseActivity; the direct cast throws for any
        // other activity type.
        var currentActivity = (FragmentActivity)((BaseActivity)((App)App.Context).GetCurrentActivity() as BaseActivity);
        var transaction = currentActivity.SupportFragmentManager.BeginTransaction();

        var dialog = new SurveyFragment();
        dialog.OnOptionSelected += SurveyFragment_OnOptionSelected;

        var tag = "cc_abandon_survey_fragment";
        // An existing fragment with the same tag is removed in the same transaction, so only one
        // survey dialog with this tag is attached.
        var previousDialog = currentActivity.SupportFragmentManager.FindFragmentByTag(tag);
        if (previousDialog != null)
            transaction.Remove(previousDialog);

        // CommitAllowingStateLoss lets the commit run after the activity state was saved, at the
        // cost that the change may be lost if the activity is restored.
        transaction.Add(dialog, tag).CommitAllowingStateLoss();
    }

    private void SurveyFragment_OnOptionSelected(object sender, EventArgs e)
    {
        ReleaseHandler.Invoke(this, new EventArgs());
    }

}
