/*
 * Puts a navigation step on hold behind a confirmation dialog. Invoking HoldAction shows the
 * dialog on the app's current activity. Its positive button raises ReleaseHandler, with this hold
 * as the sender. The negative button is given no action, so nothing is released.
 */
using AndroidX.AppCompat.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.HelperGeneral;

public class NavigateAwayDialogHold : IExecuteHold
{
    private readonly DialogOptions dialogOptions;

    public Action HoldAction { get; set; }
    public EventHandler ReleaseHandler { get; set; }


    public NavigateAwayDialogHold(DialogOptions dialogOptions)
    {
        this.dialogOptions = dialogOptions;
        HoldAction = ShowNavigateAwayDialog;
    }

    private void ShowNavigateAwayDialog()
    {
        var currentActivity = ((App)App.Context).GetCurrentActivity();

        AlertDialog.Builder dialog = AlertHelper.GetDialog(currentActivity, dialogOptions.Title, dialogOptions.Body, Resource.Style.AlertDialogTheme);
        AlertHelper.SetPositiveButton(
            dialog,
            dialogOptions.ReleaseHoldActionName,
            () =>
            {
                // ReleaseHandler must be assigned before the positive button is tapped, since it
                // is invoked here without a null check.
                ReleaseHandler.Invoke(this, new EventArgs());
            });
        AlertHelper.SetNegativeButton(dialog, dialogOptions.NegativeActionName, null);

        AlertHelper.Show(currentActivity, dialog);
    }
}
