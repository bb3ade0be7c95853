/*
 * Static, stateless helpers for screen-reader support: moving accessibility focus to a view,
 * reshaping text so it reads aloud more clearly, and checking whether a spoken-feedback service is
 * on.
 */
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Views;
using Android.Views.Accessibility;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.Accessibility
{
    public class TalkBackHelper
    {
        public static void SendFocus(View view)
        {
            //This Post needs to be in this place because the call to the bottomsheet isn't favoring the accessibility focus
            view?.Post(() =>
            {
                DelayHelper.Delay(800, () => view?.SendAccessibilityEvent(EventTypes.ViewHoverEnter));
            });
        }

        public static string ReadTime(string time)
        {
            var sb = new StringBuilder(time);
            // Order matters: replacing "m" first would turn "minutes" into "minuteseconds". Each
            // letter anywhere in the text is replaced, e.g. "2m 30s" → "2minutes 30seconds".
            sb.Replace("s", "seconds");
            sb.Replace("m", "minutes");
            return sb.ToString();
        }

        public static string ReadNumbersByOne(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Each character except a newline gets a trailing space, e.g. "123" → "1 2 3 ".
                return Regex.Replace(text, ".{1}", "$0 ");
            }

            return text;
        }

        public static bool IsActive(Context context)
        {
            if (context.GetSystemService(Context.AccessibilityService) is AccessibilityManager acm && acm.IsEnabled)
            {
                var enabledServices = acm.GetEnabledAccessibilityServiceList(Android.AccessibilityServices.FeedbackFlags.Spoken);
                // A null service list counts as none, since comparing null with 0 gives false.
                var isTalkBackEnabled = enabledServices?.Count > 0;
                if (isTalkBackEnabled)
                {
                    return isTalkBackEnabled;
                }

            }

            return false;
        }

        public static string SuffixTalkbackPause(string text)
        {
            return $"{text},";

        }
    }
}
