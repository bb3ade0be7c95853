using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Tasks;
using Android.Widget;
using Java.Lang;
using Task = Android.Gms.Tasks.Task;
using Exception = Java.Lang.Exception;

namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// Handle Save Credentials activity result. If you want to do something after activity
    /// is done you should pass the activity via the constructor and handle its OnActivityResult
    /// </summary>
    public class SaveCredentialsCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        /// <summary>
        /// Request code passed to StartResolutionForResult. The activity's OnActivityResult must
        /// match on it to see the outcome.
        /// </summary>
        public const int SaveCredentialsCode = 555;

        private Activity thisActivity;

        public SaveCredentialsCompleteListener(Activity activity)
        {
            this.thisActivity = activity;
        }

        /// <summary>
        /// Success shows a toast, and a resolvable failure launches the system prompt. Any other
        /// failure is ignored silently.
        /// </summary>
        public void OnComplete(Task task)
        {
            if (task.IsSuccessful)
            {
                Toast.MakeText(thisActivity, "Credentials saved", ToastLength.Short).Show();
            }
            else
            {
                Exception e = task.Exception;
                if (e is ResolvableApiException)
                {
                    // Try to resolve the save request. This will prompt the user if
                    // the credential is new.
                    ResolvableApiException rae = (ResolvableApiException)e;
                    try
                    {
                        // The result of the prompt goes to thisActivity's OnActivityResult, not
                        // back to this listener.
                        rae.StartResolutionForResult(thisActivity, SaveCredentialsCode);
                    }
                    catch (IntentSender.SendIntentException)
                    {
                        // Could not resolve the request
                        Toast.MakeText(thisActivity, "Save failed", ToastLength.Short).Show();
                    }
                }
            }
        }
    }
}
