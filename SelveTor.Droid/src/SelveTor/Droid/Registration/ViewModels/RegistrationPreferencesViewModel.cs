/*
 * Handles the marketing-preferences step and creates the account. RegisterNewUserAsync sends
 * RegistrationDetails.NewUser to the service. On a real success it stores the Android ID with the
 * user in SQL, flags the user as just registered and posts success; failures post the response
 * built by ErrorMessageResponse. RetryWithCooldownAsync starts a 45-second one-shot cooldown and a
 * 500 ms ticker, then resends the user. The ticker posts the remaining seconds; the cooldown posts
 * 0 and a finished flag, then stops both timers. Timer callbacks run on thread-pool threads, so
 * they use PostValue.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using Android.App;
using Android.Provider;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.Registration.ViewModels
{
    public class RegistrationPreferencesViewModel : RegistrationBaseViewModel, IErrorContent
    {
        public bool ErrorCanClose => true;
        public string ErrorActionName { get; private set; }
        public string ErrorTitle => "Oops!";
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Each preference flag is stored inverted: a true Is...Selected means the underlying flag
        /// is false. Example: MarketingPreferences.Phone false gives IsPhoneSelected true.
        /// </summary>
        public bool IsPhoneSelected => !RegistrationDetails.NewUser.MarketingPreferences.Phone;
        public bool IsEmailSelected => !RegistrationDetails.NewUser.MarketingPreferences.Email;
        public bool IsPostSelected => !RegistrationDetails.NewUser.MarketingPreferences.Post;
        public bool IsTextSelected => !RegistrationDetails.NewUser.MarketingPreferences.Text;
        /// <summary>
        /// Filled only by SetUserDetails.
        /// </summary>
        public string UserFirstName { get; private set; }
        public string UserEmail { get; private set; }

        private readonly MutableLiveData ApiStatusLiveData = new MutableLiveData();
        private readonly MutableLiveData ApiResponseLiveData = new MutableLiveData();
        /// <summary>
        /// Set to true once the cooldown ends.
        /// </summary>
        private readonly MutableLiveData CooldownTimerFinishedLiveData = new MutableLiveData();
        /// <summary>
        /// Carries the remaining seconds: 45 counting down while ticking, then 0 at the end.
        /// </summary>
        private readonly MutableLiveData CooldownTimerLiveData = new MutableLiveData();

        RegistrationService registrationService;
        Timer cooldownTimer, updateTimer;
        /// <summary>
        /// Set in StartTimers and read by every ticker tick to work out the elapsed time.
        /// </summary>
        DateTime startTime;
        /// <summary>
        /// 45 000 ms is 45 seconds. It must match maxCountDown in Update_Timer_Elapsed, or the
        /// countdown and the finish event disagree.
        /// </summary>
        const double coolDownTimerInterval = 45000;
        /// <summary>
        /// False until the first failure. It picks which message ErrorMessageResponse returns.
        /// </summary>
        public bool SecondLoad;

        public RegistrationPreferencesViewModel()
        {
            KeyChainHelper helper = new KeyChainHelper();
            registrationService = new RegistrationService(HttpClientHelper.Instance, Library.SelveTor.Shared.Helper.BaseHelper.CreateHttpHelperModel(null,
                helper.GetKeyChainValue("Registration ClientId").Key,
                helper.GetKeyChainValue("Registration ClientSecret").Key,
                false));

            //Subscribe to API Status Notifications
            registrationService.OnApiStatusUpdate += RegistrationService_OnApiStatusUpdate;

            //Start timer to check when API has not received a response
            cooldownTimer = new Timer(coolDownTimerInterval);
            cooldownTimer.Elapsed += Cooldown_Timer_Elapsed;
            // Fires once per start; Cooldown_Timer_Elapsed also disables it.
            cooldownTimer.AutoReset = false;

            //Start timer to update the cooldown in string resources
            updateTimer = new Timer(500);
            updateTimer.Elapsed += Update_Timer_Elapsed;
            // Keeps firing every 500 ms until Cooldown_Timer_Elapsed stops it.
            updateTimer.AutoReset = true;
        }

        public async Task RegisterNewUserAsync()
        {
            try
            {
                ApiResponse<RegistrationResponse> response = await registrationService.CreateUserAsync(RegistrationDetails.NewUser);
                TrackEventRegistrationResult result = MsAppCentreAnalyticsHelper.TrackEventRegistrationCreateUser(this.GetType(), response, nameof(RegisterNewUserAsync));
                if (response.IsSuccess)
                {
                    // A NotSent result on an IsSuccess response is treated as a failure, so
                    // nothing is written to the local store.
                    if (result == TrackEventRegistrationResult.NotSent)
                    {
                        // NotSent means the server answered 200 with an error in its body: no
                        // account was created, so it is reported as a failure and nothing is saved.
                        var responseError = ErrorMessageResponse();
                        ApiResponseLiveData.SetValue(responseError);
                    }
                    else
                    {
                        //Sql
                        var deviceID = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
                        // The user details are saved with this Android ID; the email-confirmation
                        // step compares a stored device id against the same Android ID.
                        SqlRegistration database = new SqlRegistration();
                        database.Add(deviceID, RegistrationDetails.NewUser);

                        var responseError = new ViewModels.LiveDataModels.ApiResponseLiveData(true);

                        // The just-registered flag is raised only from 0. Any other stored value
                        // is left as is.
                        if (PreferencesHelper.GetHasUserJustRegistered() == 0)
                        {
                            PreferencesHelper.SetHasUserJustRegistered(1);
                        }

                        // SetValue must run on the main thread, so this method is expected to be
                        // awaited from the UI thread.
                        ApiResponseLiveData.SetValue(responseError);
                    }
                }
                else
                {
                    var responseError = ErrorMessageResponse();
                    ApiResponseLiveData.SetValue(responseError);
                }
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(RegisterNewUserAsync));
                var responseError = ErrorMessageResponse();
                ApiResponseLiveData.SetValue(responseError);
            }
        }

        /// <summary>
        /// Builds the failure response without posting it; the caller posts it. The first call uses
        /// the "please check" message and sets SecondLoad. Later calls use the other message. The
        /// action name is try_again either way.
        /// </summary>
        private ViewModels.LiveDataModels.ApiResponseLiveData ErrorMessageResponse()
        {
            ViewModels.LiveDataModels.ApiResponseLiveData responseError;
            if (!SecondLoad)
            {
                responseError= new ViewModels.LiveDataModels.ApiResponseLiveData(false,
                   StringResource.something_went_wrong_please_check_);
                ErrorMessage = StringResource.something_went_wrong_please_check_;
                ErrorActionName = StringResource.try_again;
                SecondLoad = true;
            }
            else
            {
                responseError = new ViewModels.LiveDataModels.ApiResponseLiveData(false,
                   StringResource.something_went_wrong_please_);
                ErrorMessage = StringResource.something_went_wrong_please_;
                ErrorActionName = StringResource.try_again;
            }

            return responseError;
        }

        public LiveData GetApiStatus()
        {
            return ApiStatusLiveData;
        }

        public LiveData GetApiResponse()
        {
            return ApiResponseLiveData;
        }

        public LiveData TimerFinished()
        {
            return CooldownTimerFinishedLiveData;
        }

        public LiveData CooldownCount()
        {
            return CooldownTimerLiveData;
        }

        /// <summary>
        /// The in-memory value wins over the stored one. A property is left at its earlier value
        /// when both are empty. Example: NewUser.FirstName null and stored "A" gives UserFirstName
        /// "A".
        /// </summary>
        public void SetUserDetails()
        {
            //Prepop first name and email form previously saved one
            SqlRegistration database = new SqlRegistration();
            NewUserRequestBody userDetails = database.GetUserDetails();

            if (!String.IsNullOrEmpty(userDetails?.FirstName) || !String.IsNullOrEmpty(RegistrationDetails?.NewUser?.FirstName))
            {
                UserFirstName = !String.IsNullOrEmpty(RegistrationDetails?.NewUser?.FirstName) ? RegistrationDetails?.NewUser?.FirstName : userDetails?.FirstName;
            }

            if (!String.IsNullOrEmpty(userDetails?.Email) || !String.IsNullOrEmpty(RegistrationDetails?.NewUser?.Email))
            {
                UserEmail = !String.IsNullOrEmpty(RegistrationDetails?.NewUser?.Email) ? RegistrationDetails?.NewUser?.Email : userDetails?.Email;
            }
        }

        /// <summary>
        /// Stores the inverse, so IsPostSelected afterwards returns isSelected. The other three
        /// preference setters follow the same rule.
        /// </summary>
        public void PostPrefChanged(bool isSelected)
        {
            RegistrationDetails.NewUser.MarketingPreferences.Post = !isSelected;
        }

        public void PhonePrefChanged(bool isSelected)
        {
            RegistrationDetails.NewUser.MarketingPreferences.Phone = !isSelected;
        }

        public void EmailPrefChanged(bool isSelected)
        {
            RegistrationDetails.NewUser.MarketingPreferences.Email = !isSelected;
        }

        public void TextPrefChanged(bool isSelected)
        {
            RegistrationDetails.NewUser.MarketingPreferences.Text = !isSelected;
        }

        /// <summary>
        /// The error action reruns the whole create-user call, including the SecondLoad message
        /// switch on failure.
        /// </summary>
        public Task ErrorActionAsync()
        {
            return RegisterNewUserAsync();
        }

        /// <summary>
        /// Timers start before the request, so the cooldown runs whatever the request does. The
        /// response is discarded here; only service status events reach observers. There is no
        /// try/catch, so exceptions reach the caller.
        /// </summary>
        public async Task RetryWithCooldownAsync()
        {
            //Start Timer
            StartTimers();

            //Final Check in case last time we have not had moder chance to save localy user details
            if (RegistrationDetails.NewUser?.Email is null && RegistrationDetails.NewUser?.FirstName is null && RegistrationDetails.NewUser?.MobileNumber is null)
            {
                SqlRegistration database = new SqlRegistration();
                NewUserRequestBody newUserDetails = database.GetUserDetails();
                await registrationService.CreateUserAsync(newUserDetails);
            }
            else
            {
                await registrationService.CreateUserAsync(RegistrationDetails.NewUser);
            }
        }

        public override void AbortRegistration()
        {
            base.AbortRegistration();

            new SqlRegistration().SetRegistartionAborted();
        }

        private void RegistrationService_OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
          
            ApiStatusLiveData apiStatusLiveData = new ApiStatusLiveData(e);
            ApiStatusLiveData.PostValue(apiStatusLiveData);
        }

        /// <summary>
        /// Calling this again resets startTime, which restarts the countdown figure from 45.
        /// </summary>
        private void StartTimers()
        {
            //Start Timer
            updateTimer.Enabled = true;
            cooldownTimer.Enabled = true;

            startTime = DateTime.Now;

        }

        /// <summary>
        /// Posts 0 before the finished flag, so an observer of both sees the count reach zero
        /// first.
        /// </summary>
        private void Cooldown_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CooldownTimerLiveData.PostValue(new CountDownTimerLiveData(0));
            CooldownTimerFinishedLiveData.PostValue(new ViewModels.LiveDataModels.BooleanLiveData(true));

            //Stop Timers
            cooldownTimer.Enabled = false;
            cooldownTimer.Stop();

            updateTimer.Stop();
            updateTimer.Enabled = false;
        }

        private void Update_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            double maxCountDown = 45;

            // duration.Seconds is the truncated whole-second part of the elapsed time. Example:
            // 12.7 s elapsed gives 12, so 33 is posted.
            TimeSpan duration = DateTime.Now - startTime;
            int secondsElapsed = duration.Seconds;

            CountDownTimerLiveData stringResource = new CountDownTimerLiveData(maxCountDown - secondsElapsed);
            CooldownTimerLiveData.PostValue(stringResource);
        }
    }
}
