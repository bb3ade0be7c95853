/*
 * Adapts one back-press Action both to the platform OnBackInvokedCallback and to AndroidX's
 * OnBackPressedCallback, so DeviceBackButtonHelper can register it on either dispatcher; a null
 * action makes a back press do nothing.
 */
using AndroidX.Activity;
using Android.Window;
using Java.Lang;


namespace SelveTor.Droid.HelperGeneral
{
    internal class BackInvokedCallbackHelper : Java.Lang.Object, IOnBackInvokedCallback
    {
        private System.Action backClickedAction;

        public BackInvokedCallbackHelper(System.Action backClickedAction)
        {
            this.backClickedAction = backClickedAction;
        }

        public void OnBackInvoked()
        {
            backClickedAction?.Invoke();
        }
    }

    internal class BackPressedCallbackHelper : OnBackPressedCallback
    {
        private System.Action backClickedAction;

        /// <summary>
        /// The dispatcher does not call a callback that was created with enabled set to false.
        /// </summary>
        public BackPressedCallbackHelper(System.Action backClickedAction,  bool enabled = true) : base(enabled)
        {
            this.backClickedAction = backClickedAction;
        }

        public override void HandleOnBackPressed()
        {
            backClickedAction?.Invoke();
        }
    }
}
