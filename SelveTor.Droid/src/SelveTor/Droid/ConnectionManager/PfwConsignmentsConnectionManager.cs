/*
 * Sends a consignment tracking request. When an anonymous user's anon token is no longer valid,
 * queuedTask is set to the request before the token refresh is awaited; otherwise the request runs
 * at once. GetHelperModel builds the HTTP settings: anonymous users get an anon client id and a
 * Bearer anon token from the key chain, and others get the tracking client id.
 */
using Android.Net;

using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;

using SelveTor.Droid.Base;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.ConnectionManager;

public class PfwConsignmentsConnectionManager : AnonConnectionManager
{
    /// <summary>
    /// Read from the key chain once, in the constructor, and used only for signed-in users.
    /// </summary>
    private readonly string trackingClientId;

    public PfwConsignmentsConnectionManager(BaseActivity activity) : base(activity, LoginTokenHelper.IsAnonymousUser)
    {
        trackingClientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
    }

    public async Task StartTrackingPfwConsignmentsRequestAsync(string consignmentNumber)
    {
        // A local function, so the request can either run now or be queued. The helper model is
        // built when the request runs, so it uses the token current at that time.
        void Request()
        {
            var request = new HttpClientRequestTrackingPfwConsignments(
                parentActivity as INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel>, GetHelperModel());
            request.StartRequestPfwConsignments(consignmentNumber);
        }

        // Cleared first so that a request queued by an earlier call is not left set when this call
        // runs directly.
        queuedTask = null;
        if (LoginTokenHelper.IsAnonymousUser && !IsTokenValid(AnonTokenType.AnonToken))
        {
            queuedTask = Request;
            await RefreshTokenAsync(AnonTokenType.AnonToken);
        }
        else
        {
            Request();
        }
    }
    /// <summary>
    /// For anonymous users, protectedJourney picks the protected or plain anon client id. Signed-in
    /// users always get false, and this class only uses the default.
    /// </summary>
    private Library.SelveTor.Portable.Models.HttpHelper.HttpHelperModel
        GetHelperModel(bool protectedJourney = false)
    {
        Library.SelveTor.Portable.Models.HttpHelper.HttpHelperModel model;
        if (LoginTokenHelper.IsAnonymousUser)
        {
            model = BaseHelper.CreateHttpHelperModel(parentActivity,
                protectedJourney ? AnonProtectedClientId : AnonClientId, null, protectedJourney);
            var anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.AnonToken);
            model.AccessToken = anonToken.Value;
            model.TokenType = "Bearer";
            model.IsInsideLoggedInArea = false;
        }
        else
        {
            model = BaseHelper.CreateHttpHelperModel(parentActivity, trackingClientId, null, false);
        }

        return model;
    }
}
