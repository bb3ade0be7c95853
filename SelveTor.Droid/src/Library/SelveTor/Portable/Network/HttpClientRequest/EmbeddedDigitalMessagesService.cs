using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Fetches the video attached to an AR stamp, found by its reference id alone.
    /// </summary>
    public class EmbeddedDigitalMessagesService : HttpClientWrapper
    {
        public EmbeddedDigitalMessagesService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public Task<ApiResponse<EmbeddedDigitalMessagesResponse>> GetMediaAsync(int platformId, string referenceId)
        {
            // The request is cancelled after 25 seconds, whatever the caller's own timeout is.
            var cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            // Only the platform id and reference id identify the media, with no user or item
            // context passed.
            return UpdateWhenCompleted(GetAsync<EmbeddedDigitalMessagesResponse>(PennyBlackUrl.GetMedia(string.Empty, platformId, referenceId), cancellationToken.Token));
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            // A new mapper is created on every call, so it holds no state between requests.
            return new EmbeddedDigitalMessagesApiErrorMapper();
        }
    }
}
