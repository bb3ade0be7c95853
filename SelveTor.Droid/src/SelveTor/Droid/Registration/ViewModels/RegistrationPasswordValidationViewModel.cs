/*
 * Finishes registration and signs the user in. CompleteRegistrationAsync sends the uuid token (in
 * memory, or the stored fallback) with the chosen password to the registration service. On a real
 * success it calls LogUserAsync, which logs in with the same password and stores credentials and
 * tokens in the key chain. It then ends the registration state, wipes local registration data,
 * subscribes to notifications and posts success. Failures post a false ApiResponseLiveData and set
 * the IErrorContent texts; ErrorActionAsync reruns retryApiCall. Status events from both services
 * feed one ApiStatus stream.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Provider;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Notification;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationPasswordValidationViewModel : RegistrationBaseViewModel, IPasswordValidationViewModelContent, IErrorContent
    {
        public bool ErrorCanClose => true;
        /// <summary>
        /// Starts as try_again and is rewritten to the same value by each failure path.
        /// </summary>
        public string ErrorActionName { get; private set; } = StringResource.try_again;
        public string ErrorTitle => "Oops!";
        /// <summary>
        /// Empty until a failure path sets it.
        /// </summary>
        public string ErrorMessage { get; private set; }
        public PasswordValidationContent Content { get; }

        private readonly MutableLiveData ApiStatusLiveData = new MutableLiveData();
        private readonly MutableLiveData ApiResponseLiveData = new MutableLiveData();

        /// <summary>
        /// Assigned only in LogUserAsync's failure paths. A retry therefore repeats just the login,
        /// not the registration completion that already succeeded.
        /// </summary>
        private Func<Task> retryApiCall;
        private RegistrationService registrationService;
        private LoginService loginService;

        /// <summary>
        /// False until the first completion failure. It switches ErroMessageResponse to its second,
        /// different message for every later failure.
        /// </summary>
        private bool SecondLoad;

        public RegistrationPasswordValidationViewModel()
        {
            Content = new PasswordValidationContent();

            KeyChainHelper helper = new KeyChainHelper();
            registrationService = new RegistrationService(HttpClientHelper.Instance, Library.SelveTor.Shared.Helper.BaseHelper.CreateHttpHelperModel(null, 
             helper.GetKeyChainValue("Registration ClientId").Key, 
             helper.GetKeyChainValue("Registration ClientSecret").Key, 
             false));

            // The login client gets no client id or secret, unlike the registration client.
            loginService = new LoginService(HttpClientHelper.Instance, Library.SelveTor.Shared.Helper.BaseHelper.CreateHttpHelperModel(null, null, null, false));


            registrationService.OnApiStatusUpdate += OnApiStatusUpdate;
            loginService.OnApiStatusUpdate += OnApiStatusUpdate;
        }

        public LiveData GetApiStatus()
        {
            return ApiStatusLiveData;
        }

        public LiveData GetApiResponse()
        {
            return ApiResponseLiveData;
        }

        /// <summary>
        /// Returns whether CreateAccount was already the last known location, then records
        /// CreateAccount. The first call after arriving from another step gives false; repeated
        /// calls give true. The order of read and write matters.
        /// </summary>
        public bool IsRegistrationInProcess()
        {
            var database = new SqlRegistration();
            var result = database.GetLastKnownLocation() == RegistrationPath.CreateAccount;
            database.UpdateLastKnownLocation(RegistrationPath.CreateAccount);

            return result;
        }


        /// <summary>
        /// Runs the base abort, then marks the registration as aborted in the local store.
        /// </summary>
        public override void AbortRegistration()
        {
            base.AbortRegistration();

            new SqlRegistration().SetRegistartionAborted();
        }

        public void SetPassword(string password)
        {
            RegistrationDetails.Password = password;
        }

        public Task ErrorActionAsync()
        {
            return retryApiCall?.Invoke();
        }

        public async Task CompleteRegistrationAsync()
        {
            try
            {
                SqlRegistration database = new SqlRegistration();
                // The in-memory token wins. The stored one, written by the email-confirmation
                // step, is used only when it is null or empty.
                var token = string.IsNullOrEmpty(RegistrationDetails.Token) ? database.GetToken() : RegistrationDetails.Token;

                CompleteRegistrationRequestBody requestBody = new CompleteRegistrationRequestBody()
                {
                    Uuid = token,
                    Password = RegistrationDetails.Password
                };

                ApiResponse<RegistrationResponse> response = await registrationService.CompleteRegistrationAsync(requestBody);
                TrackEventRegistrationResult result = MsAppCentreAnalyticsHelper.TrackEventRegistrationComplete(GetType(), response, nameof(CompleteRegistrationAsync));

                // This branch runs LiveData SetValue after an await, which must happen on the main
                // thread. The call is expected to start on the UI thread so the continuation
                // resumes there.
                if (response.IsSuccess)
                {
                    // NotSent means the server answered 200 with an error in its body, so it is
                    // treated as a failure and no login happens.
                    if (result == TrackEventRegistrationResult.NotSent)
                    {
                        ErroMessageResponse();
                    }
                    else
                    {
                        await LogUserAsync();
                    }
                }
                else
                {
                    ErroMessageResponse();
                }
            }
            catch (Exception)
            {
                ErroMessageResponse();
            }
        }

        /// <summary>
        /// On the first failure it uses the "please check" message and sets SecondLoad. Every later
        /// failure uses the other message. ErrorActionName stays try_again in both branches.
        /// </summary>
        private void ErroMessageResponse()
        {
            if (!SecondLoad)
            {
               ApiResponseLiveData.SetValue(new ViewModels.LiveDataModels.ApiResponseLiveData(false,
                    StringResource.something_went_wrong_please_check_));
                ErrorMessage = StringResource.something_went_wrong_please_check_;
                ErrorActionName = StringResource.try_again;
                SecondLoad = true;
            }
            else
            {
                ApiResponseLiveData.SetValue(new ViewModels.LiveDataModels.ApiResponseLiveData(false,
                   StringResource.something_went_wrong_please_));
                ErrorMessage = StringResource.something_went_wrong_please_;
                ErrorActionName = StringResource.try_again;
            }
        }

        /// <summary>
        /// Shared by both services, so registration and login progress appear on the same ApiStatus
        /// stream.
        /// </summary>
        private void OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
            ApiStatusLiveData apiStatusLiveData = new ApiStatusLiveData(e);
            ApiStatusLiveData.PostValue(apiStatusLiveData);
        }

        private async Task LogUserAsync()
        {
            try
            {
                SqlRegistration database = new SqlRegistration();

                // Falls back to the stored email when NewUser is null or has an empty email.
                var email = string.IsNullOrEmpty(RegistrationDetails.NewUser?.Email) ? database.GetEmail() : RegistrationDetails.NewUser?.Email;

                //Log user
                LoginBodyModel requestBody = new LoginBodyModel(email, RegistrationDetails.Password, DeviceHelper.GetIdentifier());
                ApiResponse<LoginResultModel> response = await loginService.StartRequestAsync(requestBody);
                if (response.IsSuccess)
                {
                    //Save biometrics login storage
                    new KeyChainHelper().AddKeyChainValue("EmailBiometricsAuth", email);
                    new KeyChainHelper().AddKeyChainValue("PasswordAuth", RegistrationDetails.Password);

                    LoginTokenHelper.SaveDetailsOnLogin(new KeyChainHelper(), response.ResponseBody, email);

                    // Registration state is ended and local registration data removed only after
                    // the login details are saved.
                    AbortRegistration();

                    database.RemoveAllData();

                    //Subscribe to push notifications
                    await NotificationsManager.Instance.SubscribeNotificationsAsync();

                    ApiResponseLiveData.SetValue(new ViewModels.LiveDataModels.ApiResponseLiveData(true));
                }
                else
                {
                    // Retrying reruns only the login, because registration completion already
                    // succeeded.
                    retryApiCall = LogUserAsync;
                    ApiResponseLiveData.SetValue(new ViewModels.LiveDataModels.ApiResponseLiveData(false));
                    ErrorMessage = StringResource.something_went_wrong_please_;
                }
            }
            catch (Exception ex)
            {
                // An exception is handled like a failed login: it is tracked, then a retry is
                // armed and the failure posted.
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(LogUserAsync));
                retryApiCall = LogUserAsync;
                ApiResponseLiveData.SetValue(new ViewModels.LiveDataModels.ApiResponseLiveData(false));
                ErrorMessage = StringResource.something_went_wrong_please_;
            }
        }
    }
}
