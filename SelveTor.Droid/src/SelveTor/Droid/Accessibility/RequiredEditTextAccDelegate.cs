using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.Accessibility
{
    /// <summary>
    /// Tells accessibility services that an edit field must be filled in: the hint they read out
    /// ends with the "required" word.
    /// </summary>
    public class RequiredEditTextAccDelegate : View.AccessibilityDelegate
    {
        public override void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfo info)
        {
            base.OnInitializeAccessibilityNodeInfo(host, info);
            var hint = (host as TextView)?.Hint;
            info.HintText = string.IsNullOrEmpty(hint)
                ? AccessibilityResource.required
                : hint + ", " + AccessibilityResource.required;
        }
    }
}
