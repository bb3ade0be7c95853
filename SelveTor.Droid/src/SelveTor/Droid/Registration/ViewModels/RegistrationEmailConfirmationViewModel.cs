/*
 * Drives the email-confirmation step of registration. VerifyEmailAsync trims the incoming link
 * token, saves its uuid segment in memory and in the local registration store, then asks the
 * registration service to verify the token. It posts the outcome as an ApiResponseLiveData.
 * Progress events from the service are reposted as ApiStatusLiveData, and observers reach each
 * stream through its getter. As IErrorContent it describes an expired-link error that cannot be
 * closed; its action aborts registration and posts a Back navigation event.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Provider;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationEmailConfirmationViewModel: RegistrationBaseViewModel, IErrorContent
    {
        public MutableLiveData NavigationEventLiveData = new MutableLiveData();
        private readonly MutableLiveData ApiStatusLiveData = new MutableLiveData();
        private readonly MutableLiveData ApiResponseLiveData = new MutableLiveData();
        
        /// <summary>
        /// Built with the registration client id and secret read from the key chain; its status
        /// event is wired to RegistrationService_OnApiStatusUpdate in the constructor.
        /// </summary>
        private RegistrationService registrationService;

        /// <summary>
        /// The expired-link error cannot be dismissed, so the only way out is the start-again
        /// action in ErrorActionAsync.
        /// </summary>
        public bool ErrorCanClose => false;
        public string ErrorActionName => StringResource.start_again;
        public string ErrorTitle => StringResource.your_activation_link_expired;
        public string ErrorMessage => StringResource.its_been_more_than_a_day_since_;

        public RegistrationEmailConfirmationViewModel()
        {
            KeyChainHelper helper = new KeyChainHelper();
            registrationService = new RegistrationService(HttpClientHelper.Instance, Library.SelveTor.Shared.Helper.BaseHelper.CreateHttpHelperModel(null, 
                helper.GetKeyChainValue("Registration ClientId").Key, 
                helper.GetKeyChainValue("Registration ClientSecret").Key, 
                false));
            registrationService.OnApiStatusUpdate += RegistrationService_OnApiStatusUpdate;
        }

        public LiveData GetApiStatus()
        {
            return ApiStatusLiveData;
        }

        public LiveData GetApiResponse()
        {
            return ApiResponseLiveData;
        }

        public LiveData NavigationEventChanged()
        {
            return NavigationEventLiveData;
        }

        /// <summary>
        /// Compares the device id saved in the local registration store with this device's Android
        /// ID, using an exact ordinal string match.
        /// </summary>
        public bool IsSameDevice()
        {
            SqlRegistration database = new SqlRegistration();
            string deviceId = database.GetDeviceId();

            string currentDeviceId = Settings.Secure.GetString(Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);

            return deviceId.Equals(currentDeviceId);
        }

        public async Task VerifyEmailAsync(string token)
        {
            try
            {
                // The greedy .* backtracks to the last RMAPP in the token, so only the text from
                // that last marker onward survives. If the token has no RMAPP there is no match
                // and it passes through unchanged. Example: "xyzRMAPP/abc/def" becomes
                // "RMAPP/abc/def".
                string pattern = @"^.*(?=RMAPP)"; //Remove everything before the "RMAPP" marker
                string decodedToken = Regex.Replace(token, pattern, "");

                //Retrieve uuid from decoded token
                if (!string.IsNullOrWhiteSpace(decodedToken) && decodedToken.Contains("/"))
                {
                    // Continuing the example, the split gives ["RMAPP", "abc", "def"], and index 1
                    // ("abc") is taken as the uuid.
                    string[] tokenCombinations = decodedToken.Split("/");
                    if (tokenCombinations.Length >= 2)
                    {
                        string uuid = tokenCombinations[1];
                        // The uuid is kept both in memory and in SQL, so a later step can still
                        // find it when the in-memory value is empty.
                        RegistrationDetails.Token = uuid;

                        SqlRegistration database = new SqlRegistration();
                        database.SetToken(uuid);
                    }
                }

                // The whole decoded token is sent, not just the uuid. It is sent even when no uuid
                // could be extracted above.
                ApiResponse<RegistrationResponse> response = await registrationService.VerifyEmailAsync(decodedToken);
                TrackEventRegistrationResult result = MsAppCentreAnalyticsHelper.TrackEventRegistrationVerifyEmailConfirm(GetType(), response, nameof(VerifyEmailAsync));
                if (response.IsSuccess)
                {
                    // A 200 answer with an error in its body (NotSent) counts as a failed
                    // verification.
                    if (result == TrackEventRegistrationResult.NotSent)
                    {
                        ApiResponseLiveData apiResponse = new ApiResponseLiveData(false);
                        ApiResponseLiveData.PostValue(apiResponse);
                        return;
                    }
                    ApiResponseLiveData apiResponseLiveData = new ApiResponseLiveData(true);
                    ApiResponseLiveData.PostValue(apiResponseLiveData);

                    return;
                }
                else
                {
                    ApiResponseLiveData apiResponseLiveData = new ApiResponseLiveData(false);
                    ApiResponseLiveData.PostValue(apiResponseLiveData);
                }
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(VerifyEmailAsync));
                ApiResponseLiveData apiResponseLiveData = new ApiResponseLiveData(false);
                ApiResponseLiveData.PostValue(apiResponseLiveData);
            }
        }

        /// <summary>
        /// Service status events may arrive off the main thread. PostValue hands them to observers
        /// on the main thread.
        /// </summary>
        private void RegistrationService_OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
            ApiStatusLiveData apiStatusLiveData = new ApiStatusLiveData(e);
            ApiStatusLiveData.PostValue(apiStatusLiveData);
        }

        /// <summary>
        /// Registration is aborted synchronously first. Only then is the Back event posted from a
        /// thread-pool task, which is why PostValue is used.
        /// </summary>
        public Task ErrorActionAsync()
        {
            AbortRegistration();

            return Task.Run(() =>
            {
                NavigationEventLiveData.PostValue(new NavigationEventLiveData(ViewModels.LiveDataModels.NavigationEvent.Back));
            });
        }
    }
}
