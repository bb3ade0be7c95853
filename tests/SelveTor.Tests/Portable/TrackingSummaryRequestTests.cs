using System.Net;
using System.Text;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// Drives HttpClientRequestTrackingSummary through the HttpClient its listener hands out, backed
    /// by a local handler, so no request leaves the process.
    /// </summary>
    public class TrackingSummaryRequestTests
    {
        /// <summary>
        /// Records the last request it sees and answers every call with the fixed status and JSON
        /// body.
        /// </summary>
        private sealed class LocalHandler : HttpMessageHandler
        {
            private readonly HttpStatusCode status;
            private readonly string body;
            public HttpRequestMessage Request { get; private set; }

            public LocalHandler(HttpStatusCode status, string body)
            {
                this.status = status;
                this.body = body;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Request = request;
                return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body, Encoding.UTF8, "application/json"), RequestMessage = request });
            }
        }

        /// <summary>
        /// Stores whichever callback fires, so each test can check that the opposite outcome stayed
        /// null.
        /// </summary>
        private sealed class Listener : INetworkAndHttpClient<TrackingSummaryApiModel>
        {
            private readonly HttpMessageHandler handler;
            private readonly bool online;
            /// <summary>
            /// Continuations run asynchronously, so the awaiting test does not resume inline inside
            /// FinishedNetwork.
            /// </summary>
            public TaskCompletionSource<bool> Finished { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            public TrackingSummaryApiModel Result { get; private set; }
            public NetworkError Error { get; private set; }
            public string Unauthorised { get; private set; }

            public Listener(HttpMessageHandler handler, bool online = true)
            {
                this.handler = handler;
                this.online = online;
            }

            public HttpClient GetHttpClient() => new HttpClient(handler);
            public Task<bool> DoesDeviceHaveActiveNetwork() => Task.FromResult(online);
            public void StartedNetwork() { }
            /// <summary>
            /// TrySetResult tolerates FinishedNetwork being raised more than once.
            /// </summary>
            public void FinishedNetwork() => Finished.TrySetResult(true);
            public void Success(TrackingSummaryApiModel model) => Result = model;
            public void FailedNetwork(NetworkError model) => Error = model;
            public void LoggedIn(LoginResultModel model) { }
            public void TokenRefreshed(RefreshTokenResultModel model) { }
            public void UnauthorisedRequest(string responseString = null) => Unauthorised = responseString;
            public void TokenExpired() { }
        }

        private static async Task<Listener> Run(HttpStatusCode status, string body, bool online = true)
        {
            var handler = new LocalHandler(status, body);
            var listener = new Listener(handler, online);
            var helper = new HttpHelperModel("client-id", "origin", "token", DateTime.UtcNow, "refresh", "Bearer", "guid", false, false, DateTime.UtcNow);

            // Completion is observed only through FinishedNetwork, so the test waits on Finished.
            new HttpClientRequestTrackingSummary(listener, helper).StartRequestSummary("jwt");

            // The ten-second delay turns a missing FinishedNetwork into a failed assertion rather
            // than a hung test.
            Assert.Same(listener.Finished.Task, await Task.WhenAny(listener.Finished.Task, Task.Delay(10000)));
            // Offline, nothing reaches the handler, so Request stays null.
            if (online)
            {
                Assert.EndsWith("summary?mailPieceId=jwt", handler.Request.RequestUri.ToString());
                // The header combines the helper's token type "Bearer" with its token "token".
                Assert.Equal("Bearer token", handler.Request.Headers.Authorization.ToString());
            }
            return listener;
        }

        [Fact]
        public async Task SuccessBodyIsParsedIntoTheModel()
        {
            var listener = await Run(HttpStatusCode.OK, "{\"mailPieces\":[{\"mailPieceId\":\"AB123456789GB\",\"summary\":{\"lastEventName\":\"Delivered\"}}]}");

            Assert.Null(listener.Error);
            Assert.Equal("AB123456789GB", listener.Result.MailPieces.Single().MailPieceId);
            Assert.Equal("Delivered", listener.Result.MailPieces.Single().Summary.LastEventName);
        }

        [Fact]
        public async Task EmptySuccessBodyIsAFailure()
        {
            var listener = await Run(HttpStatusCode.OK, "");

            Assert.Null(listener.Result);
            // A 200 with an empty body goes to FailedNetwork, not Success.
            Assert.Equal("TrackAnItem010", listener.Error.TorvarelErrorCode);
        }

        [Fact]
        public async Task ErrorBodyCodeSelectsTheMessage()
        {
            // With two errors in the body, the first code, E1142, decides the message.
            var listener = await Run(HttpStatusCode.BadRequest, "{\"httpCode\":\"400\",\"errors\":[{\"errorCode\":\"E1142\"},{\"errorCode\":\"E13\"}]}");

            Assert.Null(listener.Result);
            Assert.Equal(StringResource.error_invalid_barcode, listener.Error.Message);
            Assert.Equal("E1142", listener.Error.ErrorCode);
            Assert.Equal("TrackAnItem001", listener.Error.TorvarelErrorCode);
        }

        [Fact]
        public async Task NoNetworkFailsWithoutSending()
        {
            // Even without a network, FinishedNetwork must still be raised, or Run times out.
            var listener = await Run(HttpStatusCode.OK, "{}", online: false);

            Assert.Null(listener.Result);
            Assert.Equal(StringResource.error_no_internet_detected, listener.Error.Message);
        }
    }
}
