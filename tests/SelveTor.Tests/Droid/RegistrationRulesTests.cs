using System.Text.RegularExpressions;
using Library.SelveTor.Shared.MyAccount;
using Library.SelveTor.Shared.Registration;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Tests.Library;
using Xunit;
using Uri = Android.Net.Uri;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// The rules that registration and the account rest on: the password rules, the phone number pattern and the
    /// activation e-mail's link.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class RegistrationRulesTests : IDisposable
    {
        /// <summary>
        /// Each failing case below clears exactly one of these flags.
        /// </summary>
        private const PasswordCriteria AllRules = PasswordCriteria.MinChars | PasswordCriteria.MinOneLetter | PasswordCriteria.MinOneNumber | PasswordCriteria.MinOneSpecialChar | PasswordCriteria.NoSpaces;

        public void Dispose()
        {
            // The activation-link test writes the process-wide link slot, so it is cleared after
            // each test.
            AppLinkManager.ClearData();
        }

        [Theory]
        [InlineData("Dana#2026", AllRules)]
        [InlineData("Da#2026", AllRules & ~PasswordCriteria.MinChars)]
        [InlineData("#20262026", AllRules & ~PasswordCriteria.MinOneLetter)]
        [InlineData("Dana#Reyes", AllRules & ~PasswordCriteria.MinOneNumber)]
        [InlineData("Dana2026x", AllRules & ~PasswordCriteria.MinOneSpecialChar)]
        [InlineData("Dana £2026", AllRules & ~PasswordCriteria.NoSpaces)]
        [InlineData("", PasswordCriteria.None)]
        public void PasswordMeetsEachRuleOnItsOwnAndAllOfThemToBeTaken(string password, PasswordCriteria met)
        {
            var helper = new PasswordHelper();

            var result = helper.ValidatePassword(password);

            Assert.Equal(met, result);
            // HasMetAllRules is true only when all five flags are set.
            Assert.Equal(met == AllRules, helper.HasMetAllRules(result));
        }

        [Theory]
        [InlineData("07700 900123", true)]
        [InlineData("+44 7700 900123", true)]
        [InlineData("0161", false)]
        [InlineData("7700 900123", false)]
        [InlineData("07700-900123", false)]
        [InlineData("0770090012345678901234", false)]
        public void PhoneNumberStartsWithPlusOrZeroAndHoldsDigitsAndSpaces(string number, bool valid)
        {
            Assert.Equal(valid, Regex.IsMatch(number, PersonalDetailsHelper.PhoneNumberPattern));
        }

        [Theory]
        [InlineData("https://www.postal-service.example/registerverify/7f3a/RMAPP%2F2b6e1c4d", "RMAPP%2F2b6e1c4d")]
        [InlineData("https://www.postal-service.example/registerverify/7f3a", null)]
        public void ActivationLinkCarriesItsTokenToTheEmailConfirmation(string link, string token)
        {
            AppLinkManager.CreateUriReferenceData(Uri.Parse(link));

            // A link with no token segment stores nothing at all.
            Assert.Equal(token != null, AppLinkManager.HasData());
            if (token != null)
            {
                Assert.Equal(ActivityType.SignUpEmailConfirmation, AppLinkManager.ReferenceData.ActivityType);
                Assert.Equal(token, AppLinkManager.ReferenceData.TrackingId);
            }
        }
    }
}
