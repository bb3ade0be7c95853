/*
 * Shows and hides the soft keyboard through the system InputMethodManager and estimates whether it
 * is open. DismissKeyboard moves focus to a placeholder view, hides the keyboard for the focused
 * window, then clears focus from EditTexts. The public Show and Hide work on one given EditText
 * and return at once when the context or view is null. Exceptions from the input manager are
 * caught and their stack traces written to the console.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace SelveTor.Droid.HelperGeneral
{
    public class KeyboardHelper
    {
        public static void DismissKeyboard(Activity activity)
        {
            // Focusing the placeholder first gives Hide a CurrentFocus whose window token it can
            // use; if the layout lacks that id, Hide uses whatever view already holds focus.
            activity?.FindViewById<EditText>(Resource.Id.dummyFoucusViewSoKeyboardIsClosedByDefault)?.RequestFocus();

            Hide(activity);

            if (activity.Window.DecorView.RootView is ViewGroup rootViewGrp)
            {
                // Only direct children of the root view are checked, so EditTexts nested in other
                // layouts keep their focus.
                for (var i = 0; i < rootViewGrp.ChildCount; i++)
                {
                    if (rootViewGrp.GetChildAt(i) is EditText et)
                    {
                        et?.ClearFocus();
                    }
                }
            }
        }

        private static void Hide(Activity activity)
        {
            try
            {
                InputMethodManager inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);

                // With no focused view there is no window token to pass, so the keyboard is left
                // as it is.
                if (activity.CurrentFocus != null)
                {
                    inputMethodManager?.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, 0);
                }

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("KeyboardShowHide/Hide(a): " + ex.StackTrace);
            }
        }


        public static bool IsKeyboardVisible(Activity activity)
        {
            Android.Graphics.Rect r = new Android.Graphics.Rect();

            //r will be populated with the coordinates of your view that area still visible.
            activity.Window.DecorView.GetWindowVisibleDisplayFrame(r);
            var height = activity.Window.DecorView.RootView.Height;

            // The keyboard counts as visible when more than a quarter of the root height is hidden
            // below the visible frame: with height 2000 and r.Bottom 1200, 800 > 500 gives true;
            // with r.Bottom 1900, 100 > 500 gives false.
            return (height - r.Bottom) > (height / 4);
        }

        /// <summary>
        /// Shows the android inputview
        /// <param name="et">An edit text, the requested focus is set to this view</param>
        /// </summary>
        public static void Show(Context context, EditText et)
        {
            if (context == null || et == null)
            {
                return;
            }

            try
            {
                // Focus is requested first and the show call is deferred by 500 ms through
                // DelayHelper.
                et.RequestFocus();

                var imm = context.GetSystemService(Context.InputMethodService);
                var inputManager = imm as InputMethodManager;
                if (inputManager != null)
                {
                    Library.SelveTor.Shared.Helper.DelayHelper.Delay(500,
                        () => { inputManager.ShowSoftInput(et, 0); });
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Show keyboard et: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Hides the android inputview
        /// <param name="et">An edit text, the requested focus is set to this view</param>
        /// </summary>
        public static void Hide(Context context, EditText et)
        {
            if (context == null || et == null)
            {
                return;
            }

            try
            {

                InputMethodManager inputManager = context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                if (inputManager != null)
                {
                    // Uses the EditText's own window token, so the view does not need focus for
                    // the keyboard to hide.
                    inputManager.HideSoftInputFromWindow(et.WindowToken, 0);
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Hide Keyboard et: " + ex.StackTrace);
            }
        }
    }
}
