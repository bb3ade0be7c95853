using System.Diagnostics;
using System.Xml.Linq;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Starts the app on the stand-in device as README's Start section does (the device program
    /// with a fresh device folder) and types commands to it.
    /// </summary>
    public class StartTests : IDisposable
    {
        private static readonly TimeSpan RunTimeout = TimeSpan.FromSeconds(120);

        private readonly string deviceDirectory = Path.Combine(Path.GetTempPath(), "selvetor-tests", Guid.NewGuid().ToString("N"));

        [Fact]
        public void GuestAgreesToTheTermsAndReachesTheHomeCards()
        {
            var answers = Run(
                "screen",
                "click btnClose",
                // The consent pages can't be fetched on this device: its "Oops" is closed.
                "click button1",
                "screen",
                "click btn_continue_as_guest",
                "screen",
                "click button1",
                "screen",
                "click footer_more",
                "screen");

            Assert.Contains("launched SelveTor.Droid.Activities.LandingActivity", answers[0]);
            Assert.Contains("activity GuestModalActivity", answers[1]);
            Assert.Contains("activity LandingActivity", answers[4]);
            Assert.Contains("#btn_log_in", answers[4]);
            Assert.Contains("#btn_register", answers[4]);
            Assert.Contains("#btn_continue_as_guest", answers[4]);
            Assert.Contains("dialog AlertDialog \"App terms of use\"", answers[6]);

            Assert.Contains("activity GuestMainMenuActivity", answers[8]);
            foreach (var card in new[] { "Personalised tracking", "Send all your items", "Arrange a parcel collection", "Find local SelveTor", "Tell us your delivery preferences" })
            {
                Assert.Contains("#tv_title \"" + card + "\"", answers[8]);
            }

            Assert.Contains("activity MoreActivity", answers[10]);
            Assert.Contains("#textViewHome \"Home\"", answers[10]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void GuestJourneyStaysClosedUntilTermsAndPrivacyAreBothAgreed()
        {
            var answers = Run(
                "click btnClose",
                "click button1",
                "click btn_continue_as_guest",
                // Cancel
                "click button2",
                "screen");

            Assert.Contains("activity LandingActivity", answers[5]);
            Assert.DoesNotContain("GuestMainMenuActivity", answers[5]);

            // The terms stand agreed but the privacy policy does not.
            var preferences = Directory.GetFiles(Path.Combine(deviceDirectory, "shared_prefs"), "*.xml").Single();
            var map = XDocument.Load(preferences);
            map.Root.Add(new XElement("boolean", new XAttribute("name", "AgreedTnC"), new XAttribute("value", "true")));
            map.Save(preferences);

            answers = Run(
                "click button1",
                "click btn_continue_as_guest",
                "screen",
                "click button1",
                "screen");

            Assert.Contains("activity LandingActivity", answers[3]);
            Assert.Contains("dialog AlertDialog \"App terms of use\"", answers[3]);
            Assert.Contains("activity GuestMainMenuActivity", answers[5]);
        }

        /// <summary>
        /// Runs the device program on this test's device folder with the commands, then quit. The
        /// first answer is the start's; answer i is that of command i (from 1).
        /// </summary>
        private string[] Run(params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.ArgumentList.Add(DeviceProgram());
            start.ArgumentList.Add("--device-dir");
            start.ArgumentList.Add(deviceDirectory);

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

        /// <summary>stubs/Device's program, built in the same configuration as these tests.</summary>
        private static string DeviceProgram()
        {
            var binDirectory = new DirectoryInfo(AppContext.BaseDirectory);
            var framework = binDirectory.Name;
            var configuration = binDirectory.Parent.Name;

            var root = binDirectory;
            while (root != null && !File.Exists(Path.Combine(root.FullName, "SelveTor.sln")))
            {
                root = root.Parent;
            }
            Assert.NotNull(root);

            var program = Path.Combine(root.FullName, "stubs", "Device", "bin", configuration, framework, "SelveTor.Device.dll");
            Assert.True(File.Exists(program), program + " is missing: build stubs/Device");
            return program;
        }

        public void Dispose()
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
