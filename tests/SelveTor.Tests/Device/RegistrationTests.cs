using SelveTor.Server;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Registration on the stand-in device against a server the test holds, so that it can read the activation
    /// e-mail's link that the server writes.
    /// </summary>
    public class RegistrationTests : DeviceTest
    {
        [Fact]
        public void NewUserConfirmsTheLinkChoosesAPasswordAndLogsInWhileTheSameAddressIsRefusedAgain()
        {
            using var server = StandInServer.Start(DeviceProgram.Seed);

            // answers[0] is the launch; answers[n] is the answer to the nth command. The final
            // "screen" is the 16th command, so its answer is answers[16].
            var answers = DeviceProgram.Run(deviceDirectory, server.Url,
                "click btnClose",
                "click consent_manager_accpet_alll_bt",
                "click btn_register",
                "click button1",
                "type et_email dana@example.com",
                "click btn_next",
                "type et_first_name Dana",
                "type et_last_name Reyes",
                "click btn_next",
                "click btn_next",
                "type et_address_search Cathedral",
                "row list_address_lookup 0",
                "row list_address_lookup 1",
                "click btn_next",
                "click btn_create_account",
                "screen");

            Assert.Contains("activity RegistrationEmailConfirmationActivity", answers[16]);
            Assert.Contains("dana@example.com", answers[16]);
            // The server starts fresh, so this registration is its only one. Its link is what the
            // activation e-mail would carry.
            var link = Assert.Single(server.State.Registrations.Values).Link;

            // The e-mail is opened later: the app starts again and takes the link.
            answers = DeviceProgram.Run(deviceDirectory, server.Url,
                "link " + link,
                "screen",
                "click btn_continue",
                "type et_password Dana#2026",
                "click btn_create_account",
                "click btn_not_now",
                "click buttonMaybeLater",
                "screen",
                "click footer_more",
                "click LinearLayoutLogout",
                "click button1",
                "click btn_register",
                "type et_email dana@example.com",
                "click btn_next",
                "type et_first_name Dana",
                "type et_last_name Reyes",
                "click btn_next",
                "click btn_next",
                "type et_property_number 4",
                "type et_street Quay Street",
                "type et_city Bristol",
                "type et_postcode BS1 4DJ",
                "click btn_next",
                "click btn_create_account",
                "screen",
                "back",
                "back",
                "back",
                "back",
                "back",
                "back",
                "click btn_log_in",
                "type et_email dana@example.com",
                "type et_password Dana#2026",
                "click btn_log_in",
                "screen");

            // This run reuses the same device folder and server. answers[2] is the screen after
            // the link, answers[8] the screen after both prompts are dismissed, answers[25] the
            // screen after the second registration, and answers[36] the screen after the log-in.
            Assert.Contains("activity RegistrationGreetingActivity", answers[2]);
            Assert.Contains("activity HomeMainMenuActivity", answers[8]);
            Assert.Contains("Dana", answers[8]);
            var user = Assert.Single(server.State.Users, x => x.Email == "dana@example.com");
            Assert.Equal("Reyes", user.LastName);
            // The address found keeps its delivery point and position.
            var address = Assert.Single(user.Addresses);
            // Single also shows that the refused second registration added no address.
            Assert.Equal(("6", "EX1 1EZ", "1B", true, "50.7227"), (address.PropertyNumber, address.PostCode, address.Dps, address.DpsFlag, address.Latitude));
            // A second registration of the address gets the server's refusal, which the screen shows.
            Assert.Contains("activity RegistrationPreferencesActivity", answers[25]);
            Assert.Contains("dialog AlertDialog \"Oops!\"", answers[25]);
            // Six "back"s lead from the refused form to the page with btn_log_in. The password
            // chosen through the link then logs in.
            Assert.Contains("activity HomeMainMenuActivity", answers[36]);
            Assert.Contains("Dana", answers[36]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
