/*
 * Returns the first external cache directory. Returns null when external storage is not mounted or
 * the system lists no such directory.
 */
using Android.Content;
using Android.OS;
using SelveTor.Droid.HelperUI;
using Application = Android.App.Application;
using File = Java.IO.File;
using Environment = Android.OS.Environment;

namespace SelveTor.Droid.HelperGeneral
{
    public class StorageHelper
    {
        public static File GetExternalCacheDirectory(Context context)
        {
            File result = null;
            if (Environment.ExternalStorageState == Environment.MediaMounted && context.GetExternalCacheDirs().Length > 0) { result = new File(context.GetExternalCacheDirs()[0].ToString()); }
            return result;
        }
    }
}
