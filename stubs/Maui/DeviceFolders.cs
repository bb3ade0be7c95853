// Stand-in for Microsoft.Maui.Essentials: where the device keeps its files. The device's data folder is
// SELVETOR_DEVICE_DIR when that variable is set, else selvetor-device in the system temp folder.
using System;
using System.IO;

namespace Microsoft.Maui
{
    internal static class DeviceFolders
    {
        private const string DeviceDirVariable = "SELVETOR_DEVICE_DIR";

        public static string DataDirectory
        {
            get
            {
                var deviceDirectory = Environment.GetEnvironmentVariable(DeviceDirVariable);
                return string.IsNullOrWhiteSpace(deviceDirectory)
                    ? Path.Combine(Path.GetTempPath(), "selvetor-device")
                    : deviceDirectory;
            }
        }

        /// <summary>
        /// A folder under the data folder, created when missing.
        /// </summary>
        public static string Get(string name)
        {
            var path = Path.Combine(DataDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
