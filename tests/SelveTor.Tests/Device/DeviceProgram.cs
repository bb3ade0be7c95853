using System.Diagnostics;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Runs stubs/Device's program (built in the same configuration as these tests) as README's Start section does:
    /// on a device folder, with the app's servers started from stubs/Server/seed.json, or pointed at a server the
    /// test holds. The first answer is the start's; answer i is that of command i (from 1).
    /// </summary>
    public static class DeviceProgram
    {
        private static readonly TimeSpan RunTimeout = TimeSpan.FromSeconds(120);

        /// <summary>The repository's root, where SelveTor.sln is.</summary>
        public static string Root { get; } = FindRoot();

        /// <summary>The seed that README's start command gives the device.</summary>
        public static string Seed => Path.Combine(Root, "stubs", "Server", "seed.json");

        /// <summary>Runs the device with its own servers, seeded from README's seed.</summary>
        public static string[] Run(string deviceDirectory, params string[] commands)
        {
            return Run(deviceDirectory, null, commands);
        }

        /// <summary>
        /// Runs the device: with serverUrl, against that server (through SELVETOR_SERVER_URL); without, with its own
        /// servers seeded from README's seed.
        /// </summary>
        public static string[] Run(string deviceDirectory, string serverUrl, params string[] commands)
        {
            return RunWithOptions(deviceDirectory, serverUrl, new string[0], commands);
        }

        /// <summary>Runs the device as Run does, with more of the device program's options (such as --store-version-code N).</summary>
        public static string[] RunWithOptions(string deviceDirectory, string serverUrl, string[] options, params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.ArgumentList.Add(Program());
            start.ArgumentList.Add("--device-dir");
            start.ArgumentList.Add(deviceDirectory);
            if (serverUrl == null)
            {
                start.ArgumentList.Add("--server-data");
                start.ArgumentList.Add(Seed);
            }
            else
            {
                start.Environment["SELVETOR_SERVER_URL"] = serverUrl;
            }
            foreach (var option in options)
            {
                start.ArgumentList.Add(option);
            }

            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();

            if (!process.WaitForExit(RunTimeout))
            {
                process.Kill(true);
                Assert.Fail("the device program did not stop within " + RunTimeout.TotalSeconds + " s");
            }
            process.WaitForExit();

            var answers = output.Result.Replace("\r", "").Split("\n\n");
            Assert.True(answers.Length > commands.Length, "the device program answered too little:\n" + output.Result + error.Result);
            return answers;
        }

        private static string Program()
        {
            var binDirectory = new DirectoryInfo(AppContext.BaseDirectory);
            var program = Path.Combine(Root, "stubs", "Device", "bin", binDirectory.Parent.Name, binDirectory.Name, "SelveTor.Device.dll");
            Assert.True(File.Exists(program), program + " is missing: build stubs/Device");
            return program;
        }

        private static string FindRoot()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "SelveTor.sln")))
            {
                root = root.Parent;
            }
            return root?.FullName ?? throw new InvalidOperationException("SelveTor.sln is not above " + AppContext.BaseDirectory);
        }
    }
}

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// A test of the app on a device folder of its own, a fresh phone, deleted afterwards.
    /// </summary>
    public abstract class DeviceTest : IDisposable
    {
        /// <summary>README's start to the guest home: skip the onboarding, accept the consent pages, go on as a guest, agree to the terms.</summary>
        protected static readonly string[] GuestHome =
        {
            "click btnClose", "click consent_manager_accpet_alll_bt", "click btn_continue_as_guest", "click button1"
        };

        /// <summary>
        /// README's start to alice's home: log in as alice@example.com, and "Maybe later" to the biometric log in and
        /// to the notifications prompt over the home.
        /// </summary>
        protected static readonly string[] AliceHome =
        {
            "click btnClose", "click consent_manager_accpet_alll_bt", "click btn_log_in", "click button1",
            "type et_email alice@example.com", "type et_password Parcel2026!", "click btn_log_in", "click btn_not_now",
            "click buttonMaybeLater"
        };

        protected readonly string deviceDirectory = Path.Combine(Path.GetTempPath(), "selvetor-tests", Guid.NewGuid().ToString("N"));

        /// <summary>Runs the device on this test's folder with its own servers, as README starts it.</summary>
        protected string[] Run(params string[] commands) => DeviceProgram.Run(deviceDirectory, commands);

        public virtual void Dispose()
        {
            try
            {
                Directory.Delete(deviceDirectory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
