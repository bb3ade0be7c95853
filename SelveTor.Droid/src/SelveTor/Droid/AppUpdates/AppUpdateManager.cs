/*
 * Wraps Google Play in-app updates for the app as one shared instance. StartUpdateCheck asks Play
 * for update info, stores it and hands control to the base class's CheckUpdate, while
 * IsUpdateRequired, ShowFlexibleUpdate and ShowImmediateUpdate supply the Play-specific answers
 * and flows. Each return to the foreground queries the info again to resume an immediate update or
 * install a finished download. After a flexible download starts, a one-shot timer polls every 5
 * seconds until the download is complete, then shows a snackbar whose action installs it. All
 * queries share updateManager and updateInfo, and FreeMemoryLeaks detaches the listeners and the
 * timer.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Google.Android.Material.Snackbar;
using Library.SelveTor.Shared.AppUpdate;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperGeneral;
using System;
using System.Timers;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Xamarin.Google.Android.Play.Core.Tasks;
using Xamarin.Google.Android.Play.Core.Install.Model;
using AndroidApp = Android.App.Application;
using Task = Xamarin.Google.Android.Play.Core.Tasks.Task;

namespace SelveTor.Droid.AppUpdates
{
    public class AppUpdateManager : AppUpdateManagerBase<Activity>
    {
        /// <summary>
        /// Set to true only when the first update-info query returns a non-null result; Init resets
        /// it to false.
        /// </summary>
        public bool HasCheckedForUpdates;

        public const int flexibleUpdateResultCode = 300;

        public const int immediateUpdateResultCode = 200;

        /// <summary>
        /// Created from an activity in StartUpdateCheck, or in CheckForActiveUpdate when still
        /// null; ShowFlexibleUpdate, ShowImmediateUpdate and Reload do nothing while it is null.
        /// </summary>
        private IAppUpdateManager updateManager;

        private int timerInterval = 5000;

        private System.Timers.Timer downloadStatusTimer;

        /// <summary>
        /// Latest info from any of the three queries; each reply overwrites it, and both update
        /// flows pass it to Play.
        /// </summary>
        private AppUpdateInfo updateInfo;

        private static AppUpdateManager instance;

        private AppUpdateSuccessListener successListener;

        private AppUpdateSuccessListener successListenerActiveUpdate;

        /// <summary>
        /// Assigned only by CheckDownloadFinished; the same-named locals in StartUpdateCheck and
        /// CheckForActiveUpdate leave it untouched.
        /// </summary>
        private Task appUpdateInfoTask;

        private AppUpdateSuccessListener successListenerDownloadFinished;

        /// <summary>
        /// Hooks the foreground event so every return to the foreground runs CheckForActiveUpdate;
        /// FreeMemoryLeaks removes the hook.
        /// </summary>
        protected override void Init()
        {
            HasCheckedForUpdates = false;

            // Subscribe to all life cycle events
            LifeCycleObserver.Instance.OnAppEntersForeground += Observer_OnAppEntersForeground;
        }

        public void StartUpdateCheck(Activity activity)
        {
            // A new Play manager is created on each call, replacing any earlier one.
            updateManager = AppUpdateManagerFactory.Create(activity);

            var appUpdateInfoTask = updateManager.AppUpdateInfo;
            successListener = new AppUpdateSuccessListener();
            successListener.OnUpdateInfoReady += OnUpdateCheckInfoReady;
            appUpdateInfoTask.AddOnSuccessListener(successListener);
        }

        public void ImmediateUpdateDismissed(Activity activity)
        {
            // FinishAffinity closes this activity and the activities below it in the same task.
            activity.FinishAffinity();
        }

        public void FreeMemoryLeaks()
        {
            // Unsubscribe to all life cycle events
            LifeCycleObserver.Instance.OnAppEntersForeground -= Observer_OnAppEntersForeground;

            if (successListener != null)
            {
                successListener.OnUpdateInfoReady -= OnUpdateCheckInfoReady;
                successListener.Dispose();
                successListener = null;
            }

            if (successListenerActiveUpdate != null)
            {
                successListenerActiveUpdate.OnUpdateInfoReady -= OnResumeUpdateInfoReady;
                successListenerActiveUpdate = null;
            }

            if (successListenerDownloadFinished != null)
            {
                successListenerDownloadFinished.OnUpdateInfoReady -= OnDownloadInstallStatusReady;
                successListenerDownloadFinished = null;
            }

            appUpdateInfoTask?.AddOnSuccessListener(null);

            // Stops and disposes the polling timer only if one was ever started.
            if (downloadStatusTimer != null)
            {
                downloadStatusTimer.Stop();
                DisposeTimer();
            }
        }

        /// <summary>
        /// Starts the 5-second polling, which ends once Play reports the download as Downloaded.
        /// </summary>
        public void FlexDownloadStarted()
        {
            StartDownloadStatusTimer();
        }

        /// <summary>
        /// Reuses the existing manager when there is one, and routes the reply to
        /// OnResumeUpdateInfoReady.
        /// </summary>
        public void CheckForActiveUpdate(Activity activity)
        {
            if (updateManager == null)
            {
                updateManager = AppUpdateManagerFactory.Create(activity);
            }

            var appUpdateInfoTask = updateManager.AppUpdateInfo;
            successListenerActiveUpdate = new AppUpdateSuccessListener();
            successListenerActiveUpdate.OnUpdateInfoReady += OnResumeUpdateInfoReady;
            appUpdateInfoTask.AddOnSuccessListener(successListenerActiveUpdate);
        }

        private void Observer_OnAppEntersForeground(object sender, EventArgs e)
        {
            // User might come back to the app having tapped on the notification
            // Get the current activity again
            if (CurrentView == null)
            {
                CurrentView = GetCurrentActivity();
            }

            CheckForActiveUpdate(CurrentView);
        }

        protected override bool IsUpdateRequired()
        {
            // Required only when the base rule agrees and Play reports UpdateAvailable; with no
            // info yet, the null-conditional comparison is false.
            return base.IsUpdateRequired() && updateInfo?.UpdateAvailability() == UpdateAvailability.UpdateAvailable;
        }

        private void OnUpdateCheckInfoReady(object sender, UpdateInfoEvent e)
        {
            if (e == null)
            {
                return;
            }

            HasCheckedForUpdates = true;

            updateInfo = e.Value;
            // CheckUpdate is the base class's entry point and runs with updateInfo already set.
            CheckUpdate();
        }

        private void OnResumeUpdateInfoReady(object sender, UpdateInfoEvent e)
        {
            if (e == null)
            {
                return;
            }

            updateInfo = e.Value;

            // An update flow started earlier is still running, so the immediate flow is started
            // again.
            if (updateInfo.UpdateAvailability() == UpdateAvailability.DeveloperTriggeredUpdateInProgress)
            {
                ShowImmediateUpdate();
                return;
            }

            // A flexible download that finished while the app was away is installed at once,
            // without the snackbar.
            if (updateInfo.InstallStatus() == InstallStatus.Downloaded)
            {
                updateManager.CompleteUpdate();
            }
        }

        private void ShowReloadSnackBar()
        {
            Activity currentActivity = GetCurrentActivity();
            
            // Custom duration in milliseconds: the bar stays 15 seconds unless dismissed or its
            // action is tapped.
            int snackBarDurationMs              = 15000; 
            var reloadAfterUpdateListener       = new ReloadAfterUpdateListener(Reload);
            // Anchored to the activity's root content view; a null current activity throws
            // NullReferenceException here.
            Snackbar bar                        = Snackbar.Make(currentActivity.FindViewById(Android.Resource.Id.Content), "An update has just been downloaded.", snackBarDurationMs);
            bar.SetAction("RELOAD", reloadAfterUpdateListener);
            bar.SetActionTextColor(ResourcesHelper.GetColor(currentActivity, Resource.Color.bootstrap_brand_primary));
            bar.Show();
        }

        private void StartDownloadStatusTimer()
        {
            // A new timer is made on each call; AutoReset false makes it fire once, and
            // OnDownloadInstallStatusReady re-enables it for the next poll.
            downloadStatusTimer = new System.Timers.Timer
            {
                Interval = timerInterval
            };
            downloadStatusTimer.Elapsed += CheckDownloadStatus;
            downloadStatusTimer.AutoReset = false;
            downloadStatusTimer.Enabled = true;
        }

        private void StopTimer()
        {
            downloadStatusTimer.Enabled = false;
            downloadStatusTimer.Stop();
        }

        private void RestartTimer()
        {
            downloadStatusTimer.Enabled = true;
        }

        private void DisposeTimer()
        {
            // Unhooks the handler before disposing, so no further tick reaches
            // CheckDownloadStatus.
            downloadStatusTimer.Elapsed -= CheckDownloadStatus;
            downloadStatusTimer.Dispose();
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread because no SynchronizingObject is set; the timer is
        /// paused until the status reply decides whether to restart it.
        /// </summary>
        private void CheckDownloadStatus(object sender, ElapsedEventArgs e)
        {
            StopTimer();
            CheckDownloadFinished();
        }

        private void CheckDownloadFinished()
        {
            appUpdateInfoTask = updateManager.AppUpdateInfo;
            successListenerDownloadFinished = new AppUpdateSuccessListener();
            successListenerDownloadFinished.OnUpdateInfoReady += OnDownloadInstallStatusReady;
            appUpdateInfoTask.AddOnSuccessListener(successListenerDownloadFinished);
        }

        private void OnDownloadInstallStatusReady(object sender, UpdateInfoEvent e)
        {
            if (e == null)
            {
                return;
            }

            updateInfo = e.Value;

            // Example: with polls every 5 seconds, a download that finishes 12 seconds in is seen
            // by the third poll at about 15 seconds and polling stops; any other status re-arms
            // the timer.
            if (updateInfo.InstallStatus() == InstallStatus.Downloaded)
            {
                ShowReloadSnackBar();
                DisposeTimer();
            }
            else
            {
                RestartTimer();
            }
        }

        private void Reload()
        {
            // CompleteUpdate asks Play to install the downloaded update, which restarts the app.
            updateManager?.CompleteUpdate();
        }

        protected override void ShowFlexibleUpdate()
        {
            // Request code 300 lets the activity's result handler tell this flow apart from the
            // immediate one, which uses 200.
            updateManager?.StartUpdateFlowForResult(
                updateInfo,
                0, // AppUpdateType.FLEXIBLE
                GetCurrentActivity(),
                flexibleUpdateResultCode);
        }

        /// <summary>
        /// Throws InvalidCastException if the application context is not the app's App class.
        /// </summary>
        private Activity GetCurrentActivity()
        {
            var app = (App)AndroidApp.Context;
            return app.GetCurrentActivity();
        }

        protected override void ShowImmediateUpdate()
        {
            updateManager?.StartUpdateFlowForResult(
                updateInfo,
                1, // AppUpdateOptions.IMMEDIATE
                GetCurrentActivity(),
                immediateUpdateResultCode);
        }

        /// <summary>
        /// Created on first access and reused by every later call.
        /// </summary>
        public static AppUpdateManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AppUpdateManager();
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Adapts Play's Java success callback to a C# handler; results that are not AppUpdateInfo are
    /// dropped, and disposing clears the handler.
    /// </summary>
    public class AppUpdateSuccessListener : Java.Lang.Object, IOnSuccessListener
    {
        /// <summary>
        /// A public delegate field rather than an event, so callers may also assign it outright.
        /// </summary>
        public EventHandler<UpdateInfoEvent> OnUpdateInfoReady;

        public void OnSuccess(Java.Lang.Object p0)
        {
            if (p0 is not AppUpdateInfo appUpdateInfo)
            {
                return;
            }
            OnUpdateInfoReady?.Invoke(this, new UpdateInfoEvent { Value = appUpdateInfo });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnUpdateInfoReady = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Snackbar action listener that runs the action given to its constructor on each click.
    /// </summary>
    public class ReloadAfterUpdateListener : Java.Lang.Object, View.IOnClickListener
    {

        private Action reloadAction;

        public EventHandler OnUpdateComplete;

        public ReloadAfterUpdateListener(Action reloadAction)
        {
            this.reloadAction = reloadAction;
        }

        public void OnClick(View v)
        {
            // Call reload action after update
            reloadAction?.Invoke();
        }
    }

    /// <summary>
    /// Event data carrying the AppUpdateInfo from a successful query.
    /// </summary>
    public class UpdateInfoEvent : EventArgs
    {
        public AppUpdateInfo Value { get; set; }
    }
}
