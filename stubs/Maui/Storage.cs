// Stand-in for Microsoft.Maui.Essentials (Microsoft.Maui.Storage.FileSystem): the app's cache and data folders,
// as folders "cache" and "files" in the device's data folder.
namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        public static string CacheDirectory => DeviceFolders.Get("cache");

        public static string AppDataDirectory => DeviceFolders.Get("files");
    }
}
