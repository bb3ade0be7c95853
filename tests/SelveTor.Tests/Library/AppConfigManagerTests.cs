using System.Net;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.GreenCredentials;
using Library.SelveTor.Shared.RmAppGateway;
using Xunit;

namespace SelveTor.Tests.Library
{
    public class AppConfigManagerTests
    {
        /// <summary>
        /// Every request gets 503 with an empty body, so the service sees a failed fetch without
        /// touching the network.
        /// </summary>
        private sealed class FailingHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
                => Task.FromResult(new HttpResponseMessage(HttpStatusCode.ServiceUnavailable) { Content = new StringContent("") });
        }

        [Fact]
        public void GeneralSettingsTellListenersOnlyOnAnUpdate()
        {
            var manager = new RmAppGatewayGeneralSettingsManager();
            var updates = 0;
            manager.ConfigSettingsUpdated += (sender, args) => updates++;

            manager.Init(new RmAppGatewayGeneralSettings { ShowDeliveryPreferencesMenuOption = true, EnableCancelCollectionCharge = true }, false);
            Assert.True(manager.ShowDeliveryPreferencesMenuOption);
            Assert.True(manager.EnableCancelCollectionCharge);
            Assert.Equal(0, updates);

            // Init replaces every switch with the new settings, so a switch left out now reads
            // false. Passing true raises ConfigSettingsUpdated exactly once.
            manager.Init(new RmAppGatewayGeneralSettings { ShowDeliveryPreferencesAccessibility = true }, true);
            Assert.False(manager.ShowDeliveryPreferencesMenuOption);
            Assert.True(manager.ShowDeliveryPreferencesAccessibility);
            Assert.Equal(1, updates);
        }

        [Fact]
        public void MissingSettingsKeepTheSwitchesLastReceived()
        {
            var general = new RmAppGatewayGeneralSettingsManager();
            var updates = 0;
            general.ConfigSettingsUpdated += (sender, args) => updates++;
            general.Init(new RmAppGatewayGeneralSettings { ShowDeliveryPreferencesMenuOption = true }, false);
            var green = new GreenCredentialsManager();
            green.Init(new GreenCredentialsSettings { ShowTrackAnItemBanner = true, TrackAnItemBannerMessages = new List<string> { "Lower emissions" } });

            // A null settings object keeps the last values and raises no update, even when the
            // caller asks to notify.
            general.Init(null, true);
            green.Init(null);

            Assert.True(general.ShowDeliveryPreferencesMenuOption);
            Assert.Equal(0, updates);
            Assert.True(green.ShowTrackAnItemBanner);
            Assert.Equal(new[] { "Lower emissions" }, green.TrackAnItemBannerMessages);
        }

        [Fact]
        public async Task HostedConfigIsNotFetchedAgainRightAfterARequestEvenAFailedOne()
        {
            var service = new RmHostedAppConfigService(new HttpClient(new FailingHandler()),
                new HttpHelperModel(null, null, null, default, null, null, null, false, false, default));

            // The request fails with 503.
            var response = await service.GetConfigSettings();

            Assert.False(response.IsSuccess);
            // CanRefreshConfigSettings is static, so this wait is shared across service instances.
            // A failed request starts it just as a successful one does.
            Assert.False(RmHostedAppConfigService.CanRefreshConfigSettings());
        }
    }
}
