using System.Xml.Linq;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Models.SqlLite;
using SQLite;
using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// Starts the app on the stand-in device as README's Start section does (the device program
    /// with a fresh device folder and the app's servers) and types commands to it.
    /// </summary>
    public class StartTests : DeviceTest
    {
        [Fact]
        public void GuestAcceptsTheConsentPagesAgreesToTheTermsAndReachesTheHomeCards()
        {
            // answers[0] is the launch line, and answers[n] is the answer to the nth command. The
            // screens checked therefore sit at odd indices.
            var answers = Run(
                "screen",
                "click btnClose",
                "screen",
                "click consent_manager_accpet_alll_bt",
                "screen",
                "click btn_continue_as_guest",
                "screen",
                "click button1",
                "screen",
                "click footer_more",
                "screen");

            Assert.Contains("launched SelveTor.Droid.Activities.LandingActivity", answers[0]);
            Assert.Contains("activity GuestModalActivity", answers[1]);

            // The consent pages come from the server, so the landing shows them and no "Oops".
            Assert.Contains("activity LandingActivity", answers[3]);
            Assert.Contains("#consent_manager_child_one_title \"We value your privacy\"", answers[3]);
            Assert.DoesNotContain("Oops", string.Join("\n", answers));
            Assert.Contains("#btn_log_in", answers[5]);
            Assert.Contains("#btn_register", answers[5]);
            Assert.Contains("#btn_continue_as_guest", answers[5]);
            // The landing has no dialog open yet. The terms dialog only follows continuing as a
            // guest.
            Assert.DoesNotContain("dialog", answers[5]);
            Assert.Contains("dialog AlertDialog \"App terms of use\"", answers[7]);

            Assert.Contains("activity GuestMainMenuActivity", answers[9]);
            foreach (var card in new[] { "Personalised tracking", "Send all your items", "Arrange a parcel collection", "Find local SelveTor", "Tell us your delivery preferences" })
            {
                Assert.Contains("#tv_title \"" + card + "\"", answers[9]);
            }

            Assert.Contains("activity MoreActivity", answers[11]);
            Assert.Contains("#textViewHome \"Home\"", answers[11]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));

            // The app config's adverts are cached as the home reads them.
            using var database = new SQLiteConnection(Path.Combine(deviceDirectory, "SelveTorDatabase.db3"));
            // Only the lowest-positioned advert is checked.
            var advert = database.Table<AdvertContentModel>().OrderBy(x => x.Position).First();
            Assert.Equal("Track your parcels", advert.Name);
            Assert.Equal(JourneyType.TrackAnItem, advert.JourneyType);
        }

        [Fact]
        public void GuestJourneyStaysClosedUntilTermsAndPrivacyAreBothAgreed()
        {
            var answers = Run(
                "click btnClose",
                "click consent_manager_accpet_alll_bt",
                "click btn_continue_as_guest",
                // Cancel
                "click button2",
                "screen");

            // answers[5] is the answer to the "screen" after the cancel.
            Assert.Contains("activity LandingActivity", answers[5]);
            Assert.DoesNotContain("GuestMainMenuActivity", answers[5]);

            // The terms stand agreed but the privacy policy does not.
            var preferences = Directory.GetFiles(Path.Combine(deviceDirectory, "shared_prefs"), "*.xml").Single();
            var map = XDocument.Load(preferences);
            map.Root.Add(new XElement("boolean", new XAttribute("name", "AgreedTnC"), new XAttribute("value", "true")));
            map.Save(preferences);

            // The second run reuses the same device folder and so reads the edited preferences.
            answers = Run(
                "click button1",
                "click btn_continue_as_guest",
                "screen",
                "click button1",
                "screen");

            Assert.Contains("activity LandingActivity", answers[3]);
            // With only the terms agreed, the guest still meets a dialog titled "App terms of
            // use". Agreeing there opens the guest home at answers[5].
            Assert.Contains("dialog AlertDialog \"App terms of use\"", answers[3]);
            Assert.Contains("activity GuestMainMenuActivity", answers[5]);
        }
    }
}
