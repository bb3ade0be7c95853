/*
 * Keeps the state of biometric login: request codes, on/off flags in the default shared
 * preferences, and the saved e-mail and password in the keychain through KeyChainHelper. After
 * sign-in, AskToUseBiometrics decides whether to show BiometricsActivity or go straight home. It
 * uses the don't-show-again flag so the offer is made only once. GetEmail and GetPassword move any
 * value left in shared preferences into the keychain the first time they read it. BiometricService
 * sets the same flags when authentication succeeds.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Preference;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using System;
using static SelveTor.Droid.Activities.BiometricsActivity;

namespace SelveTor.Droid.HelperGeneral
{
    public class BiometricsHelper
    {
        /// <summary>
        /// Request codes for activity results; they must stay distinct so that each result can be
        /// matched to the screen that produced it.
        /// </summary>
        public const int DevicePinCode = 111;
        public const int SelectCredentialsCode = 444;
        public const int SaveCredentialsCode = 555;
        public const int AskEnrolBiometricsCode = 777;


        /// <summary>
        /// Preference keys; renaming one loses the value already stored under it.
        /// </summary>
        private static readonly string KeyNoHardware = "biometrics_no_hardware";
        private static readonly string KeyDontShow = "biometrics_dont_show";
        private static readonly string KeyEmail = "biometrics_email";
        private static readonly string KeyPassword = "biometrics_password";
        private static readonly string KeyEnableLoginWithBiometrics = "biometrics_enable_login";

        /// <summary>
        /// With the flag clear, LoginTicked sets the flag and opens BiometricsActivity. A second
        /// LoginTicked call then goes home, while LoginNotTicked stays on the current screen.
        /// Settings always opens the page, whatever the flag.
        /// </summary>
        public static void AskToUseBiometrics(Activity activity, BiometricsType biometricsType)
        {
            // Below Android 6.0 no biometrics page is offered; login types go home and other types
            // do nothing.
            if (!VersionHelper.CheckSystemVersion(BuildVersionCodes.M))
            {
                if (biometricsType == BiometricsType.LoginNotTicked || biometricsType == BiometricsType.LoginTicked)
                {
                    GoToHomePage(activity);
                }
                return;
            }

            if(biometricsType == BiometricsType.Settings)
            {
                GoToBiometricsPage(activity, biometricsType);
                return;
            }

            if (IsDontShowAgain(activity))
            {
                if (biometricsType == BiometricsType.LoginNotTicked)
                {
                    return;
                }

                GoToHomePage(activity);
                return;
            }

            // The flag is set before the page opens, so the offer is not repeated even if the user
            // leaves it unanswered.
            SetDontShowAgain(activity);
            GoToBiometricsPage(activity, biometricsType);
        }

        private static void GoToHomePage(Activity activity)
        {
            var intent = new Intent(activity, typeof(HomeMainMenuActivity));
            intent.PutExtra("UserEnteredLoginDetailsOrRegistered", true);
            TransitionHelper.StartActivity(activity, intent);
        }

        private static void GoToBiometricsPage(Activity activity, BiometricsType biometricsType)
        {
            var intent = new Intent(activity, typeof(BiometricsActivity));
            // The type is passed as its enum name under BiometricsActivity's KeyBiometricsType.
            intent.PutExtra(KeyBiometricsType, biometricsType.ToString());
            TransitionHelper.StartActivity(activity, intent,animType:TransitionAnimationType.Fade);
        }

        public static bool HasLoginDetails(Activity activity)
        {
            var email = GetEmail(activity);
            var password = GetPassword(activity);
            // Stored login details count only when both values are non-empty.
            return !string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(password);
        }

        public static string GetEmail(Activity activity)
        {
            if (PreferenceManager.GetDefaultSharedPreferences(activity).Contains(KeyEmail) == true)
            {
                //this is a hack to get the stored email from the old android keychain search and store it in the new keychain to be used
                var email = PreferenceManager.GetDefaultSharedPreferences(activity).GetString(KeyEmail, string.Empty);
                // The value is copied to the keychain before the preference is removed, so it is
                // not lost between the two steps.
                new KeyChainHelper().AddKeyChainValue("EmailBiometricsAuth", email!);
                PreferenceManager.GetDefaultSharedPreferences(activity).Edit().Remove(KeyEmail).Commit();
            }

            var emailValue = new KeyChainHelper().GetKeyChainValue("EmailBiometricsAuth");
            // Returns the Key member of whatever the keychain holds for this entry.
            return emailValue.Key!;
        }

        public static string GetPassword(Activity activity)
        {
            if (PreferenceManager.GetDefaultSharedPreferences(activity).Contains(KeyPassword) == true)
            {
                //this is a hack to get the stored password from the old android keychain search and store it in the new keychain to be used
                var email = PreferenceManager.GetDefaultSharedPreferences(activity).GetString(KeyPassword, string.Empty);
                new KeyChainHelper().AddKeyChainValue("PasswordAuth", email!);
                PreferenceManager.GetDefaultSharedPreferences(activity).Edit().Remove(KeyPassword).Commit();
            }

            var emailValue = new KeyChainHelper().GetKeyChainValue("PasswordAuth");
            return emailValue.Key!;
        }

        public static bool IsDontShowAgain(Activity activity)
        {
            // Reads false until SetDontShowAgain has run.
            return PreferenceManager.GetDefaultSharedPreferences(activity).GetBoolean(KeyDontShow, false);
        }

        public static void SetDontShowAgain(Activity activity)
        {
            // Commit writes to storage synchronously before it returns.
            PreferenceManager.GetDefaultSharedPreferences(activity).Edit().PutBoolean(KeyDontShow, true).Commit();
        }

        public static bool HasNoBiometricsHardware(Activity activity)
        {
            return PreferenceManager.GetDefaultSharedPreferences(activity).GetBoolean(KeyNoHardware, false);
        }

        public static void SetNoBiometricsHardware(Activity activity)
        {
            // Nothing in this class sets this flag back to false.
            PreferenceManager.GetDefaultSharedPreferences(activity).Edit().PutBoolean(KeyNoHardware, true).Commit();
        }

        public static bool IsEnableLoginWithBiometrics(Activity activity)
        {
            return PreferenceManager.GetDefaultSharedPreferences(activity).GetBoolean(KeyEnableLoginWithBiometrics, false);
        }

        public static void SetEnableLoginWithBiometrics(Activity activity, bool enable)
        {
            PreferenceManager.GetDefaultSharedPreferences(activity).Edit().PutBoolean(KeyEnableLoginWithBiometrics, enable).Commit();
        }

        public static void SaveLoginDetails(Activity activity, string email, string password)
        {
            // Empty values are skipped, so a call with only one value leaves the other stored
            // value in place.
            if (!string.IsNullOrEmpty(email))
            {
                new KeyChainHelper().AddKeyChainValue("EmailBiometricsAuth", email);
            }

            if (!string.IsNullOrEmpty(password))
            {
                new KeyChainHelper().AddKeyChainValue("PasswordAuth", password);
            }
        }
    }
}
