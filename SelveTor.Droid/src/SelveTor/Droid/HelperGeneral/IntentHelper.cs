using Android.Content;

namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// Reads and consumes the extras a screen was started with. Clearing a key after reading it
    /// keeps a recreated screen from acting on the same extra twice.
    /// </summary>
    public static class IntentHelper
    {
        public static bool ContainsKey(Intent intent, string key)
        {
            return intent != null && intent.HasExtra(key);
        }

        public static void ClearKey(Intent intent, string key)
        {
            intent?.RemoveExtra(key);
        }
    }
}
