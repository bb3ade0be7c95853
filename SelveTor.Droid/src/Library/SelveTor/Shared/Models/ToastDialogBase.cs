/*
 * Runs toasts one at a time through a queue shared by every subclass. Show queues the instance and
 * tries to start the head of the queue. Each toast stays in the queue while visible, and is
 * removed only when Destroy clears the shared flag and starts the next one. Subclasses supply the
 * animations and call back into the completion and dismiss helpers below.
 */
using Library.SelveTor.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.Models
{
    public abstract class ToastDialogBase : Java.Lang.Object
    {
        /// <summary>
        /// A single static flag shared by all toast subclasses, so only one toast of any kind is on
        /// screen at a time.
        /// </summary>
        protected static bool isShowing = false;

        protected const int ToastAnimationEnterMillis = 1000;
        protected const int ToastAnimationExitMillis = 500;
        protected const int ToastShowForMillis = 5000;
        protected const int ToastSeparationMillis = 1000;

        /// <summary>
        /// The head of this list is the toast on screen, or the one about to be shown.
        /// </summary>
        protected static List<ToastDialogBase> ToastQueue = new System.Collections.Generic.List<ToastDialogBase>();

        private Action _tapAction;
        private Action _dismissAction;

        protected string Title;
        protected string Message;
        /// <summary>
        /// Stops a second dismiss, for example a tap arriving after the timed dismiss, from running
        /// the dismiss action twice.
        /// </summary>
        protected bool IsDismissing;

        protected abstract void ShowToastAnimationStart();
        protected abstract void HideToastAnimationStart(object sender, EventArgs e);

        protected abstract void Dismiss();

        protected abstract void ShowImmediately();

        protected ToastDialogBase(string title, string message, System.Action tapAction, System.Action dismissAction = null)
        {
            _tapAction = tapAction;
            _dismissAction = dismissAction;
            Title = title;
            Message = message;
        }

        public void Show()
        {
            // Calling Show again on a queued instance does not queue it twice.
            if (!ToastQueue.Contains(this))
            {
                ToastQueue.Add(this);
            }

            ShowNextToast();
        }

        protected void Tap()
        {
            _tapAction?.Invoke();
        }

        /// <summary>
        /// Runs the caller's dismiss action before the subclass Dismiss. If either throws, the
        /// toast is torn down at once so the queue does not stall.
        /// </summary>
        protected void DismissThenDestroy()
        {
            if (IsDismissing)
            {
                return;
            }

            IsDismissing = true;

            try
            {
                _dismissAction?.Invoke();
                Dismiss();
            }
            catch (Exception)
            {
                Destroy(true);
            }
        }

        /// <summary>
        /// Clears the shared flag before calling ShowNextToast, which otherwise returns without
        /// doing anything. Passing false removes the toast without starting the next one.
        /// </summary>
        protected virtual void Destroy(bool showNextToast)
        {
            if (ToastQueue != null && ToastQueue.Contains(this))
            {
                ToastQueue.Remove(this);
            }

            isShowing = false;
            _tapAction = null;
            _dismissAction = null;

            if (showNextToast)
            {
                ShowNextToast();
            }
        }

        /// <summary>
        /// Keeps the toast visible for 5000 ms after its enter animation ends, then starts the
        /// dismiss.
        /// </summary>
        protected void ShowToastAnimationComplete(object sender, EventArgs e)
        {
            DelayHelper.Delay(ToastShowForMillis, () =>
            {
                DismissThenDestroy();
            });
        }

        protected void HideToastAnimationComplete()
        {
            Destroy(true);
        }

        /// <summary>
        /// Waits 1000 ms before showing, so consecutive toasts are separated. The flag is set
        /// before the delay, so Show calls made in that gap only queue.
        /// </summary>
        private static void ShowNextToast()
        {
            if (isShowing)
            {
                return;
            }

            var nextToast = ToastQueue?.FirstOrDefault();
            if (nextToast != null)
            {
                isShowing = true;

                DelayHelper.Delay(ToastSeparationMillis, () =>
                {
                    nextToast?.ShowImmediately();
                });
            }
        }
    }
}
