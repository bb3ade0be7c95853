/*
 * Sends the device back action to a given Action. On Android 13 and later it registers a
 * BackInvokedCallbackHelper with the platform dispatcher. On earlier versions it adds a
 * BackPressedCallbackHelper to the AndroidX dispatcher of a ComponentActivity. The helper keeps
 * whichever callback it created, and RemoveCallbacks takes off that same instance.
 */
using Android.Views;
using AndroidX.Activity;
using AndroidX.Activity.Result.Contract;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Interfaces;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperUI;
using System;
using Java.Lang;
using Android.Window;
using Android.OS;

namespace SelveTor.Droid.HelperGeneral
{
    internal class DeviceBackButtonHelper
    {
        Android.App.Activity activity;
        private BackInvokedCallbackHelper? backInvokedCallback;
        private BackPressedCallbackHelper? backPressedCallback;

        public DeviceBackButtonHelper(Android.App.Activity activity) { 
            this.activity = activity;
        }

        public void RegisterCallback(Action OnBackClicked)
        {

            // The registered callback is kept in a field.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu))
            {
                backInvokedCallback = new BackInvokedCallbackHelper(OnBackClicked);
                activity?.OnBackInvokedDispatcher?.RegisterOnBackInvokedCallback(
                    0, //OnBackInvokedDispatcher.PRIORITY_DEFAULT,
                    backInvokedCallback);
            }
            else
            {
                // Before Android 13, an activity that is not a ComponentActivity gets no callback
                // at all.
                if (activity is AndroidX.Activity.ComponentActivity)
                {
                    var castActivity = activity as AndroidX.Activity.ComponentActivity;
                    // Any earlier callback is removed first, so repeated calls leave a single
                    // active callback.
                    backPressedCallback?.Remove();
                    backPressedCallback = new BackPressedCallbackHelper(OnBackClicked);
                    castActivity?
                    .OnBackPressedDispatcher?
                    .AddCallback(
                        backPressedCallback
                        );
                }
            }
        }

        /// <summary>
        /// Removes the stored callbacks. The argument is not consulted, and a second
        /// call does nothing.
        /// </summary>
        public void RemoveCallbacks(Action backClickedAction)
        {
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu) && backInvokedCallback != null)
            {
                activity?.OnBackInvokedDispatcher?.UnregisterOnBackInvokedCallback(
                backInvokedCallback
                );
                backInvokedCallback = null;
            }
            // Runs on every API level; Remove detaches the AndroidX callback from its dispatcher.
            backPressedCallback?.Remove();
            backPressedCallback = null;
        }
    }
}
