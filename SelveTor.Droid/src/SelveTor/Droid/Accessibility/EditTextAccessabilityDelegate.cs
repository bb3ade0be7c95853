/*
 * Accessibility delegate that gives a screen reader a fixed string for a view, instead of the
 * view's own text. The string is supplied at construction.
 */
using Android.Graphics;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;

namespace SelveTor.Droid.Accessibility
{
    public class EditTextAccessabilityDelegate : View.AccessibilityDelegate 
    {
        private string infoText;

        public EditTextAccessabilityDelegate(string infoText)
        {
            this.infoText = infoText;
        }

        public override void OnInitializeAccessibilityNodeInfo(View v, AccessibilityNodeInfo info)
        {
            base.OnInitializeAccessibilityNodeInfo(v, info);
            // This is set after the base call, so the fixed string replaces any text the base call
            // filled in.
            info.Text = this.infoText;
        }  
    }
}
