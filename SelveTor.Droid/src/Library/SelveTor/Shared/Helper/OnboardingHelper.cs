/*
 * Decides whether to show onboarding, guest onboarding and per-feature "show me how it works"
 * screens. It does this by comparing the installed app's version name with a version stored in
 * preferences. GetVersionValue turns each version string into one integer, so versions can be
 * compared with >, == and <. Each public check reads the stored version, overwrites it with the
 * current one, and then passes both values to a private rule method. As a result, only the first
 * check after an upgrade sees a version change, and later checks in the same version compare equal
 * values. The static onboardingScreensEnabled flag can switch off the two onboarding checks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid;
using SelveTor.Droid.HelperGeneral;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// Helper class for showing the Onboarding screens
    /// </summary>
    public static class OnboardingHelper
    {
        /// <summary>
        /// Upgrading onto one of these versions shows onboarding even if the user chose not to see
        /// it again. Matching is by numeric value, so "10.2" also matches "10.2.0".
        /// </summary>
        private static List<string> versionsShouldShowList = new List<string>() {
            "10.2",
            "10.6",
            //Manual set to show on android for pre-installed 14 versions
            "14.0.2",
            "14.0.3",
            "14.0.4",
            "14.0.5"
        };
        /// <summary>
        /// For each screen type, lists the versions whose arrival triggers that screen again. A
        /// type that is not in this dictionary is shown only when nothing usable has been stored
        /// for it.
        /// </summary>
        private static Dictionary<ShowMeHowItWorksType, List<string>> versionsShowMeHowItWorks = new Dictionary<ShowMeHowItWorksType, List<string>>() {
			{ShowMeHowItWorksType.SignForParcel, new List<string>(){ "15.1.4", "15.1.5" } },
			{ShowMeHowItWorksType.CheckInPOBoxNoInterractions, new List<string>(){ "15.1.4", "15.1.5" } },
			{ShowMeHowItWorksType.ManageMailAccounts, new List<string>(){ "15.1.4", "15.1.5" } },
			{ShowMeHowItWorksType.ManageMailMult, new List<string>(){ "15.1.4", "15.1.5" } },
			{ShowMeHowItWorksType.HelpPageCertMult, new List<string>(){ "15.1.4", "15.1.5" } },
		};

        /// <summary>
        /// These weights pack major.minor.revision into one int: "15.1.4" becomes 15*1000000 +
        /// 1*1000 + 4 = 15001004. The ordering stays correct only while minor and revision are
        /// below 1000.
        /// </summary>
        private const int majorVersionWeight = 1000000;
        private const int minorVersionWeight = 1000;
        private const int revisionVersionWeight = 1;

        private const string piypStartingVersionNumber = "10.0.0";
		/// <summary>
		/// This field is public and mutable. When it is false, ShouldShow and ShouldGuestShow
		/// return false without touching the stored versions, while ShouldShowMeHowItWorks ignores
		/// it.
		/// </summary>
		public static bool onboardingScreensEnabled = true;

        /// <summary>
        /// Reads the stored version but never writes it. Once ShouldShow has stored the current
        /// version, the two values compare equal and this returns false.
        /// </summary>
        public static bool IsUpdatingToPiyp()
        {
            var app = (App)Application.Context;
            var savedVersionNumber = PreferencesHelper.GetVersionNumber(app);
            // From Android 13 (Tiramisu) on, the PackageInfoFlags overload is used. Older systems
            // use the integer-flag overload with no flags.
            var currentVersionNumber = VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu)
                ? app?.PackageManager.GetPackageInfo(app?.PackageName, PackageManager.PackageInfoFlags.Of(0)).VersionName
                : app?.PackageManager.GetPackageInfo(app?.PackageName, default(PackageInfoFlags)).VersionName;

            // Arguments go in (saved, current) order here, the reverse of the private ShouldShow
            // methods.
            return IsUpdatingToPiyp(savedVersionNumber, currentVersionNumber);
        }

        public static bool ShouldShow(Context context)
        {
            if (!onboardingScreensEnabled) {
                return false;
            }

            var currentVersionNumber = VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu)
                ? context?.PackageManager?.GetPackageInfo(context?.PackageName, PackageManager.PackageInfoFlags.Of(0)).VersionName
                : context?.PackageManager?.GetPackageInfo(context?.PackageName, default(PackageInfoFlags)).VersionName;

            // The saved version must be read before it is overwritten. Swapping these two calls
            // would make both arguments equal and hide every upgrade.
            var savedVersionNumber = PreferencesHelper.GetVersionNumber(context);
            PreferencesHelper.SetVersionNumber(context, currentVersionNumber);
            return ShouldShow(currentVersionNumber, savedVersionNumber);
        }

        public static bool ShouldGuestShow(Context context)
        {
            if (!onboardingScreensEnabled) {
                return false;
            }

            var currentVersionNumber = VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu)
                ? context?.PackageManager?.GetPackageInfo(context?.PackageName, PackageManager.PackageInfoFlags.Of(0)).VersionName
                : context?.PackageManager?.GetPackageInfo(context?.PackageName, default(PackageInfoFlags)).VersionName;

            var savedVersionNumber = PreferencesHelper.GetGuestVersionNumber(context);
            PreferencesHelper.SetGuestVersionNumber(context, currentVersionNumber);
            return ShouldGuestShow(currentVersionNumber, savedVersionNumber);
        }

		public static bool ShouldShowMeHowItWorks(Context context, ShowMeHowItWorksType showMeHowItWorksType)
		{
			var currentVersionNumber = VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu)
				? context?.PackageManager?.GetPackageInfo(context?.PackageName, PackageManager.PackageInfoFlags.Of(0)).VersionName
				: context?.PackageManager?.GetPackageInfo(context?.PackageName, default(PackageInfoFlags))?.VersionName;

			var savedVersionNumber = PreferencesHelper.GetShowMeHowItWorksVersionNumber(context, showMeHowItWorksType);
			PreferencesHelper.SetShowMeHowItWorksVersionNumber(context, currentVersionNumber, showMeHowItWorksType);
            return ShouldShowMeHowItWorks(currentVersionNumber, savedVersionNumber, showMeHowItWorksType);
		}

        private static bool ShouldShow(string currentVersionNumber, string savedVersionNumber)
        {
            // The first-install flag wins before any version check, and SetOnboardingFirstInstall
            // is called as soon as the flag is seen.
            if(PreferencesHelper.GetOnboardingFirstInstall())
            {
                PreferencesHelper.SetOnboardingFirstInstall();
                return true;
            }

            // A listed version forces the screen even when dont-show-again is set. For example,
            // going from saved "14.0.1" (14000001) to current "14.0.3" (14000003) returns true
            // here.
            if(GetVersionValue(currentVersionNumber) > GetVersionValue(savedVersionNumber) && versionsShouldShowList.Any(x => GetVersionValue(currentVersionNumber) == GetVersionValue(x)))
            {
                return true;
            }

            // Any other upgrade shows the screen only if the user has not opted out. A downgrade
            // or an unchanged version never does.
            if (GetVersionValue(currentVersionNumber) > GetVersionValue(savedVersionNumber) && !PreferencesHelper.GetOnboardingDontShowAgain())
            {
                return true;
            }

            return false;
        }
        
        private static bool ShouldGuestShow(string currentVersionNumber, string savedVersionNumber)
        {
            if (PreferencesHelper.GetGuestOnboardingFirstInstall())
            {
                PreferencesHelper.SetGuestOnboardingFirstInstall();
                return true;
            }

            // Guest onboarding has no opt-out and no version list, so any rise in version shows
            // it.
            return GetVersionValue(currentVersionNumber) > GetVersionValue(savedVersionNumber);
        }

		private static bool ShouldShowMeHowItWorks(string currentVersionNumber, string savedVersionNumber, ShowMeHowItWorksType showMeHowItWorksType)
		{
			// Zero means nothing usable was stored: the value was null, blank or had no dot. In
			// that case each type is shown once.
			if (GetVersionValue(savedVersionNumber) == 0){
				return true;
			}

			// Otherwise, the screen shows again only when an upgrade lands exactly on a version
			// listed for this type, such as going from saved "15.1.3" to current "15.1.4".
			if (GetVersionValue(currentVersionNumber) > GetVersionValue(savedVersionNumber) && versionsShowMeHowItWorks.TryGetValue(showMeHowItWorksType, out var versions) && versions != null && versions.Any(x => GetVersionValue(currentVersionNumber) == GetVersionValue(x)))
			{
				return true;
			}

			return false;
		}

        private static bool IsUpdatingToPiyp(string savedVersionNumber, string currentVersionNumber)
        {
            // Returns true only when the update crosses the 10.0.0 boundary. Saved "9.8.1"
            // (9008001) and current "10.2" (10002000) qualify. A blank saved version, as on a
            // fresh install, returns false.
            return (!string.IsNullOrWhiteSpace(currentVersionNumber) &&
                    !string.IsNullOrWhiteSpace(savedVersionNumber) &&
                    GetVersionValue(currentVersionNumber) > GetVersionValue(savedVersionNumber) &&
                    GetVersionValue(currentVersionNumber) >= GetVersionValue(piypStartingVersionNumber) &&
                    GetVersionValue(savedVersionNumber) < GetVersionValue(piypStartingVersionNumber));
        }

        private static int GetVersionValue(string versionNumber)
        {
            int value = 0;

            if(string.IsNullOrWhiteSpace(versionNumber))
            {
                return value;
            }

            // A value with no dot, such as "15", counts as 0 rather than as major version 15.
            if (!versionNumber.Contains("."))
            {
                return value;
            }

            // Every character that is not a digit or a dot is removed, so "15.1.4-beta2" becomes
            // "15.1.42" and its revision is read as 42.
            versionNumber = Regex.Replace(versionNumber, "[^0-9\\.]", string.Empty, RegexOptions.IgnoreCase);

            // Any part after the third is ignored. A part that fails to parse adds nothing:
            // "10..2" has an empty middle part and gives 10000002.
            string[] array = versionNumber.Split(".");

            if (array.Length > 0 && int.TryParse(array[0], out int major))
            {
                value += major * majorVersionWeight;
            }

            if (array.Length > 1 && int.TryParse(array[1], out int minor))
            {
                value += minor * minorVersionWeight;
            }

            if (array.Length > 2 && int.TryParse(array[2], out int rev))
            {
                value += rev * revisionVersionWeight;
            }

            return value;
        }
    }
}
