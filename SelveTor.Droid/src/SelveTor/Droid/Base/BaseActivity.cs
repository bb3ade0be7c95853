using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.AppUpdates;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyAnonymous;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Base of the app's screens: reads the footer type the caller passed, owns the footer, the
    /// loading dialog and the navigate-away and login/register prompts, and reports the screen's
    /// analytics view each time it comes to the front.
    /// </summary>
    public abstract class BaseActivity : AppCompatActivity, INetworkAndHttpClientBase
    {
        /// <summary>
        /// Appended to the label of every field the user must fill in.
        /// </summary>
        public static string MandatoryField = " *";

        /// <summary>
        /// Name of the screen that last handed on to the next one, for screens reached from
        /// several places; static, so it survives the caller being finished.
        /// </summary>
        public static string LastCallerName;

        /// <summary>
        /// The footer tab this screen belongs to, read from the extra TransitionHelper puts on the
        /// intent; None when the caller passed nothing.
        /// </summary>
        public FooterViewType thisViewType = FooterViewType.None;

        public Footer footer;

        public LoadingDialog loadingDialog;

        /// <summary>
        /// The view that accessibility focus goes back to when the screen returns to the front
        /// (after a dialog or another screen); cleared once used.
        /// </summary>
        public View AccView;

        /// <summary>
        /// The analytics view reported on every resume; null reports nothing.
        /// </summary>
        public virtual TorvarelViewType ViewToTrackOnRender => null;

        /// <summary>
        /// When true, back and footer taps ask before leaving the screen.
        /// </summary>
        protected virtual bool DisplayWarningOnNavigateAway => false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            thisViewType = GetFooterViewType(Intent);
            loadingDialog = new LoadingDialog(this);
        }

        protected override void OnResume()
        {
            base.OnResume();

            ((App)Application).SetCurrentActivity(this);
            // The page a journey was left on, for the survey that asks why.
            Survey.SurveyManager.Instance.SetLastPageName(GetType().Name);

            if (ViewToTrackOnRender != null)
            {
                TorvarelHelper.TrackView(Application, ViewToTrackOnRender);
            }

            if (AccView != null)
            {
                AccView.SendAccessibilityEvent(Android.Views.Accessibility.EventTypes.ViewFocused);
                AccView = null;
            }
        }

        /// <summary>
        /// The store's update flows answer here: a dismissed immediate update closes the app, an
        /// accepted flexible one starts its download.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == AppUpdateManager.immediateUpdateResultCode && resultCode != Result.Ok)
            {
                AppUpdateManager.Instance.ImmediateUpdateDismissed(this);
            }
            else if (requestCode == AppUpdateManager.flexibleUpdateResultCode && resultCode == Result.Ok)
            {
                AppUpdateManager.Instance.FlexDownloadStarted();
            }
        }

        protected override void OnDestroy()
        {
            loadingDialog?.Hide();

            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            OnBackClicked();
        }

        /// <summary>
        /// Back from the toolbar arrow and the device button. Screens that warn on navigate away
        /// ask first; otherwise the screen closes.
        /// </summary>
        public virtual void OnBackClicked()
        {
            if (DisplayWarningOnNavigateAway)
            {
                ShowNavigateAwayDialog(() => base.OnBackPressed());
                return;
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// Runs leaveAction straight away, or after the user confirms when the screen warns on
        /// navigate away.
        /// </summary>
        public void NavigateAway(Action leaveAction)
        {
            if (DisplayWarningOnNavigateAway)
            {
                ShowNavigateAwayDialog(leaveAction);
            }
            else
            {
                leaveAction?.Invoke();
            }
        }

        protected void ShowNavigateAwayDialog(Action leaveAction)
        {
            var dialog = new TooltipDialog(this, StringResource.are_you_sure_you_want_to_leave, StringResource.are_you_sure_you_want_to_leave_by_leaving_);
            dialog.AddPositiveButton(this, StringResource.leave_this_page, leaveAction);
            dialog.AddNegativeButton(this, StringResource.cancel, null);
            dialog.Show();
        }

        public void ShowLoadingDialog()
        {
            loadingDialog ??= new LoadingDialog(this);
            loadingDialog.Show();
        }

        public void HideLoadingDialog()
        {
            loadingDialog?.Hide();
        }

        public void RunOnMainThread(Action action)
        {
            RunOnUiThread(action);
        }

        /// <summary>
        /// Tells the user why the entered data was refused and takes them to the first field
        /// concerned.
        /// </summary>
        public void InvalidDataAlert(ScrollView scrollView, EditText editText, string message)
        {
            InvalidDataAlert(scrollView, new EditText[] { editText }, message);
        }

        public void InvalidDataAlert(ScrollView scrollView, EditText[] editTexts, string message)
        {
            var firstField = editTexts?.FirstOrDefault(x => x != null);

            TooltipDialog.Show(this, StringResource.oops, message);

            if (firstField != null)
            {
                if (scrollView != null)
                {
                    ViewHelper.ScrollToView(scrollView, firstField);
                }

                firstField.RequestFocus();
                AccView = firstField;
            }
        }

        /// <summary>
        /// Signed-in users go straight on with loggedInAction. Guests are offered to log in or
        /// register; unless loginRequired, they may also go on as a guest with guestAction.
        /// </summary>
        public void CheckIfShouldShowLoginRegisterDialog(Action loggedInAction, Action guestAction, bool loginRequired)
        {
            if (!LoginTokenHelper.IsAnonymousUser)
            {
                loggedInAction?.Invoke();
                return;
            }

            ShowLoginRegisterDialog(StringResource.log_in, StringResource.to_get_started_youll_need_to_log_in_to_your_, guestAction, loginRequired);
        }

        /// <summary>
        /// Offers to log in or register. The optional section and page name where to find the
        /// feature once signed in are added below the message.
        /// </summary>
        public void ShowLoginRegisterDialog(string title, string message, Action guestAction, bool loginRequired, string sectionName = null, string pageName = null)
        {
            if (!string.IsNullOrEmpty(sectionName) || !string.IsNullOrEmpty(pageName))
            {
                message = $"{message}\n\n{string.Join(" > ", new[] { sectionName, pageName }.Where(x => !string.IsNullOrEmpty(x)))}";
            }

            var dialog = new TooltipDialog(this, title, message, null, null, canClose: !loginRequired, useClickableUrl: false);
            dialog.AddPositiveButton(this, StringResource.log_in, () => new LoginTnCService(this).CheckAgreedTnC());
            dialog.AddNeutralButton(this, StringResource.register_now, () => new RegisterTnCService(this).CheckAgreedTnC());

            if (!loginRequired)
            {
                dialog.AddNegativeButton(this, StringResource.maybe_later, guestAction);
            }

            dialog.Show();
        }

        /// <summary>
        /// Forgets the signed-in user's tokens and starts the guest home in a new task, so Back
        /// cannot return to signed-in screens.
        /// </summary>
        public void LogUserOut()
        {
            LoginTokenHelper.ClearAllTokenKeys(new KeyChainHelper());

            TransitionHelper.StartActivityNewTask<GuestMainMenuActivity>(this, FooterViewType.Home, TransitionAnimationType.None);
        }

        #region Network callbacks
        // The members of INetworkAndHttpClient that screens share; a screen implementing the
        // interface writes only Success and FailedNetwork, or its own version of these.

        public HttpClient GetHttpClient()
        {
            return HttpClientHelper.Instance;
        }

        public Task<bool> DoesDeviceHaveActiveNetwork()
        {
            return NetworkHelper.IsOnline(this);
        }

        public virtual void StartedNetwork()
        {
            RunOnUiThread(ShowLoadingDialog);
        }

        public virtual void FinishedNetwork()
        {
            RunOnUiThread(HideLoadingDialog);
        }

        /// <summary>
        /// A request failed: the user is told why, with the request's own message when it has one.
        /// </summary>
        public virtual void FailedNetwork(NetworkError model)
        {
            TorvarelHelper.TrackError(Application, model);

            RunOnUiThread(() => TooltipDialog.Show(this, StringResource.oops, string.IsNullOrEmpty(model?.Message) ? StringResource.sorry_unfortunately_something_went_wrong_please_try_again : model.Message));
        }

        /// <summary>
        /// Requests that sign in on the way are handled by the sign-in screens; nothing to do here.
        /// </summary>
        public virtual void LoggedIn(LoginResultModel model)
        {
        }

        /// <summary>
        /// Keeps the refreshed token for the requests to come, then lets the next refresh run.
        /// </summary>
        public virtual void TokenRefreshed(RefreshTokenResultModel model)
        {
            LoginTokenHelper.SaveDetailsOnRefresh(new KeyChainHelper(), model);
            RefreshTokenLockManager.ReleaseLock();
        }

        public void UpdateHelperModelFromKeyChain(HttpHelperModel helperModel)
        {
            LoginTokenHelper.UpdateHttpHelperModel(new KeyChainHelper(), helperModel);
        }

        /// <summary>
        /// The request reports a refused call through FailedNetwork as well, where the screen
        /// tells the user.
        /// </summary>
        public virtual void UnauthorisedRequest(string responseString = null)
        {
        }

        /// <summary>
        /// The sign-in can't be renewed: the user is told and signed out.
        /// </summary>
        public virtual void TokenExpired()
        {
            RunOnUiThread(() => TooltipDialog.ShowOkDialog(this, null, StringResource.error_http_401_login_expired, LogUserOut));
        }
        #endregion

        static FooterViewType GetFooterViewType(Intent intent)
        {
            var value = intent?.GetStringExtra(TransitionHelper.KeyFooterViewType);

            return Enum.TryParse(value, out FooterViewType viewType) ? viewType : FooterViewType.None;
        }
    }
}
