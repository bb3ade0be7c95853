using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// AR parcel measuring, typed on the device against the app's servers with README's seed: the camera aimed with
    /// ar aim, the parcel sizer's box placed on the floor, turned to a size and anchored, and the size handed on.
    /// </summary>
    public class ArMeasureTests : DeviceTest
    {
        /// <summary>
        /// After the instructions: aimed past the floor, then at it; the size's page turned to (turns taps on the next
        /// page's tab), anchored and confirmed.
        /// </summary>
        private static string[] Measure(int turns) =>
            new[] { "click ar_measure_instruction_ok", "ar aim 2.5 0 -2.5", "screen", "ar aim 0.2 0 -0.9", "screen" }
                .Concat(Enumerable.Repeat("row pager_title_strip 2", turns))
                .Concat(new[] { "click anchor_button", "screen", "click done_button", "screen" })
                .ToArray();

        [Fact]
        public void TheSendJourneysSizeStepTakesTheSizeMeasuredOnTheFloor()
        {
            // answers[k] holds what command k printed, counting from 1. So the last index is
            // commands.Length, and each check counts back from it.
            var commands = AliceHome
                .Concat(new[] { "click footer_send_an_item", "row ll_weights 2", "click button_continue", "click button_ar_measure", "screen" })
                .Concat(Measure(1))
                .ToArray();
            var answers = Run(commands);
            var last = commands.Length;

            // Measure(1) is ten commands, so last - 10 is the screen typed just before it, on the
            // instructions.
            Assert.Contains("activity SendAnItemArMeasureActivity", answers[last - 10]);
            Assert.Contains("#ar_measure_instruction_text \"Simply measure the size and weight\"", answers[last - 10]);
            // The first aim is past the floor: planes are still being looked for, and nothing can
            // be anchored yet.
            Assert.Contains("#tv_control_button_text \"Finding planes\"", answers[last - 7]);
            Assert.DoesNotContain("#anchor_button", answers[last - 7]);
            Assert.Contains("#tv_control_button_text \"Select box size\"", answers[last - 5]);
            // The row tap's own answer shows the page turned to.
            Assert.Contains("TextView \"Small Parcel\"", answers[last - 4]);
            Assert.Contains("#tv_control_button_text \"Check box size and confirm\"", answers[last - 2]);
            Assert.Contains("#anchor_button @drawable/lock_closed", answers[last - 2]);
            Assert.Contains("activity SendAnItemStep2Activity", answers[last]);
            Assert.Contains("#tv_max_dimensions \"Max dimensions: 45cm x 35cm x 16cm\"", answers[last]);
            // Once the measured size comes back, the size step's Continue is no longer disabled.
            Assert.DoesNotContain("ButtonPrimary #button_continue \"Continue\" (disabled)", answers[last]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void TheParcelSizerAdvertMeasuresAndOpensTheWebSendJourney()
        {
            // Row 15 of the guest's carousel opens the parcel sizer. Measure(2) is eleven
            // commands, so the sizer's screen is at last - 11.
            var commands = GuestHome.Concat(new[] { "row recycler_view_carousel 15", "screen" }).Concat(Measure(2)).ToArray();
            var answers = Run(commands);
            var last = commands.Length;

            Assert.Contains("activity ArMeasureActivity", answers[last - 11]);
            Assert.Contains("#tv_control_button_text \"Check box size and confirm\"", answers[last - 2]);
            Assert.Contains("activity SendItemHybridActivity", answers[last]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }

        [Fact]
        public void APhoneWithoutArHasNoParcelSizerAndItsSizeStepSaysSo()
        {
            var commands = AliceHome.Concat(new[] { "screen", "click footer_send_an_item", "row ll_weights 2", "click button_continue", "click button_ar_measure", "screen" }).ToArray();
            // The same way to the size step as the first test, on a device started with --no-ar.
            var answers = DeviceProgram.RunWithOptions(deviceDirectory, null, new[] { "--no-ar" }, commands);
            var last = commands.Length;

            // last - 5 is the home's screen, typed first: it has no sizer advert.
            Assert.Contains("Buy postage and send an item from your phone", answers[last - 5]);
            Assert.DoesNotContain("Measure your parcel with your phone's camera", answers[last - 5]);
            Assert.Contains("activity SendAnItemStep2Activity", answers[last]);
            Assert.Contains("last toast \"Sorry! Parcel sizer is not supported on this device\"", answers[last]);
        }
    }
}
