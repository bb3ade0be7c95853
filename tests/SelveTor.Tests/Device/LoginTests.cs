using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Log in, the fingerprint log in, the kept sign-in and log out on the stand-in device, as README's start section
    /// runs it, with the seed's users.
    /// </summary>
    public class LoginTests : DeviceTest
    {
        [Fact]
        public void WrongPasswordIsRefusedAndTheRightOneReachesTheHomeThroughTheFingerprintOffer()
        {
            var answers = Run(
                "click btnClose",
                "click consent_manager_accpet_alll_bt",
                "click btn_log_in",
                "click button1",
                "click btn_log_in",
                "screen",
                "click button1",
                "type et_email alice@example.com",
                "type et_password not-her-password",
                "click btn_log_in",
                "screen",
                "click button1",
                "type et_password Parcel2026!",
                "click btn_log_in",
                "screen",
                "click btn_use_biometrics",
                "screen",
                "finger ok",
                "click tv_greeting",
                "click buttonMaybeLater",
                "screen");

            // An empty field is the screen's own check; a wrong password counts as an attempt.
            Assert.Contains("Please enter an email address and password and then try again", answers[6]);
            Assert.Contains("activity LoginActivity", answers[11]);
            Assert.Contains("4 attempts remaining.", answers[11]);
            Assert.Contains("activity BiometricsActivity", answers[15]);
            Assert.Contains("dialog AlertDialog \"SelveTor\"", answers[17]);
            // The notifications prompt over the home takes every tap while it shows.
            Assert.Contains("no view with the id tv_greeting is showing: it is under the dialog", answers[19]);
            Assert.Contains("activity HomeMainMenuActivity", answers[21]);
            Assert.Contains("#tv_greeting", answers[21]);
            Assert.Contains("Alice", answers[21]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void KeptSignInStartsOnTheHomeAndAfterLoggingOutTheFingerprintLogsInAgain()
        {
            Run(
                "click btnClose",
                "click consent_manager_accpet_alll_bt",
                "click btn_log_in",
                "click button1",
                "type et_email ben@example.com",
                "type et_password Letters4You!",
                "click btn_log_in",
                "click btn_use_biometrics",
                "finger ok");

            var answers = Run(
                "screen",
                "click footer_more",
                "click LinearLayoutLogout",
                "click button1",
                "screen",
                "click btn_log_in",
                "screen",
                "finger fail",
                "screen",
                "finger ok",
                "screen");

            Assert.Contains("activity HomeMainMenuActivity", answers[1]);
            Assert.Contains("activity GuestMainMenuActivity", answers[5]);
            // The later log in offers the fingerprint prompt; another finger leaves it showing.
            Assert.Contains("activity LoginActivity", answers[7]);
            Assert.Contains("dialog AlertDialog \"SelveTor\"", answers[7]);
            Assert.Contains("dialog AlertDialog \"SelveTor\"", answers[9]);
            Assert.Contains("activity HomeMainMenuActivity", answers[11]);
            Assert.Contains("Ben", answers[11]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
