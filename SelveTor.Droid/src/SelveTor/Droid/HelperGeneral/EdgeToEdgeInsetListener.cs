/*
 * On API 35 and above, pads the view by the system insets and leaves top padding at zero. Below
 * 35, padding is left untouched. Insets are always returned unchanged.
 */
using Android.OS;
using Android.Views;
using AndroidX.Core.View;

namespace SelveTor.Droid.HelperGeneral;

public class EdgeToEdgeInsetListener : Java.Lang.Object, IOnApplyWindowInsetsListener
{
    public WindowInsetsCompat OnApplyWindowInsets(View v, WindowInsetsCompat insets)
    {
        // Left and right come from the combined status bar and IME insets. The bottom comes from
        // the navigation bar.
        var statusBars = insets.GetInsets(WindowInsetsCompat.Type.StatusBars() | WindowInsetsCompat.Type.Ime());
        var navBars = insets.GetInsets(WindowInsetsCompat.Type.NavigationBars());

        if ((int)Build.VERSION.SdkInt >= 35)// xamarin mapping for VANILLA_ICE_CREAM
        {
            v.SetPadding(statusBars?.Left ?? 0, 0, statusBars?.Right ?? 0,
                navBars?.Bottom ?? 0);
        }

        return insets;
    }
}
