using Xunit;

namespace SelveTor.Tests.Device
{
    /// <summary>
    /// The account screens on the stand-in device, as README's start section runs it, with a seed user.
    /// </summary>
    public class MyAccountTests : DeviceTest
    {
        [Fact]
        public void ChangedNameIsShownAgainAndAWrongCurrentPasswordIsRefused()
        {
            // AliceHome is nine commands. So [12] is the first account screen, [18] after the
            // password change, [22] back on the home and [25] the account reopened.
            var answers = Run(AliceHome.Concat(new[]
            {
                "click tv_greeting",
                "row recycler_view 0",
                "screen",
                "type et_first_name Alicia",
                "click btn_save_name",
                "type et_current_password Parcel2025!",
                "type et_new_password Harbour#2027",
                "click btn_change_password",
                "screen",
                "click button1",
                "back",
                "back",
                "screen",
                "click tv_greeting",
                "row recycler_view 0",
                "screen"
            }).ToArray());

            Assert.Contains("activity ManageAccountActivity", answers[12]);
            Assert.Contains("#et_first_name \"Alice\"", answers[12]);
            Assert.Contains("#et_mobile_number \"07700 900123\"", answers[12]);
            // The password change is refused, while the name saved before it stands.
            Assert.Contains("Your current password does not match our records", answers[18]);
            Assert.Contains("activity HomeMainMenuActivity", answers[22]);
            Assert.Contains("Alicia", answers[22]);
            Assert.Contains("#et_first_name \"Alicia\"", answers[25]);
            Assert.DoesNotContain("the app threw", string.Join("\n", answers));
        }
    }
}
