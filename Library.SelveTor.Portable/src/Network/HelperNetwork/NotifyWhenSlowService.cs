/*
 * Tells listeners when an awaited task is slow. UpdateWhenCompleted starts a one-shot timer and
 * sets a flag, and if the timer fires while the flag is still set, OnApiStatusUpdate gets Waiting.
 * When the task ends, by result or exception, the flag is cleared and Complete is raised. The
 * timer and flag belong to the instance, so overlapping calls share them.
 */
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    public abstract class NotifyWhenSlowService
    {
        public event EventHandler<ApiCallStatus> OnApiStatusUpdate;
        private System.Timers.Timer timer;
        private bool showWaitingPlaceHolder;

        /// <summary>
        /// The delay is in milliseconds: with 300, a task still running after 0.3 s raises Waiting.
        /// </summary>
        public NotifyWhenSlowService(int notificationDelay = 300)
        {
            timer = new System.Timers.Timer(notificationDelay);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);

            // Ensures the event fires only once
            timer.AutoReset = false;
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Enabled = false;
            timer.Stop();
            if (showWaitingPlaceHolder)
            {
                OnApiStatusUpdate?.Invoke(this, ApiCallStatus.Waiting);
            }
        }

        protected async Task<T> UpdateWhenCompleted<T>(Task<T> task)
        {
            try
            {
                timer.Enabled = true;

                // set this before task is awaited to ensure the delay remains valid
                showWaitingPlaceHolder = true;

                return await task;
            }
            finally
            {
                showWaitingPlaceHolder = false;
                OnApiStatusUpdate?.Invoke(this, ApiCallStatus.Complete);
            }
        }
    }
}
