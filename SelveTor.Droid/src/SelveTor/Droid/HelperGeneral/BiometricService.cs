/*
 * Runs biometric sign-in for one BaseActivity through AndroidX BiometricPrompt. The constructor
 * builds the prompt and routes its callback events to the private handlers. These handlers update
 * the flags in BiometricsHelper and then raise AuthSuceededAction or AuthFailedAction, so callers
 * set those actions before they call Authenticate. Authenticate checks what the device supports
 * and then shows the prompt, reports failure, or offers a dialog. That dialog opens settings under
 * AskEnrolBiometricsCode, so the enrolment outcome reaches the activity as an activity result.
 */
using Android.Content;
using Android.OS;
using Android.Provider;
using AndroidX.AppCompat.App;
using AndroidX.Biometric;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Diagnostics;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.Views;
using System;
using static AndroidX.Biometric.BiometricPrompt;
using static SelveTor.Droid.Activities.BiometricsActivity;

namespace SelveTor.Droid.HelperGeneral
{
    public class BiometricService
    {
        private BaseActivity activity;
        private BiometricPrompt? biometricPrompt;
        /// <summary>
        /// Both actions are optional; a null action is skipped.
        /// </summary>
        public Action? AuthSuceededAction;
        public Action? AuthFailedAction;

        public BiometricService(BaseActivity context)
        {
            activity = context;
            biometricPrompt = CreateBiometricPrompt();

        }

        public bool HasBiometricsEnrolled()
        {
            var biometricManager = BiometricManager.From(activity);
            // Queries the same authenticator set that Authenticate uses.
            var canAuthenticate = biometricManager.CanAuthenticate((int)BiometricsMode.AllBiometricsWithPinPassword);
            // An unknown status counts as enrolled, which matches Authenticate: for that status it
            // offers enrolment instead of failing.
            return canAuthenticate == BiometricManager.BiometricSuccess || canAuthenticate == BiometricManager.BiometricStatusUnknown;
        }

        public void AskToUseBiometrics()
        {
            var transaction = activity.SupportFragmentManager.BeginTransaction();
            var dialogFragment = new BiometricsDialog();
            dialogFragment.Show(transaction, "biometrics_dialog");
        }

        private BiometricPrompt CreateBiometricPrompt()
        {
            // The main executor makes the callback events run on the UI thread, which the dialogs
            // and actions they trigger need.
            var executor = ContextCompat.GetMainExecutor(activity);
            var callback = new BiometricsAuthCallBack();
            callback.AuthSucceeded += Callback_AuthSucceeded;
            callback.AuthFailed += AuthCallback_AuthFailed;
            return new BiometricPrompt(activity, executor, callback);
        }

        private void AuthCallback_AuthFailed(object? sender, int e)
        {
            // Only lockout and the negative button are handled; for any other error code the
            // caller is never told the outcome.
            switch (e)//errorCode
            {
                case BiometricPrompt.ErrorLockout:
                    // On lockout the user sees a notice that cannot be dismissed by cancelling,
                    // and then the failure action runs.
                    AlertHelper.ShowOkDialog(activity, "Too many attempts", "Try again later", () => { }, cancelable: false);
                    AuthFailedAction?.Invoke();
                    break;
                case BiometricPrompt.ErrorNegativeButton:
                    AuthFailedAction?.Invoke();
                    break;
            }
        }

        private void Callback_AuthSucceeded(object? sender, System.EventArgs e)
        {
            // Before the caller is told, success stops later offers to use biometrics and turns
            // biometric login on.
            BiometricsHelper.SetDontShowAgain(activity);
            BiometricsHelper.SetEnableLoginWithBiometrics(activity, true);
            AuthSuceededAction?.Invoke();
        }

        private BiometricPrompt.PromptInfo CreateBiometricPromptInfo()
        {
            // Confirmation is off, so passive methods such as face unlock finish without an extra
            // tap; tapping the negative button comes back as ErrorNegativeButton, which the
            // failure handler reports.
            var promptBuilder = new PromptInfo.Builder()
                    .SetTitle(StringResource.selvetor)
                    .SetSubtitle(StringResource.biometrics_credentials)
                    .SetDescription(StringResource.log_in_into_)
                    .SetConfirmationRequired(false)
                    .SetNegativeButtonText(StringResource.log_in_with_);
            return promptBuilder.Build();
        }

        public void Authenticate()
        {
            var promptInfo = CreateBiometricPromptInfo();
            var biometricManager = BiometricManager.From(activity);
            var canAuthenticate = biometricManager.CanAuthenticate((int)BiometricsMode.AllBiometricsWithPinPassword);
            Intent enrolIntent;
            // From API 30, prompts the user to create a credential if the app
            // is unable to authenticate the user with the provided authenticators.
            // https://developer.android.com/reference/android/provider/Settings#ACTION_BIOMETRIC_ENROLL
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.R))
            {
                enrolIntent = new Intent(Settings.ActionBiometricEnroll);
                enrolIntent.PutExtra(
                    Settings.ExtraBiometricAuthenticatorsAllowed,
                    (int)BiometricsMode.AllBiometricsWithPinPassword
                    );
            }
            else
            {
                canAuthenticate = biometricManager.CanAuthenticate((int)BiometricsMode.AllBiometricsWithPinPassword);
                enrolIntent = new Intent(Settings.ActionSecuritySettings);
            }
            // A status not listed here leaves the call with no prompt, no dialog and no action.
            switch (canAuthenticate)
            {
                case BiometricManager.BiometricSuccess:
                    // The prompt was built in the constructor, so it is not null here.
                    biometricPrompt!.Authenticate(promptInfo);
                    break;
                case BiometricManager.BiometricErrorHwUnavailable:
                case BiometricManager.BiometricErrorNoHardware:
                    AuthFailedAction?.Invoke();
                    break;
                case BiometricManager.BiometricErrorNoneEnrolled:
                    // A missing enrolment and an unknown status both lead to the enrolment offer,
                    // with the settings screen picked above for the API level.
                    RequestBiometricsEnroll(enrolIntent);
                    break;
                case BiometricManager.BiometricStatusUnknown:
                    RequestBiometricsEnroll(enrolIntent);
                    break;
            }
        }

        /// <summary>
        /// The user cannot dismiss the dialog, so they must either open settings or take the
        /// failure path.
        /// </summary>
        private void RequestBiometricsEnroll(Intent biometricsSettingIntent)
        {
            var alertDialog = AlertHelper.GetDialog(activity, StringResource.biometrics_not_set, StringResource.choose_from_the_available_options);
            AlertHelper.SetPositiveButton(alertDialog, StringResource.set_biometrics, () =>
            {
                // The result from the settings screen comes back to the activity under
                // AskEnrolBiometricsCode.
                activity.StartActivityForResult(biometricsSettingIntent, BiometricsHelper.AskEnrolBiometricsCode);
            });
            AlertHelper.SetNeutralButton(alertDialog, StringResource.log_in_with_, () =>
            {
                AuthFailedAction?.Invoke();
            });
            AlertHelper.Show(activity, alertDialog, baseActivity: null, cancellable: false);
        }
    }
}
