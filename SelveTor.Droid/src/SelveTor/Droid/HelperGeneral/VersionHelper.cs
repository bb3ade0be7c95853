/*
 * Checks the running API level and reads the app's version name.
 */
using System;
using Android.Content;
using Android.OS;
using Library.SelveTor.Portable.Utils;
using Build = Android.OS.Build;

namespace SelveTor.Droid.HelperGeneral
{
    class VersionHelper
    {
        public static bool CheckSystemVersion(BuildVersionCodes api)
        {
            return Build.VERSION.SdkInt >= api;
        }

        public static string GetVersionName(Context context)
        {
            try
            {
                // From Tiramisu on, the overload taking PackageInfoFlags is used; earlier versions
                // use the int overload. A null context makes the whole chain give null, while a
                // thrown exception is tracked and gives an empty string.
                return CheckSystemVersion(BuildVersionCodes.Tiramisu)
                           ? context?.PackageManager.GetPackageInfo(context?.PackageName,
                                   Android.Content.PM.PackageManager.PackageInfoFlags.Of(0))
                               ?.VersionName
                           : context?.PackageManager?.GetPackageInfo(context?.PackageName, 0)?.VersionName;
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(VersionHelper), ex);
                return string.Empty;
            }
        }
    }
}
