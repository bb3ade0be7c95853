// Part of the stand-in for the app's remote services: push notification registration. The push API (on the API host)
// and the gateway's push service keep, for each signed-in user, the devices registered for push messages, the
// tracked items the user subscribed to and whether the user gets e-mail updates. Sending the messages themselves is
// the phone's part (the device's push command).
using Library.SelveTor.Portable.Models.Azure;
using Library.SelveTor.Portable.Models.RmAppGateway;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>A device registered for push messages: its installation, the user and the messaging token it is reached on.</summary>
    public sealed class PushDevice
    {
        public string InstallationId { get; set; }

        public string UserGuid { get; set; }

        public string PushChannel { get; set; }

        public AzureDevicePlatformType Platform { get; set; }

        /// <summary>What the gateway was last told of the registration: the HTTP method used and the push API's status.</summary>
        public string ReportedMethod { get; set; }

        public int? ReportedStatus { get; set; }
    }

    public sealed partial class ServerState
    {
        /// <summary>The devices registered for push messages, by installation id.</summary>
        public Dictionary<string, PushDevice> PushDevices { get; } = new Dictionary<string, PushDevice>();

        /// <summary>The tracked items each user subscribed to, by user guid, with each item's product name.</summary>
        public Dictionary<string, Dictionary<string, string>> PushSubscriptions { get; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>The users who get e-mail updates of their tracked items.</summary>
        public HashSet<string> EmailSubscriptions { get; } = new HashSet<string>();

        /// <summary>Adds or removes the user's subscription to the item. Called under Gate.</summary>
        public void Subscribe(User user, string mailPieceId, string productName, bool subscribe)
        {
            if (!PushSubscriptions.TryGetValue(user.Guid, out var items))
            {
                PushSubscriptions[user.Guid] = items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            }
            if (subscribe)
            {
                items[mailPieceId] = productName ?? (items.TryGetValue(mailPieceId, out var known) ? known : string.Empty);
            }
            else
            {
                items.Remove(mailPieceId);
            }
        }
    }

    public static class Push
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var registration = new Uri(AzureUrl.RegisterDevice()).AbsolutePath;
            app.MapPost(registration, (HttpRequest request) => Register(state, request, false));
            app.MapPut(registration, (HttpRequest request) => Register(state, request, true));

            app.MapDelete(registration + "/{installationId}", (HttpRequest request, string installationId) =>
            {
                var user = state.SignedInUser(request);
                if (user == null)
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
                }
                lock (state.Gate)
                {
                    return state.PushDevices.TryGetValue(installationId, out var device) && device.UserGuid == user.Guid && state.PushDevices.Remove(installationId)
                        ? Answer.Json(new AzureRegisterDeviceResponseModel())
                        : Answer.Error(StatusCodes.Status404NotFound, "E404", "The device is not registered.");
                }
            });

            app.MapPut(new Uri(AzureUrl.SubscriptionEmail()).AbsolutePath, (HttpRequest request) =>
            {
                var user = state.SignedInUser(request);
                if (user == null)
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
                }
                lock (state.Gate)
                {
                    state.EmailSubscriptions.Add(user.Guid);
                }
                return Results.Text("{}", "application/json");
            });

            // The push API's subscription to a tracked item (its body is empty); the gateway's carries the product name.
            var mailPiece = Answer.PathOf(AzureUrl.Mailpiece("{mailPieceId}"));
            app.MapPost(mailPiece, (HttpRequest request, string mailPieceId) => Subscribe(state, state.SignedInUser(request), mailPieceId, null, true));
            app.MapDelete(mailPiece, (HttpRequest request, string mailPieceId) => Subscribe(state, state.SignedInUser(request), mailPieceId, null, false));

            var trackedMailPiece = Answer.PathOf(FirebaseGatewayUrl.TrackedMailPieces("{userId}", "{mailPieceId}"));
            app.MapPut(trackedMailPiece, async (HttpRequest request, string userId, string mailPieceId) =>
            {
                var body = await Answer.Body<RmAppGatewaySubscribeMailPieceRequestModel>(request);
                return Subscribe(state, GatewayUser(state, request, userId), mailPieceId, body?.ProductName ?? string.Empty, true);
            });
            app.MapDelete(trackedMailPiece, (HttpRequest request, string userId, string mailPieceId) =>
                Subscribe(state, GatewayUser(state, request, userId), mailPieceId, null, false));

            // The gateway is told of each registration with the push API and how it went.
            var devices = Answer.PathOf(FirebaseGatewayUrl.Devices("{userId}"));
            app.MapPut(devices, async (HttpRequest request, string userId) =>
            {
                var user = GatewayUser(state, request, userId);
                if (user == null)
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
                }
                var body = await Answer.Body<RmAppGatewayRegisterDeviceRequestModel>(request);
                if (string.IsNullOrEmpty(body?.InstallationId))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E400", "The device's installation id is missing.");
                }
                lock (state.Gate)
                {
                    if (!state.PushDevices.TryGetValue(body.InstallationId, out var device))
                    {
                        state.PushDevices[body.InstallationId] = device = new PushDevice { InstallationId = body.InstallationId, UserGuid = user.Guid, PushChannel = body.PushNotificationDeviceId };
                    }
                    device.ReportedMethod = body.AzureRegisterDeviceHttpMethod;
                    device.ReportedStatus = body.HttpStatusCode;
                }
                return Results.Text("{}", "application/json");
            });
        }

        /// <summary>
        /// Registers the device for the signed-in user (POST), or moves its registration to a new messaging token
        /// (PUT, for a device already registered).
        /// </summary>
        private static async Task<IResult> Register(ServerState state, HttpRequest request, bool update)
        {
            var user = state.SignedInUser(request);
            if (user == null)
            {
                return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
            }
            var body = await Answer.Body<AzureRegisterDeviceRequestModel>(request);
            if (string.IsNullOrEmpty(body?.InstallationId) || string.IsNullOrEmpty(body.PushChannel) || body.UserId != user.Guid)
            {
                return Answer.Error(StatusCodes.Status400BadRequest, "E400", "A registration needs the device's installation id, its messaging token and the signed-in user.");
            }
            lock (state.Gate)
            {
                if (update && !state.PushDevices.ContainsKey(body.InstallationId))
                {
                    return Answer.Error(StatusCodes.Status404NotFound, "E404", "The device is not registered.");
                }
                state.PushDevices[body.InstallationId] = new PushDevice { InstallationId = body.InstallationId, UserGuid = user.Guid, PushChannel = body.PushChannel, Platform = body.Platform };
            }
            return Answer.Json(new AzureRegisterDeviceResponseModel());
        }

        private static IResult Subscribe(ServerState state, User user, string mailPieceId, string productName, bool subscribe)
        {
            if (user == null)
            {
                return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
            }
            lock (state.Gate)
            {
                state.Subscribe(user, mailPieceId, productName, subscribe);
            }
            return Results.Text("{}", "application/json");
        }

        /// <summary>The gateway's user: the one whose access token the accessToken header carries, if the path names them.</summary>
        private static User GatewayUser(ServerState state, HttpRequest request, string userId)
        {
            var token = request.Headers["accessToken"].ToString();
            lock (state.Gate)
            {
                var user = !string.IsNullOrEmpty(token) && state.AccessTokens.TryGetValue(token, out var issued) && issued.Expires > DateTime.UtcNow
                    ? state.Users.FirstOrDefault(x => x.Guid == issued.UserGuid)
                    : null;
                return user?.Guid == userId ? user : null;
            }
        }
    }
}
