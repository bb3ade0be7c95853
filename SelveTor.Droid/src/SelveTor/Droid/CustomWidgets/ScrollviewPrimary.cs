/*
 * Scroll view that hides the soft keyboard as soon as the user touches or scrolls it. A flag
 * limits this to one dismiss call per gesture: Down, Move or Scroll dismisses and sets the flag,
 * while Up, Cancel or Outside clears it for the next gesture. Every event still goes to the base
 * scroll view, so scrolling itself is not affected.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.CustomWidgets
{
    public class ScrollviewPrimary: ScrollView
    {
        private readonly Context _context;
        /// <summary>
        /// True from the first dismiss in a gesture until that gesture ends.
        /// </summary>
        private bool _keyboardIsHidden = false;

        /// <summary>
        /// This constructor leaves _context null, so the Activity check below fails and the
        /// keyboard is never dismissed for such instances.
        /// </summary>
        public ScrollviewPrimary(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public ScrollviewPrimary(Context context) : base(context)
        {
            _context = context;
        }

        public ScrollviewPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
        }

        public ScrollviewPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
        }

        public ScrollviewPrimary(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            _context = context;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                case MotionEventActions.Scroll:
                    if (!_keyboardIsHidden)
                    {
                        // If the context is not an Activity the flag stays false, so every later
                        // Move repeats this check without effect.
                        if (_context is Android.App.Activity activity)
                        {
                            _keyboardIsHidden = true;
                            KeyboardHelper.DismissKeyboard(activity);
                        }
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                case MotionEventActions.Outside:
                    _keyboardIsHidden = false;
                    break;
                default:
                    break;
            }

            // The event is passed on whatever its action, so this override only adds the keyboard
            // side effect.
            return base.OnTouchEvent(e);
        }
    }
}
