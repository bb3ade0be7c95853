/*
 * Builds and starts PennyBlack media, media-search and map web requests for the parent activity,
 * each with an HttpHelperModel from CreatePennyBlackHttpHelperModel. In offline mode that model
 * carries the stored anonymous PennyBlackEDM bearer token; otherwise it is built from the
 * "PennyBlackEDM" keychain entry. Only media search goes through CallAPI, which holds the request
 * in the inherited queuedTask and runs it at once unless an offline-mode token refresh comes
 * first.
 */
using Android.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.Request;
using Library.SelveTor.Portable.Models.WebService.Response;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Encryption.Anon;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using System;

namespace SelveTor.Droid.ConnectionManager
{
    public class PennyBlackConnectionManager : AnonConnectionManager
    {
        public PennyBlackConnectionManager(BaseActivity activity, bool isOfflineMode) : base(activity, isOfflineMode)
        {
        }

        /// <summary>
        /// Sends the request at once, without the token check that StartMediaSearch makes; the "as"
        /// cast gives null if the activity doesn't implement INetworkAndHttpClient for this model.
        /// </summary>
        public void StartMedias(string campaign)
        {
            new HttpClientRequestPennyBlackMedias(parentActivity as Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<PennyBlackMediasModel>, CreatePennyBlackHttpHelperModel()).StartRequestMedias(campaign);
        }

        public void StartMediaSearch()
        {
            // Wrapping the request in an action means the keychain "guid" and "EmailAuth" values
            // and the helper model are read when the action runs, not when StartMediaSearch is
            // called.
            queuedTask = new Action(() =>
            {
                new HttpClientRequestPennyBlackMediaSearch(
                        parentActivity as Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<PennyBlackMediaSearchModel>,
                        CreatePennyBlackHttpHelperModel()).
                    StartRequestMediaSearch(PBBaseActivity.barcodeParser, new KeyChainHelper().GetKeyChainValue("guid").Key,
                        new KeyChainHelper().GetKeyChainValue("EmailAuth").Key);
            });

            CallAPI();
        }

        public void StartMediaMap(string mediaId)
        {
            new HttpClientRequestPennyBlackMap(
                    parentActivity as Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<PennyBlackMapModel>,
                    CreatePennyBlackHttpHelperModel()).
                StartRequestMap(mediaId, PBBaseActivity.barcodeParser, new KeyChainHelper().GetKeyChainValue("guid").Key,
                    new KeyChainHelper().GetKeyChainValue("EmailAuth").Key);
        }

        private Library.SelveTor.Portable.Models.HttpHelper.HttpHelperModel CreatePennyBlackHttpHelperModel()
        {
            if (isOfflineMode)
            {
                var httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, AnonClientId);

                var accessToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.PennyBlackEDMToken);
                // With no stored token, the model keeps only what BaseHelper set up for
                // AnonClientId and gets no bearer fields.
                if (accessToken != null)
                {
                    httpHelperModel.AccessToken = accessToken.Value;
                    httpHelperModel.TokenType = "Bearer";
                    httpHelperModel.IsInsideLoggedInArea = false;
                }

                return httpHelperModel;
            }
            return GetHttpHelperModel();
        }

        private Library.SelveTor.Portable.Models.HttpHelper.HttpHelperModel GetHttpHelperModel()
        {
            return BaseHelper.CreateHttpHelperModel(parentActivity, new KeyChainHelper().GetKeyChainValue("PennyBlackEDM").Key);
        }

        private async void CallAPI()
        {
            // As async void this can't be awaited by callers; when offline with an invalid token
            // only the refresh is awaited, and queuedTask stays set without being invoked here.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.PennyBlackEDMToken))
                await RefreshTokenAsync(AnonTokenType.PennyBlackEDMToken);
            else
            {
                queuedTask?.Invoke();
                // Clearing the action stops a later call from sending the same request again.
                queuedTask = null;
            }
        }
    }
}
