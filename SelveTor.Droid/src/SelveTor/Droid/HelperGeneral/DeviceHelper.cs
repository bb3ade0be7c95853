using Android.App;
using Android.Provider;

namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// Facts about the device: its identifier for sign-in requests and the screen size in pixels.
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        /// The device's Android id, which stays the same for this app on this device.
        /// </summary>
        public static string GetIdentifier()
        {
            return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
        }

        public static int GetWidth(Activity activity)
        {
            return activity.Resources.DisplayMetrics.WidthPixels;
        }

        public static int GetHeight(Activity activity)
        {
            return activity.Resources.DisplayMetrics.HeightPixels;
        }
    }
}
