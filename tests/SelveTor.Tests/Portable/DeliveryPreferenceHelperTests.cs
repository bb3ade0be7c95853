using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// Safe-place status, bin wording, preference kinds, page mode and the default rows of delivery
    /// preferences.
    /// </summary>
    public class DeliveryPreferenceHelperTests
    {
        /// <summary>
        /// The result depends on both the letters, including their case, and the flag. With the
        /// flag off, "9Z" counts as not set while "9U" is refused. With it on, "1a" means multiple
        /// occupancy and "1B" allows a safe place.
        /// </summary>
        [Theory]
        [InlineData(null, false, SafePlaceStatus.DpsNotSet)]
        [InlineData("9Z", false, SafePlaceStatus.DpsNotSet)]
        [InlineData("9z", true, SafePlaceStatus.SafeplaceNotAvailableReasonOther)]
        [InlineData("9U", false, SafePlaceStatus.SafeplaceNotAvailableReasonOther)]
        [InlineData("1a", true, SafePlaceStatus.SafeplaceNotAvailableReasonMultiOccupancy)]
        [InlineData("1B", true, SafePlaceStatus.SafeplaceAvailable)]
        public void AnAddressDeliveryPointDecidesWhetherASafePlaceIsOffered(string dps, bool dpsFlag, SafePlaceStatus expected)
        {
            Assert.Equal(expected, DeliveryPreferenceHelper.GetSafeplaceStatus(dps, dpsFlag));
        }

        /// <summary>
        /// Only bin or bins as whole words count, in either field and in any case. "Cabinet" and
        /// "binary" do not, and blank text does not.
        /// </summary>
        [Theory]
        [InlineData("By the bin", null, true)]
        [InlineData(null, "Behind the Bins please", true)]
        [InlineData("Cabinet", "binary shed", false)]
        [InlineData(" ", null, false)]
        public void OnlyTheWordsBinOrBinsMakeASafePlaceABin(string description, string instructions, bool expected)
        {
            Assert.Equal(expected, DeliveryPreferenceHelper.SafePlaceDescriptionHasBins(description, instructions));
        }

        /// <summary>
        /// No preference is not a safe place. An opt-out value counts even without the subtype, and
        /// a neighbour preference does not.
        /// </summary>
        [Theory]
        [InlineData(null, null, false)]
        [InlineData("Safeplace", "Shed", true)]
        [InlineData(null, "I opt out of this", true)]
        [InlineData("Preferred neighbour", "Number 14", false)]
        public void ASafePlaceIsKnownByItsSubtypeOrAnOptOut(string subtype, string value, bool expected)
        {
            var preference = subtype == null && value == null ? null : new DeliveryPreferenceModel { Subtype = subtype, Value = value };

            Assert.Equal(expected, DeliveryPreferenceHelper.IsSafeplacePreference(preference));
        }

        /// <summary>
        /// No preference opens the page empty, an opt-out opens it as existing, and a named place
        /// opens it as suspended.
        /// </summary>
        [Theory]
        [InlineData(null, SafePlacePageEditMode.Empty)]
        [InlineData("Opt out", SafePlacePageEditMode.Existing)]
        [InlineData("Shed", SafePlacePageEditMode.Suspended)]
        public void TheSafePlacePageModeFollowsThePreferenceSet(string value, SafePlacePageEditMode expected)
        {
            var preference = value == null ? null : new DeliveryPreferenceModel { Subtype = StringResource.safeplace, Value = value };

            Assert.Equal(expected, DeliveryPreferenceHelper.GetSafePlacePageEditMode(preference));
        }

        /// <summary>
        /// There are three default rows and none of them is null. The toggle-off rows hold no
        /// accessibility preference. A consent date alone is enough to count a preference as set.
        /// </summary>
        [Fact]
        public void TheRowsToSetListEachPreferenceAndNoneIsSetUntilConsented()
        {
            Assert.DoesNotContain(null, DeliveryPreferenceHelper.PreferenceNotSet.DeliveryPreferenceModel);
            Assert.Equal(3, DeliveryPreferenceHelper.PreferenceNotSet.DeliveryPreferenceModel.Count);
            Assert.DoesNotContain(DeliveryPreferenceHelper.PreferenceNotSetToggleOff.DeliveryPreferenceModel, DeliveryPreferenceHelper.IsAccessibilityPreference);
            Assert.DoesNotContain(DeliveryPreferenceHelper.PreferenceNotSet.DeliveryPreferenceModel, DeliveryPreferenceHelper.IsPreferenceSet);
            Assert.True(DeliveryPreferenceHelper.IsPreferenceSet(new DeliveryPreferenceModel { ConsentDate = "2026-01-05T10:00:00Z" }));
        }
    }
}
