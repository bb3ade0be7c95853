/*
 * Reports whether the device is in battery saver mode. Returns false before Lollipop, when no
 * power manager is returned, or when any exception is thrown.
 */
using Android.Content;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.HelperGeneral
{
    public class PowerSaveMode
    {
        public bool IsDeviceInPowerSavingMode(Context context)
        {
            try
            {
                if (VersionHelper.CheckSystemVersion(Android.OS.BuildVersionCodes.Lollipop))
                {
                    var powerManager = (Android.OS.PowerManager)context.GetSystemService(Context.PowerService);

                    if (powerManager != null)
                    {
                        return powerManager.IsPowerSaveMode;
                    }
                }
            }
            catch (System.Exception) {}

            return false;
        }
    }
}
