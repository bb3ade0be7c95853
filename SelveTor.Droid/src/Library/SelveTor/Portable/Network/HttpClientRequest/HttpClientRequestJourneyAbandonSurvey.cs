using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Survey;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Sends the answer to the survey shown when a journey is abandoned. Nothing is read back.
    /// </summary>
    public class HttpClientRequestJourneyAbandonSurvey : HttpClientWrapper
    {
        public HttpClientRequestJourneyAbandonSurvey(HttpHelperModel helperModel, HttpClient httpClient) : base(httpClient, helperModel)
        {
        }

        public Task SubmitSurveyResponseAsync(SurveyRequestModel surveyRequest)
        {
            var cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(25));

            return UpdateWhenCompleted(PostAsync<SurveyRequestModel, object>(AbandonSurveyUrl.GetSurveyUrl(), cancellationToken.Token, surveyRequest));
        }

        public override bool RequiresAuthToken() => false;

        public override bool SetSuccessResultForEmptyResponseContent => true;

        /// <summary>
        /// Failures are not shown, so they keep the generic message.
        /// </summary>
        public override IApiErrorMapper GetApiErrorMapper() => null;
    }
}
