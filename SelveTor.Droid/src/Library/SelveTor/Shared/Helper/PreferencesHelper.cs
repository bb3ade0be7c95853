using System;
using Android.App;
using Android.Content;
using AndroidX.Preference;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// The app's settings in the default shared preferences. Calls without a context use the
    /// application context.
    /// </summary>
    public static class PreferencesHelper
    {
        private const string VersionNumberKey = "VersionNumber";
        private const string GuestVersionNumberKey = "GuestVersionNumber";
        /// <summary>
        /// The tutorial type's enum name is added after the underscore, which gives each tutorial
        /// its own key.
        /// </summary>
        private const string ShowMeHowItWorksVersionNumberKey = "ShowMeHowItWorksVersionNumber_";
        private const string OnboardingFirstInstallKey = "OnboardingFirstInstall";
        private const string GuestOnboardingFirstInstallKey = "GuestOnboardingFirstInstall";
        private const string OnboardingDontShowAgainKey = "OnboardingDontShowAgain";
        private const string IsFirstAppInstallKey = "IsFirstAppInstall";
        private const string AgreedTnCKey = "AgreedTnC";
        private const string AgreedPrivacyPolicyKey = "AgreedPrivacyPolicy";
        private const string KeepMeLoggedInKey = "KeepMeLoggedIn";
        private const string GreenCredentialsKey = "GreenCredentials";
        private const string DeviceNotificationsReminderKey = "DeviceNotificationsReminder";
        private const string IsFirstTimePushNotificationsScreenShownKey = "IsFirstTimePushNotificationsScreenShown";
        private const string HasUserJustRegisteredKey = "HasUserJustRegistered";
        private const string InstallationIdKey = "InstallationId";
        private const string InstallReferrerKey = "InstallReferrer";
        private const string IsNearByAddressKey = "IsNearByAddress";
        private const string TrackingFirstTimeJwtCallKey = "TrackingFirstTimeJwtCall";
        private const string CoachMarksShownKey = "CoachMarksShown";

        /// <summary>
        /// A null context falls back to the application context, so either way the same default
        /// preferences file is read.
        /// </summary>
        private static ISharedPreferences GetPreferences(Context context = null)
        {
            return PreferenceManager.GetDefaultSharedPreferences(context ?? Application.Context);
        }

        private static void PutString(Context context, string key, string value)
        {
            // Apply writes to disk in the background, but the in-memory copy changes at once, so a
            // read straight after sees the new value.
            GetPreferences(context).Edit().PutString(key, value).Apply();
        }

        private static void PutBoolean(Context context, string key, bool value)
        {
            GetPreferences(context).Edit().PutBoolean(key, value).Apply();
        }

        private static void PutInt(Context context, string key, int value)
        {
            GetPreferences(context).Edit().PutInt(key, value).Apply();
        }

        /// <summary>
        /// The app version onboarding was last checked against; null before the first check.
        /// </summary>
        public static string GetVersionNumber(Context context) => GetPreferences(context).GetString(VersionNumberKey, null);

        public static void SetVersionNumber(Context context, string versionNumber) => PutString(context, VersionNumberKey, versionNumber);

        public static string GetGuestVersionNumber(Context context) => GetPreferences(context).GetString(GuestVersionNumberKey, null);

        public static void SetGuestVersionNumber(Context context, string versionNumber) => PutString(context, GuestVersionNumberKey, versionNumber);

        /// <summary>
        /// Each tutorial keeps the version it was last shown in.
        /// </summary>
        public static string GetShowMeHowItWorksVersionNumber(Context context, ShowMeHowItWorksType showMeHowItWorksType)
            => GetPreferences(context).GetString(ShowMeHowItWorksVersionNumberKey + showMeHowItWorksType, null);

        public static void SetShowMeHowItWorksVersionNumber(Context context, string versionNumber, ShowMeHowItWorksType showMeHowItWorksType)
            => PutString(context, ShowMeHowItWorksVersionNumberKey + showMeHowItWorksType, versionNumber);

        /// <summary>
        /// True until SetOnboardingFirstInstall is called.
        /// </summary>
        public static bool GetOnboardingFirstInstall() => GetPreferences().GetBoolean(OnboardingFirstInstallKey, true);

        /// <summary>
        /// This only ever writes false; this class has no way to set it back to true.
        /// </summary>
        public static void SetOnboardingFirstInstall() => PutBoolean(null, OnboardingFirstInstallKey, false);

        public static bool GetGuestOnboardingFirstInstall() => GetPreferences().GetBoolean(GuestOnboardingFirstInstallKey, true);

        public static void SetGuestOnboardingFirstInstall() => PutBoolean(null, GuestOnboardingFirstInstallKey, false);

        public static bool GetOnboardingDontShowAgain() => GetPreferences().GetBoolean(OnboardingDontShowAgainKey, false);

        /// <summary>
        /// Writes false, which is also the default, so the flag then reads as if it had never been
        /// set.
        /// </summary>
        public static void ResetOnboardingDontShowAgain() => PutBoolean(null, OnboardingDontShowAgainKey, false);

        /// <summary>
        /// True until set otherwise.
        /// </summary>
        public static bool GetIsFirstAppInstall() => GetPreferences().GetBoolean(IsFirstAppInstallKey, true);

        public static void SetIsFirstAppInstall(bool isFirstAppInstall) => PutBoolean(null, IsFirstAppInstallKey, isFirstAppInstall);

        /// <summary>
        /// False until SetAgreedTnC; ResetAgreedTnC makes it read as not agreed again.
        /// </summary>
        public static bool GetAgreedTnC(Context context) => GetPreferences(context).GetBoolean(AgreedTnCKey, false);

        public static void SetAgreedTnC(Context context) => PutBoolean(context, AgreedTnCKey, true);

        public static void ResetAgreedTnC(Context context) => PutBoolean(context, AgreedTnCKey, false);

        /// <summary>
        /// Works like the terms flag: false until set, and reset puts it back to false.
        /// </summary>
        public static bool GetAgreedPrivacyPolicy(Context context) => GetPreferences(context).GetBoolean(AgreedPrivacyPolicyKey, false);

        public static void SetAgreedPrivacyPolicy(Context context) => PutBoolean(context, AgreedPrivacyPolicyKey, true);

        public static void ResetAgreedPrivacyPolicy(Context context) => PutBoolean(context, AgreedPrivacyPolicyKey, false);

        public static bool GetKeepMeLoggedIn(Context context) => GetPreferences(context).GetBoolean(KeepMeLoggedInKey, false);

        /// <summary>
        /// The index of the green credentials message shown last; null before the first one.
        /// </summary>
        public static int? GetGreenCredentials(Context context)
        {
            var preferences = GetPreferences(context);
            // GetInt alone cannot tell a stored 0 from a missing key, so Contains decides: a
            // stored 0 gives 0, a missing key gives null.
            return preferences.Contains(GreenCredentialsKey) ? preferences.GetInt(GreenCredentialsKey, 0) : null;
        }

        public static void SetGreenCredentials(Context context, int index) => PutInt(context, GreenCredentialsKey, index);

        /// <summary>
        /// The reminder time as a tick count written as text; "0" when none is set.
        /// </summary>
        public static string GetDeviceNotificationsReminder() => GetPreferences().GetString(DeviceNotificationsReminderKey, "0");

        /// <summary>
        /// The caller turns the ticks into text; "0", the read default, means no reminder.
        /// </summary>
        public static void SetDeviceNotificationsReminder(string reminderTicks) => PutString(null, DeviceNotificationsReminderKey, reminderTicks);

        /// <summary>
        /// True until the notifications prompt has been shown once.
        /// </summary>
        public static bool GetIsFirstTimePushNotificationsScreenShown() => GetPreferences().GetBoolean(IsFirstTimePushNotificationsScreenShownKey, true);

        /// <summary>
        /// The caller passes false once the prompt has been shown; passing true makes it show as a
        /// first time again.
        /// </summary>
        public static void SetIsFirstTimePushNotificationsScreenShown(bool isFirstTime) => PutBoolean(null, IsFirstTimePushNotificationsScreenShownKey, isFirstTime);

        /// <summary>
        /// 1 once the user has registered on this device, else 0.
        /// </summary>
        public static int GetHasUserJustRegistered() => GetPreferences().GetInt(HasUserJustRegisteredKey, 0);

        public static void SetHasUserJustRegistered(int hasUserJustRegistered) => PutInt(null, HasUserJustRegisteredKey, hasUserJustRegistered);

        /// <summary>
        /// An empty stored id counts as none, the same as in GetInstallationId.
        /// </summary>
        public static bool HasInstallationId() => !string.IsNullOrEmpty(GetPreferences().GetString(InstallationIdKey, null));

        /// <summary>
        /// The id this installation registers for push notifications with, made on the first
        /// call and kept from then on.
        /// </summary>
        public static string GetInstallationId()
        {
            var installationId = GetPreferences().GetString(InstallationIdKey, null);
            // An empty stored value is treated as missing and replaced, so the id returned is
            // never empty.
            if (string.IsNullOrEmpty(installationId))
            {
                // Default Guid text is 36 characters: 32 hex digits and four hyphens.
                installationId = Guid.NewGuid().ToString();
                // Saved before it is returned, so later calls get the same id.
                PutString(null, InstallationIdKey, installationId);
            }

            return installationId;
        }

        public static void SetInstallReferrer(Context context, string url) => PutString(context, InstallReferrerKey, url);

        public static bool GetIsNearByAddress(Context context) => GetPreferences(context).GetBoolean(IsNearByAddressKey, false);

        /// <summary>
        /// True until the first tracking summary has been fetched with the history's token.
        /// </summary>
        public static bool GetTrackingFirstTimeJwtCall() => GetPreferences().GetBoolean(TrackingFirstTimeJwtCallKey, true);

        public static void SetTrackingFirstTimeJwtCall() => PutBoolean(null, TrackingFirstTimeJwtCallKey, false);

        public static void SetCoachMarksShown() => PutBoolean(null, CoachMarksShownKey, true);
    }
}
