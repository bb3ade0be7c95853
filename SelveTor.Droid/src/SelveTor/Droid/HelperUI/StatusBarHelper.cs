/*
 * Colours the status bar red or white and sets its icons to match: the light-status-bar appearance
 * is cleared on red and set on white. GetCurrentWindow prepares the window first. SDK above 30
 * uses the insets controller; older systems use SystemUiVisibility. A null activity or window
 * turns every step into a no-op.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.HelperUI
{
    public static class StatusBarHelper
    {
        #region SetStatusBarColours

        public static void SetRedStatusBar(Activity activity)
        {
            // The colour only shows once TranslucentStatus is cleared and
            // DrawsSystemBarBackgrounds is added, so this call must come before SetStatusBarColor.
            Window w = GetCurrentWindow(activity);

            w?.SetStatusBarColor(ColorHelper.RedHexD40918);

            if ((int)Build.VERSION.SdkInt > 30)
            {
                // Passing 0 with the light-status-bar mask clears just that bit and leaves other
                // appearance bits as they were.
                activity?.Window?.DecorView?.WindowInsetsController?.SetSystemBarsAppearance(0, (int)Android.Views.WindowInsetsController.AppearanceLightStatusBars);
            }
            else
            {
                if (w?.DecorView != null)
                {
                    // Assigning the whole field replaces every other flag in it, not only the
                    // light-status-bar one.
                    w.DecorView.SystemUiVisibility = StatusBarVisibility.Visible;
                }
            }
        }

        public static void SetWhiteStatusBar(Activity activity)
        {
            Window w = GetCurrentWindow(activity);

            w?.SetStatusBarColor(ColorHelper.WhiteHexFFFFFF);

            if ((int)Build.VERSION.SdkInt > 30)
            {
                w?.DecorView?.WindowInsetsController?.SetSystemBarsAppearance((int)Android.Views.WindowInsetsController.AppearanceLightStatusBars, (int)Android.Views.WindowInsetsController.AppearanceLightStatusBars);
            }
            else
            {
                if (w?.DecorView != null)
                {
                    w.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;
                }
            }
        }

        private static Window GetCurrentWindow(Activity activity)
        {
            var w = activity?.Window;

            w?.ClearFlags(WindowManagerFlags.TranslucentStatus);

            w?.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            return w;
        }

        #endregion SetStatusBarColours

        /// <summary>
        /// The same colour with full opacity, so nothing behind the status bar shows through it.
        /// </summary>
        public static Android.Graphics.Color EnsureOpaque(Android.Graphics.Color color)
        {
            // Color is a struct, so only this copy changes and the caller's value stays as it was.
            // For example, 0x80FF0000 becomes 0xFFFF0000.
            color.A = 255;
            return color;
        }
    }
}
