using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Server;
using SelveTor.Tests.Device;
using SelveTor.Tests.Library;
using Xunit;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// SELVETOR_SERVER_URL, read in BaseUrl, sends the app's HTTP clients to the server it names, and the wrapped
    /// calls check that its host resolves before sending. The setting is process-wide, so these tests run with the
    /// device collection, one at a time.
    /// </summary>
    [Collection(DeviceCollection.Name)]
    public sealed class ServerSettingTests : DeviceScope
    {
        [Fact]
        public async Task WrappedCallReachesTheServerOfTheSettingAndIsOfflineWhenItsHostDoesNotResolve()
        {
            var previousServerUrl = Environment.GetEnvironmentVariable(BaseUrl.ServerUrlVariable);
            using var server = StandInServer.Start(DeviceProgram.Seed);
            var service = new ConsentManagerService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel());
            try
            {
                Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, server.Url);
                var answer = await service.GetConsentManager();

                Assert.True(answer.IsSuccess, answer.ErrorMessage);
                Assert.Equal("We value your privacy", answer.ResponseBody.FirstPage.Title);

                Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, "http://no-such-host.invalid:5080");
                answer = await service.GetConsentManager();

                Assert.False(answer.IsSuccess);
                Assert.Equal(StringResource.something_went_wrong_please_check_, answer.ErrorMessage);
            }
            finally
            {
                Environment.SetEnvironmentVariable(BaseUrl.ServerUrlVariable, previousServerUrl);
            }
        }
    }
}
