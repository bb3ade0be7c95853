/*
 * Reads JSON into typed objects either from the app's bundled assets or from a file-system path,
 * and writes text to a file. Both readers report deserialization failures to analytics and return
 * the type's default instead of throwing. Failures while opening or reading the file still
 * propagate to the caller.
 */
using Android.App;
using Android.Content.Res;
using Library.SelveTor.Portable.Utils;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Library.SelveTor.Shared.Helper
{
    public class FileHelper
    {
        public static Stream GetStream(string fileName)
        {
            AssetManager assets = Application.Context.Assets;
            // The name is resolved inside the packaged assets, not the device file system, so
            // ReadFromFile can only read files bundled with the app.
            return assets.Open(fileName);
        }

        public static async Task WriteToFileAsync(string path, string data)
        {
            // FileMode.Create replaces any existing file at the path, and the final true opens the
            // stream for asynchronous I/O.
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, 4096, true))
            {
                byte[] byteArray = Encoding.UTF8.GetBytes(data);
                await stream.WriteAsync(byteArray, 0, byteArray.Length);
            }
        }

        public static T ReadFromFile<T>(string path)
        {
            using (StreamReader reader = new StreamReader(GetStream(path)))
            {
                string json = reader.ReadToEnd();

                try
                {
                    return JsonHelper.Deserialize<T>(json);
                }
                catch (Exception e)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(FileHelper), e, nameof(ReadFromFile));
                }
            }

            // Reached only after a caught deserialization failure; for reference types this is
            // null.
            return default;
        }

        public static T ReadFromInternalStorage<T>(string path)
        {
            using (StreamReader reader = new StreamReader(File.OpenRead(path)))
            {
                string json = reader.ReadToEnd();

                try
                {
                    return JsonHelper.Deserialize<T>(json);
                }
                catch (Exception e)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(FileHelper), e, nameof(ReadFromInternalStorage));
                }
            }

            return default;
        }
    }
}
