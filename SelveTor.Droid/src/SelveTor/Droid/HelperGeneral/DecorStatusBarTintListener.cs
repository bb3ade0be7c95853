/*
 * Tints the view it is attached to with a color that has been passed through
 * StatusBarHelper.EnsureOpaque. Sets the view's top padding to the status bar inset height and
 * returns the insets unconsumed.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.Core.View;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.HelperGeneral;

public sealed class DecorStatusBarTintListener : Java.Lang.Object, IOnApplyWindowInsetsListener
{
    private Color _color;
    public DecorStatusBarTintListener(Color color) => _color = StatusBarHelper.EnsureOpaque(color);

    /// <summary>
    /// Only stores the color; the view is repainted on the next insets dispatch.
    /// </summary>
    public void UpdateColor(Color color) => _color = StatusBarHelper.EnsureOpaque(color);

    public WindowInsetsCompat OnApplyWindowInsets(View v, WindowInsetsCompat insets)
    {
        var statusBar = insets.GetInsets(WindowInsetsCompat.Type.StatusBars());
        v.SetBackgroundColor(_color);
        // Left, right and bottom padding are kept. The top is 0 when no status bar inset is
        // reported.
        v.SetPadding(v.PaddingLeft, statusBar?.Top ?? 0, v.PaddingRight, v.PaddingBottom);
        return insets;
    }
}
