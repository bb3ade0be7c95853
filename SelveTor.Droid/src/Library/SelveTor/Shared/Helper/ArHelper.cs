using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Google.AR.Core;
using SelveTor.Droid.HelperGeneral;
using System.Globalization;

namespace Library.SelveTor.Shared.Helper
{
    public class ArHelper
    {
        private static readonly double MIN_OPENGL_VERSION = 3.0;

        /// <summary>
        /// True only on Android N or later with ARCore reporting support and, when the device
        /// declares a GLES version, at least 3.0.
        /// </summary>
        public static bool IsArSupported()
        {
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.N))
            {
                ConfigurationInfo info = ((ActivityManager)Android.App.Application.Context.GetSystemService(Context.ActivityService)).DeviceConfigurationInfo;
                // A zero value means no GLES version is declared, so the version test is skipped
                // and ARCore alone decides.
                if (info.ReqGlEsVersion != 0)
                {
                    var reqGlEsVer = info.GlEsVersion;
                    // A version string that does not parse is ignored rather than treated as
                    // unsupported.
                    if (double.TryParse(reqGlEsVer, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                    {
                        //0x00030000 is mandatory version 3.0 which is currently the only one used, but it might change in the future, then we need to update the app
                        if (double.Parse(reqGlEsVer, NumberStyles.Float, CultureInfo.InvariantCulture) < MIN_OPENGL_VERSION)
                        {
                            return false;
                        }
                    }
                }

                ArCoreApk.Availability availability = ArCoreApk.Instance.CheckAvailability(Android.App.Application.Context);
                return availability.IsSupported;
            }
            else
            {
                // This device is not running Android N
                return false;
            }
        }
    }
}
