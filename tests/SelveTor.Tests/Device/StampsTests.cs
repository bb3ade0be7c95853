using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// The counterfeit stamp checker, the barcoded stamps' videos and the AR special stamps, typed on the device with
    /// README's seed, as a guest: the home's carousel opens the checker and the stamps page.
    /// </summary>
    public class StampsTests : DeviceTest
    {
        /// <summary>
        /// The three barcodes differ only in a few middle digits. Genuine has a video linked, while
        /// Unlinked starts with none.
        /// </summary>
        private const string Genuine = "JGB S110000000017170570100001202614BD000000000000000000";
        private const string Unlinked = "JGB S110000000017170570200002202614BD000000000000000000";
        private const string NotIssued = "JGB S110000000017170579900099202614BD000000000000000000";
        /// <summary>The carousel's adverts of the stamps page and of the counterfeit stamp checker.</summary>
        private const string StampsPage = "row recycler_view_carousel 13";
        private const string StampChecker = "row recycler_view_carousel 14";

        /// <summary>
        /// This printed postage barcode must be told apart from a stamp, yet still named by its
        /// product.
        /// </summary>
        private const string PrintedPostage = "JGB 621510ABCDEFGHIJK0000250G  25005032400601AB123456789GB12  SW1A1AA1AGBREC1A1BBN";

        [Fact]
        public void EachScanShowsWhatTheStampWasFoundToBe()
        {
            // Each scan adds four commands, and results keeps the index of "click button1".
            // Because answers runs one ahead of commands, that entry is the answer to the "screen"
            // before it.
            var commands = new List<string>(GuestHome) { StampChecker };
            var results = new List<int>();
            foreach (var barcode in new[] { Genuine, NotIssued, "hello", PrintedPostage })
            {
                commands.AddRange(new[] { "click btn_scan", "scan " + barcode, "screen", "click button1" });
                results.Add(commands.Count - 1);
            }

            var answers = Run(commands.ToArray());

            Assert.Contains("dialog AlertDialog \"This stamp is genuine\"", answers[results[0]]);
            Assert.Contains("dialog AlertDialog \"This stamp may be counterfeit\"", answers[results[1]]);
            Assert.Contains("Sorry we don't recognise that barcode", answers[results[2]]);
            Assert.Contains("dialog AlertDialog \"This barcode is printed postage, not a stamp\"", answers[results[3]]);
            Assert.Contains("\"SelveTor 1st Class\"", answers[results[3]]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void AGuestPastTheirChecksIsAskedToLogIn()
        {
            var commands = new List<string>(GuestHome) { StampChecker };
            // Ten scans are expected to use up a guest's daily quota. No screen is taken between
            // them, so only the eleventh tap is checked.
            for (var i = 0; i < 10; i++)
            {
                commands.AddRange(new[] { "click btn_scan", "scan " + NotIssued, "click button1" });
            }
            commands.AddRange(new[] { "click btn_scan", "screen" });

            var answers = Run(commands.ToArray());

            // The scan button gives the quota's message rather than the camera.
            Assert.Contains("activity CounterfeitStampScannerActivity", answers[commands.Count]);
            Assert.Contains("dialog AlertDialog \"You reached your daily usage limit\"", answers[commands.Count]);
        }

        [Fact]
        public void AStampsVideosListWithItsOwnFirstAndTheOneChosenIsLinkedToIt()
        {
            // answers[GuestHome.Length + 4] is Genuine's video list, and + 6 the chosen video's
            // page. answers[commands.Count] is the list after Unlinked is scanned again.
            var commands = new List<string>(GuestHome)
            {
                StampsPage, "click btn_barcoded_stamps", "scan " + Genuine, "screen",
                "click fl_play_thumbnail_select[1]", "screen", "back", "back",
                "click btn_barcoded_stamps", "scan " + Unlinked, "click rb_add_a_video[2]", "click button_next",
                "click btn_barcoded_stamps", "scan " + Unlinked, "screen"
            };

            // rb_add_a_video[2] picks the third video, "Thank you". Button_next links it to the
            // Unlinked stamp.
            var answers = Run(commands.ToArray());

            var listed = answers[GuestHome.Length + 4];
            Assert.Contains("activity PB2AddVideoActivity", listed);
            // [x] marks the checked radio button. The stamp's own video is listed first and
            // already checked.
            Assert.Matches("RadioButton #rb_add_a_video \"\" \\[x\\]\\s+TextviewPrimary #tv_video_description \"Balloons and candles\"", listed);
            Assert.Contains("\"Happy birthday\"", listed);
            Assert.Contains("\"Thank you\"", listed);
            Assert.Matches("WebView #webview http://[^ ]+/content-metadata/v2/medias/bd-birthday/video \"Happy birthday\"", answers[GuestHome.Length + 6]);
            Assert.Matches("RadioButton #rb_add_a_video \"\" \\[x\\]\\s+TextviewPrimary #tv_video_description \"Thank you\"", answers[commands.Count]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void ASpecialStampSeenPlaysItsVideoUntilTheGuestsVideosAreUsed()
        {
            var commands = new List<string>(GuestHome)
            {
                StampsPage, "click btn_ar_special_stamps", "ar image castle", "screen",
                "ar image robin", "screen", "ar image lighthouse", "screen", "ar image robin", "ar image robin", "screen"
            };

            // Answers for castle, robin and lighthouse are at + 4, + 6 and + 8. Robin counts again
            // each time it is seen, so the second and third robin images make the third and fourth
            // videos.
            var answers = Run(commands.ToArray());

            // The database's image with no video linked does nothing.
            Assert.Contains("activity ArImageActivity", answers[GuestHome.Length + 4]);
            Assert.DoesNotContain("VideoView #video_view playing", answers[GuestHome.Length + 4]);
            Assert.Matches("VideoView #video_view playing http://[^ ]+/content-metadata/v2/media/ar-robin.mp4", answers[GuestHome.Length + 6]);
            Assert.Matches("VideoView #video_view playing http://[^ ]+/content-metadata/v2/media/ar-lighthouse.mp4", answers[GuestHome.Length + 8]);
            Assert.DoesNotContain("daily usage limit", answers[GuestHome.Length + 8]);
            // Three videos played; the fourth asks the guest to log in.
            Assert.Contains("dialog AlertDialog \"You reached your daily usage limit\"", answers[commands.Count]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
