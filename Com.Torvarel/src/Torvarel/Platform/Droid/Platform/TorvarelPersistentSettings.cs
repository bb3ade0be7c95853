/*
 * Implements ISettings on Android by building a persistence Settings object from the context,
 * account, profile and environment, and it exposes a LibrarySettings value that callers set.
 */
using Android.Content;
using Com.Torvarel.Core.Persistence;
using Com.Torvarel.Core.Settings;

namespace Torvarel.Platform.Droid.Platform
{
    public class TorvarelPersistentSettings : Java.Lang.Object, ISettings
    {
        private Settings _settings;

        public LibrarySettings LibrarySettings { get; set; }

        public TorvarelPersistentSettings(Context context, string account, string profile, string environment)
        {
            _settings = new Settings(context, account, profile, environment);
        }
    }
}
