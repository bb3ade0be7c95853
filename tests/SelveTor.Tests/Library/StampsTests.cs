using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.JourneyPennyBlack;
using Xunit;

namespace SelveTor.Tests.Library
{
    /// <summary>
    /// A guest's stamp checks and barcoded stamp scans, each counted down from ten, and the order of a stamp's videos.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class StampsTests : DeviceScope
    {
        [Theory]
        [InlineData(typeof(SqlAnonStampValidateCounter), AnonTokenType.AnonStampValidate)]
        [InlineData(typeof(SqlAnonDigitalMediaCounter), AnonTokenType.AnonDigitalMedia)]
        public void AGuestsUsesStopAtZeroUntilTheirTokenExpires(Type counter, AnonTokenType tokenType)
        {
            // Created as dynamic so one test body can drive both counter types through the same
            // method names.
            dynamic table = Activator.CreateInstance(counter);
            var keyChain = new KeyChainHelper();

            Assert.Equal(10, table.GetRemainingUsages());
            // Eleven decrements against a start of ten: the count stops at zero rather than going
            // below it.
            for (var i = 0; i < 11; i++)
            {
                table.DecreaseUsageCounter();
            }
            Assert.Equal(0, table.GetRemainingUsages());

            // A token that is still valid keeps the used-up count at zero.
            LoginTokenHelper.AddAnonToken(keyChain, tokenType, "sso", DateTime.UtcNow.AddDays(1).ToString());
            Assert.Equal(0, table.GetRemainingUsages());

            // Once the token has expired, the count is back at the full ten.
            LoginTokenHelper.AddAnonToken(keyChain, tokenType, "sso", DateTime.UtcNow.AddDays(-1).ToString());
            Assert.Equal(10, table.GetRemainingUsages());
        }

        /// <summary>
        /// The linked video goes first. A null or unknown link puts the default first instead. The
        /// other videos keep their order.
        /// </summary>
        [Theory]
        [InlineData("b", new[] { "b", "a", "c" })]
        [InlineData(null, new[] { "c", "a", "b" })]
        [InlineData("gone", new[] { "c", "a", "b" })]
        public void TheVideoLinkedToTheStampComesFirstElseTheDefault(string linked, string[] expected)
        {
            var model = new PennyBlackMediasModel
            {
                Medias = new List<Media> { new Media { Id = "a" }, new Media { Id = "b" }, new Media { Id = "c", IsDefault = true } }
            };

            PennyBlackManager.Instance.MoveDefaultMediaToTopOfTheList(model, linked);

            Assert.Equal(expected, model.Medias.Select(x => x.Id));
        }
    }
}
