using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Tests.Library;
using Xunit;
using Uri = Android.Net.Uri;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// The pending link target is one static slot for the process, so each test starts with it
    /// cleared.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public class AppLinkManagerTests : IDisposable
    {
        public AppLinkManagerTests()
        {
            AppLinkManager.ClearData();
        }

        public void Dispose()
        {
            AppLinkManager.ClearData();
        }

        private static void Open(string link)
        {
            AppLinkManager.CreateUriReferenceData(Uri.Parse(link));
        }

        [Fact]
        public void TrackingLinkKeepsTheFirstSegmentAfterTrackingResults()
        {
            Open("https://www.example.com/track-your-item#/tracking-results/AB123456789GB/details");

            Assert.True(AppLinkManager.HasData());
            Assert.Equal(ActivityType.TrackItemActivity, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal("AB123456789GB", AppLinkManager.ReferenceData.TrackingId);
        }

        [Theory]
        [InlineData("https://www.example.com/book-a-collection?id=42", "42")]
        [InlineData("https://www.example.com/book-a-collection?id=42&from=mail", "42")]
        [InlineData("https://www.example.com/collection", "")]
        public void CollectionLinkKeepsTheIdAfterTheFirstEquals(string link, string id)
        {
            Open(link);

            Assert.Equal(ActivityType.ConsumerCollection, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal(id, AppLinkManager.ReferenceData.TrackingId);
        }

        [Fact]
        public void TrackYourItemLinkWithoutAnItemOpensTrackingWithNoId()
        {
            Open("https://www.example.com/track-your-item");

            Assert.Equal(ActivityType.TrackItemActivity, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal(string.Empty, AppLinkManager.ReferenceData.TrackingId);
        }

        [Theory]
        [InlineData("https://www.example.com/downloadapp", ActivityType.DownloadApp)]
        [InlineData("https://www.example.com/receiving/change-your-delivery-options", ActivityType.DeliveryPreferences)]
        public void PageLinksCarryNoId(string link, ActivityType expected)
        {
            Open(link);

            Assert.Equal(expected, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal(string.Empty, AppLinkManager.ReferenceData.TrackingId);
        }

        [Fact]
        public void TrackingIsCheckedBeforeCollection()
        {
            Open("https://www.example.com/tracking-results/AB1/?from=collection");

            Assert.Equal(ActivityType.TrackItemActivity, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal("AB1", AppLinkManager.ReferenceData.TrackingId);
        }

        [Fact]
        public void UnrecognisedLinkKeepsTheEarlierTarget()
        {
            Open("https://www.example.com/downloadapp");

            Open("https://www.example.com/about-us");

            Assert.Equal(ActivityType.DownloadApp, AppLinkManager.ReferenceData.ActivityType);
        }

        [Fact]
        public void FirebasePayloadIsATrackingIdAndReplacesAnEarlierLink()
        {
            Open("https://www.example.com/book-a-collection?id=42");

            AppLinkManager.CreateFirebaseReferenceData("CD987654321GB");

            Assert.Equal(ActivityType.TrackItemActivity, AppLinkManager.ReferenceData.ActivityType);
            Assert.Equal("CD987654321GB", AppLinkManager.ReferenceData.TrackingId);
        }
    }
}
