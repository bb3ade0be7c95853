using System.Net.Http;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Reads the signed-in user's sending history, a page of transactions at a time.
    /// </summary>
    public class MyHistoryService : HttpClientWrapper
    {
        private const int NetworkTimeoutInSecs = 30;

        public MyHistoryService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public Task<ApiResponse<List<Transaction>>> GetHistoryAsync(int page)
        {
            // Each page gets its own token, cancelled 30 seconds after the request is made.
            return UpdateWhenCompleted(
                GetAsync<List<Transaction>>(SendAnItemUrl.GetMyHistory(page), new CancellationTokenSource(TimeSpan.FromSeconds(NetworkTimeoutInSecs)).Token));
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new MyAccountApiErrorMapper();
        }
    }
}
