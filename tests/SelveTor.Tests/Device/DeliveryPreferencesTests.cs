using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// The account's delivery preferences on the stand-in device, as README's start section runs it, with a seed user.
    /// </summary>
    public class DeliveryPreferencesTests : DeviceTest
    {
        [Fact]
        public void SafePlaceAndAccessibilityNeedAreKeptAndTheSafePlaceDeleted()
        {
            // The indices below are absolute and count on AliceHome being nine commands. So [19]
            // is the screen after the first save, [28] after the accessibility save, and [33] the
            // last.
            var answers = Run(AliceHome.Concat(new[]
            {
                "click tv_greeting",
                "row recycler_view 1",
                "row recycler_view_delivery_preferences 0",
                "click picker_safeplace",
                "row number_picker 1",
                "click button_ok",
                "type et_safeplace_instructions Behind the bins",
                "check cb_safeplace_terms",
                "click btn_save",
                "screen",
                "click button1",
                "type et_safeplace_instructions Behind the blue gate",
                "click btn_save",
                "click button1",
                "row recycler_view_delivery_preferences 2",
                "check my_account_accessibility_preference_switch[0]",
                "click btn_save",
                "click button1",
                "screen",
                "row recycler_view_delivery_preferences 0",
                "click btn_delete",
                "click button1",
                "click button1",
                "screen"
            }).ToArray());

            // The first instructions are refused, so they are retyped and saved again.
            Assert.Contains("A bin can't be a safeplace", answers[19]);
            // The safe place picked on row 1 is shown as Shed.
            Assert.Contains("#tv_delivery_preference_description \"Shed\"", answers[28]);
            Assert.Contains("#tv_delivery_preference_description \"Knock louder\"", answers[28]);
            // Deleting the safe place brings back its prompt and leaves the accessibility need as
            // it was.
            Assert.Contains("#tv_delivery_preference_description \"Set a safeplace for your items\"", answers[33]);
            Assert.Contains("#tv_delivery_preference_description \"Knock louder\"", answers[33]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
