using Xunit;

namespace SelveTor.Tests.Library
{
    /// <summary>
    /// The device's preferences, secure storage and SQLite file are process-wide, so the classes
    /// that use them run one at a time.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public sealed class DeviceCollection
    {
        public const string Name = "Device state";
    }

    /// <summary>
    /// A fresh, empty device for one test: the device folder (preferences, secure storage, cache)
    /// and the folder the SQLite tables keep their file in. The previous folders come back on
    /// Dispose.
    /// </summary>
    public abstract class DeviceScope : IDisposable
    {
        private const string DeviceDirVariable = "SELVETOR_DEVICE_DIR";

        // The tables open their file in Environment.SpecialFolder.ApplicationData, which on Linux
        // is XDG_CONFIG_HOME when set.
        private const string ApplicationDataVariable = "XDG_CONFIG_HOME";

        private readonly string previousDeviceDir = Environment.GetEnvironmentVariable(DeviceDirVariable);
        private readonly string previousApplicationData = Environment.GetEnvironmentVariable(ApplicationDataVariable);

        protected DeviceScope()
        {
            DeviceDirectory = Path.Combine(Path.GetTempPath(), "selvetor-tests", Guid.NewGuid().ToString("N"));
            var applicationData = Path.Combine(DeviceDirectory, "appdata");
            Directory.CreateDirectory(applicationData);

            Environment.SetEnvironmentVariable(DeviceDirVariable, DeviceDirectory);
            Environment.SetEnvironmentVariable(ApplicationDataVariable, applicationData);
        }

        protected string DeviceDirectory { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(DeviceDirVariable, previousDeviceDir);
            Environment.SetEnvironmentVariable(ApplicationDataVariable, previousApplicationData);

            try
            {
                Directory.Delete(DeviceDirectory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
