using System;
using Android.App;
using Library.SelveTor.Portable.SharedResources;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace SelveTor.Droid.HelperUI
{
    /// <summary>
    /// Builds and shows the app's alert dialogs: GetDialog makes a builder with a title and message,
    /// the Set...Button methods add buttons that run an action and close the dialog, and Show
    /// displays it. ShowOkDialog does all of this for a dialog with a single OK button.
    /// </summary>
    public static class AlertHelper
    {
        /// <summary>
        /// A null or empty title leaves the dialog without one. style 0 uses the activity's theme.
        /// </summary>
        public static AlertDialog.Builder GetDialog(Activity activity, string title = null, string message = null, int style = 0)
        {
            var builder = new AlertDialog.Builder(activity, style);
            if (!string.IsNullOrEmpty(title))
            {
                builder.SetTitle(title);
            }

            if (!string.IsNullOrEmpty(message))
            {
                builder.SetMessage(message);
            }

            return builder;
        }

        /// <summary>
        /// The dialog closes when the button is tapped; a null action only closes it.
        /// </summary>
        public static void SetPositiveButton(AlertDialog.Builder builder, string text, Action action = null)
        {
            builder.SetPositiveButton(text, (sender, e) => action?.Invoke());
        }

        public static void SetNegativeButton(AlertDialog.Builder builder, string text, Action action = null)
        {
            builder.SetNegativeButton(text, (sender, e) => action?.Invoke());
        }

        public static void SetNeutralButton(AlertDialog.Builder builder, string text, Action action = null)
        {
            builder.SetNeutralButton(text, (sender, e) => action?.Invoke());
        }

        /// <summary>
        /// Shows the dialog on context unless that activity, or baseActivity when one is given, is
        /// finishing or destroyed (a dialog cannot be attached to a closing screen). With
        /// cancellable false, Back and taps outside do not close the dialog.
        /// </summary>
        public static void Show(Activity context, AlertDialog.Builder dialog, Activity baseActivity = null, bool cancellable = true)
        {
            if (IsClosing(context) || IsClosing(baseActivity))
            {
                return;
            }

            dialog.SetCancelable(cancellable);
            dialog.Create().Show();
        }

        public static void ShowOkDialog(Activity activity, string title = null, string message = null, Action okAction = null, bool cancelable = true)
        {
            var builder = GetDialog(activity, title, message);
            SetPositiveButton(builder, StringResource.ok, okAction);
            Show(activity, builder, null, cancelable);
        }

        private static bool IsClosing(Activity activity)
        {
            return activity != null && (activity.IsFinishing || activity.IsDestroyed);
        }
    }
}
