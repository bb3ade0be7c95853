using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;

namespace SelveTor.Droid.Accessibility
{
    /// <summary>
    /// Accessibility delegate to remove double click guide text for non clickable textviews
    /// </summary>
    public class NoDoubleClickAnnouncementDelegate : View.AccessibilityDelegate
    {
        /// <summary>
        /// Adds an explicit focus action to text views so they can still receive accessibility
        /// focus.
        /// </summary>
        public override void OnInitializeAccessibilityNodeInfo(View v, AccessibilityNodeInfo info)
        {
            base.OnInitializeAccessibilityNodeInfo(v, info);

            if (v is TextView)
            {
                info.AddAction(Android.Views.Accessibility.Action.Focus);
            }
        }
    }
}
