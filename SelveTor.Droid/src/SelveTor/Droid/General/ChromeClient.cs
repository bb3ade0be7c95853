/*
 * A web chrome client that shows a page's full-screen custom view, such as a video, on top of the
 * activity's decor view. OnShowCustomView saves the current system UI flags, forces landscape,
 * adds the view over everything and applies fixed flags. OnHideCustomView removes the view,
 * restores the saved flags, forces portrait and notifies the page through the stored callback.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace SelveTor.Droid.General
{
    public class ChromeClient : WebChromeClient
    {
        private View mCustomView;
        private ICustomViewCallback mCustomViewCallback;
        private int mOriginalSystemUiVisibility;
        private View decorView;

        /// <summary>
        /// Held weakly so the client does not keep the activity alive; each use checks the property
        /// for null.
        /// </summary>
        private WeakReference<Activity> _activity;
        private Activity Activity
        {
            get
            {
                Activity activity;
                if (_activity != null && _activity.TryGetTarget(out activity))
                {
                    return activity;
                }
                return null;
            }
            set
            {
                _activity = new WeakReference<Activity>(value);
            }
        }
        public ChromeClient(Activity activity)
        {
            this.Activity = activity;
            decorView = activity.Window.DecorView;
        }

        [Obsolete]
        public override void OnHideCustomView()
        {
            ((FrameLayout)decorView).RemoveView(mCustomView);
            mCustomView = null;
            decorView.SystemUiVisibility = (StatusBarVisibility)mOriginalSystemUiVisibility;
            if (Activity != null)
            {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
            }
            // Needs an earlier OnShowCustomView; otherwise the stored callback is null and this
            // call throws.
            mCustomViewCallback.OnCustomViewHidden();
            mCustomViewCallback = null;
            return;
        }

        [Obsolete]
        public override void OnShowCustomView(View paramView, ICustomViewCallback paramCustomViewCallback)
        {
            // A second show request while a view is up hides the current view and returns without
            // showing the new one.
            if (mCustomView != null)
            {
               
                OnHideCustomView();
                return;
            }
            mCustomView = paramView;
            mOriginalSystemUiVisibility = (int)decorView.SystemUiVisibility;
            
            
            if (Activity != null)
            {
               Activity.RequestedOrientation = ScreenOrientation.Landscape;
                
            }
            
            mCustomViewCallback = paramCustomViewCallback;
            ((FrameLayout)decorView).AddView(mCustomView, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            // The flags just read are overwritten at once by a fixed value, so earlier flags are
            // not kept; one more bit is then OR'd in before the flags are applied.
            int mUIFlag = (int)decorView.SystemUiVisibility; mUIFlag = 3846;
            mUIFlag |= 256;
            decorView.SystemUiVisibility = (StatusBarVisibility)mUIFlag;
        }
    }
}
