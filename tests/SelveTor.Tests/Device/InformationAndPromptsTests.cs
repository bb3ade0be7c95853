using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// The information pages, the consent and terms prompts, the store's update prompt, the review
    /// prompt, the adverts and the service messages, as a user reaches them on the device started as
    /// README's Start section says.
    /// </summary>
    public class InformationAndPromptsTests : DeviceTest
    {
        [Fact]
        public void TermsOfUseFromMoreShowTheHostedPage()
        {
            // GuestHome is four commands, so [7] is the screen typed last.
            var answers = Run(GuestHome.Concat(new[] { "click footer_more", "click LinearLayoutTermsOfUse", "screen" }).ToArray());

            var page = answers[7];
            Assert.Contains("activity TermsOfUseActivity", page);
            Assert.Contains("RmHostedTermsOfUse_426DD4AE-8F02-43D2-B126-2CB34ABA99FE.html \"App terms of use\"", page);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void HelpCentresRegularHoursKeepTheMinutesLeadingZero()
        {
            // The seed's hours with Sunday's from 11:05 to 14:25 and no holiday period.
            var seed = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(DeviceProgram.Seed));
            // 11:05 to 14:25 checks the minutes' leading zero and the turn to 12-hour time: 14:25
            // reads 2:25 pm.
            seed["openingHours"]["normalHours"]["sunday"] = System.Text.Json.Nodes.JsonNode.Parse("{ \"from\": \"11:05\", \"to\": \"14:25\" }");
            // Emptied so that no holiday period takes the place of the regular hours.
            seed["openingHours"]["holidayPeriods"] = new System.Text.Json.Nodes.JsonArray();
            // A file unique to this run, so tests running at once don't overwrite each other's
            // seed.
            var seedFile = Path.Combine(Path.GetTempPath(), "selvetor-tests", Guid.NewGuid().ToString("N") + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(seedFile));
            File.WriteAllText(seedFile, seed.ToJsonString());
            using var server = SelveTor.Server.StandInServer.Start(seedFile);
            // Deleted only after Start, which has read the seed by then.
            File.Delete(seedFile);

            var answers = DeviceProgram.Run(deviceDirectory, server.Url, GuestHome.Concat(new[] { "click footer_more", "click LinearLayoutHelp", "row recycler_view 1", "screen" }).ToArray());

            Assert.Contains("activity HelpOpeningHoursActivity", answers[8]);
            // Saturday's hours are the seed's, unchanged.
            Assert.Contains("\"Saturday: 9 am to 1:30 pm\"", answers[8]);
            Assert.Contains("\"Sunday: 11:05 am to 2:25 pm\"", answers[8]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void ConsentChoiceIsSavedAndNotAskedAgainOnTheNextStart()
        {
            // No home steps: the consent prompt comes first on a new device.
            var answers = Run(
                "click btnClose",
                "click consent_manager_child_one_let_me_choose_tv",
                "check rb_reject[0]",
                "click dialogConsentSelectButton",
                "screen");

            Assert.Contains("checked RadioButton #rb_reject \"Off\"", answers[3]);
            Assert.DoesNotContain("consent_manager", answers[5]);
            // Kept on the device by the analytics SDK: the mandatory category and the one left on.
            var consent = File.ReadAllText(Path.Combine(deviceDirectory, "files", "torvarel", "consent.json"));
            Assert.Contains("\"Categories\":[1,3]", consent);

            // A second start on the same device directory, so the saved consent is read back and
            // not asked for again.
            answers = Run("screen", "click btn_continue_as_guest", "click button1", "click footer_more", "click LinearLayoutChangeConsentPreferences", "screen");

            Assert.Contains("activity LandingActivity", answers[1]);
            Assert.DoesNotContain("We value your privacy", answers[1]);
            // More asks again on request.
            Assert.Contains("#consent_manager_child_one_title \"We value your privacy\"", answers[6]);
        }

        [Fact]
        public void NewerStoreVersionWithTheServersSettingsShowsTheUpdatePrompt()
        {
            // With the device's default store version there is no prompt.
            var answers = Run("screen");
            Assert.DoesNotContain("Update available", answers[1]);

            // A directory of its own gives a fresh start, apart from the one above. Dispose
            // removes it.
            answers = DeviceProgram.RunWithOptions(deviceDirectory + "-store", null, new[] { "--store-version-code", "5" }, "screen", "click button2", "screen");

            Assert.Contains("dialog AlertDialog \"Update available\"", answers[1]);
            Assert.Contains("(version code 5)", answers[1]);
            // button2 dismisses the prompt, and it doesn't come back on the next screen.
            Assert.DoesNotContain("Update available", answers[3]);
        }

        [Fact]
        public void ReviewPromptAfterTheHybridSendsThankYouPageOpensTheSurveyOnThumbsDown()
        {
            var answers = Run(AliceHome.Concat(new[]
            {
                "row recycler_view_carousel 5",
                "web web_view https://send.selvetor.com/payment/thankyou",
                "screen",
                "click image_thumbs_down",
                "screen"
            }).ToArray());

            Assert.Contains("activity SendItemHybridActivity", answers[AliceHome.Length + 3]);
            // Exactly one line names the dialog, so it is shown once and not stacked.
            Assert.Single(answers[AliceHome.Length + 3].Split('\n'), line => line == "dialog EnjoyingOurAppDialog");
            Assert.Contains("#dialog_title \"Enjoying our app\"", answers[AliceHome.Length + 3]);
            Assert.Contains("dialog BottomSheetDialog", answers[AliceHome.Length + 5]);
            Assert.Contains("WebView #webView https://www.postal-service.example/inmoment-feedback-survey", answers[AliceHome.Length + 5]);
        }

        [Fact]
        public void AdvertOfTheConfigShowsOnTheHomeAndOpensItsJourney()
        {
            // [5] is the home's screen and [7] the screen after row 2 of the carousel.
            var answers = Run(GuestHome.Concat(new[] { "screen", "row recycler_view_carousel 2", "screen" }).ToArray());

            var home = answers[5];
            Assert.Contains("RecyclerView #recycler_view_carousel", home);
            // Its image comes from the server.
            Assert.Contains("ImageView #iv_top bitmap 16x9", home);
            Assert.Contains("#title \"Enter our competition to win a year of stamps\"", home);
            // The competition's address is the hosted app config's.
            Assert.Contains("activity CompetitionActivity", answers[7]);
            Assert.Contains("WebView #web_view https://www.selvetor.com/app-page/competition", answers[7]);
        }

        [Fact]
        public void ServiceMessageOfTheHomeShowsOnce()
        {
            // [5] is the home's screen: only the current message shows, not the old one.
            var answers = Run(GuestHome.Concat(new[] { "screen" }).ToArray());
            Assert.Contains("#tv_service_message_title \"Snow in the north\"", answers[5]);
            Assert.DoesNotContain("Old notice", answers[5]);

            // A second start on the same device: the message seen before isn't shown again.
            answers = Run("click btn_continue_as_guest", "screen");
            Assert.Contains("activity GuestMainMenuActivity", answers[2]);
            Assert.DoesNotContain("ll_service_message", answers[2]);
        }

        public override void Dispose()
        {
            base.Dispose();
            // IOException also covers DirectoryNotFoundException, for a run in which the store
            // test never made its directory.
            try
            {
                Directory.Delete(deviceDirectory + "-store", true);
            }
            catch (IOException)
            {
            }
        }
    }
}
