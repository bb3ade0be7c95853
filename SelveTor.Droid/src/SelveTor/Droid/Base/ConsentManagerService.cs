using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Fetches the pages of the consent manager from the app gateway; no sign-in needed.
    /// </summary>
    public class ConsentManagerService : HttpClientWrapper
    {
        /// <summary>
        /// Receives the shared client and helper model from the caller; no sign-in token is added
        /// to these requests.
        /// </summary>
        public ConsentManagerService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public Task<ApiResponse<ConsentManagerModel>> GetConsentManager()
        {
            // The token source is not kept anywhere, so no caller can cancel this request.
            return GetAsync<ConsentManagerModel>(ConsentManagerUrl.GetConsentManagerUrl(), new CancellationTokenSource().Token);
        }

        public override bool RequiresAuthToken() => false;

        public override IApiErrorMapper GetApiErrorMapper() => null;
    }
}
