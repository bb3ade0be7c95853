/*
 * Single-line search field on an outlined edit text with a tappable icon on the right. One of the
 * Set overloads is called after construction: the string overload can attach a clear-text watcher
 * and make IconAction empty the text, and the icon overload shows a fixed right drawable with no
 * watcher. OnTouchEvent takes every touch whose screen position falls over the right drawable,
 * runs IconAction on Up, and keeps those touches from the base edit text.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    public class SearchBar: OutlineEditTextPrimary
    {
        /// <summary>
        /// Kept so focus changes can be forwarded to it; the icon overload sets it back to null.
        /// </summary>
        private ClearTextWatcher clearTextWatcher;
        private readonly Context _context;
        /// <summary>
        /// Runs on finger-up over the right drawable; while it is null, touches on the icon are
        /// still consumed but do nothing.
        /// </summary>
        public Action IconAction = null;

        /// <summary>
        /// GetCompoundDrawables returns left, top, right, bottom, so index 2 is the right drawable.
        /// </summary>
        private const int drawableRight = 2;

        protected SearchBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public SearchBar(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public SearchBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public SearchBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            SetAllCaps(false);
            SetSingleLine(true);
            FontHelper.SetStyle(_context, this, null, FontSizeType.NEW_Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            SetHintTextColor(ColorHelper.MidGreyHex9C9C9C);
            SetCursorVisible(true);
        }

        public void Set()
        {
            Focusable = true;
            FocusableInTouchMode = true;
            // Left and right padding both use the same dimension, and vertical padding is zero.
            SetPadding((int)ResourcesHelper.GetDimension(_context, Resource.Dimension.rm_edit_text_drawable_right_space), 0, (int)ResourcesHelper.GetDimension(_context, Resource.Dimension.rm_edit_text_drawable_right_space), 0);
        }

        public void Set(string hint, bool hasClearWatch = true)
        {
            Set();

            // A null or empty hint keeps the hint already set.
            if (!string.IsNullOrEmpty(hint))
                Hint = hint;

            if (hasClearWatch)
            {
                // A new watcher and a new focus handler are added on each such call, and none
                // added earlier is removed here.
                clearTextWatcher = new ClearTextWatcher(_context, this, Resource.Drawable.icon_clear);
                AddTextChangedListener(clearTextWatcher);

                IconAction = new Action(() =>
                {
                    Text = string.Empty;
                });

                // The field is read at each focus change, so the null-conditional skips the call
                // once the field has been cleared.
                FocusChange += (sender, e) =>
                {
                    clearTextWatcher?.FocusChanged(HasFocus);
                };
            }
        }

        public void Set(int rightIconResourceId, string hint = null)
        {
            // Passing false attaches no watcher and leaves IconAction unchanged, so the caller
            // sets what the icon does.
            Set(hint, false);

            // Wraps the icon with 5 px of inset on each side.
            InsetDrawable insetDrawable = new InsetDrawable(ResourcesHelper.GetDrawable(_context, rightIconResourceId), 5, 5, 5, 5);
            SetCompoundDrawablesWithIntrinsicBounds(null, null, insetDrawable, null);
            clearTextWatcher = null;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Down and Move over the icon are also consumed; returning true for Down keeps the
            // matching Up coming to this view.
            if (GetCompoundDrawables()[drawableRight] != null && IsTouchUpInsideView(this, (int)e.RawX, (int)e.RawY))
            {
                if (e.Action == MotionEventActions.Up)
                {
                    IconAction?.Invoke();
                }
                return true;
            };

            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// This tests position only, not the action. Example: with a screen right edge of 1000 and an icon 48 wide,
        /// X from 942 to 1010 passes. Y passes from 10 px above the view's screen top to 10 px
        /// below its bottom.
        /// </summary>
        private bool IsTouchUpInsideView(View view, int rx, int ry)
        {
            int[] location = new int[2];
            // Screen coordinates are used because the caller passes RawX and RawY, which are
            // relative to the screen, not the view.
            view.GetLocationOnScreen(location);
            int y = location[1];
            int right = location[0] + view.Width;
            int height = view.Height;
            int touchFuzzPx = 10;

            // The left limit is the view's right edge minus the drawable's bounds width, so right
            // padding is not taken into account.
            bool withinX = rx + touchFuzzPx >= right - GetCompoundDrawables()[2].Bounds.Width() && rx <= right + touchFuzzPx;
            bool withinY = ry + touchFuzzPx >= y && ry <= y + height + touchFuzzPx;

            if (!withinX)
                return false;

            if (!withinY)
                return false;

            return true;
        }

        internal void SetAccRequired()
        {
            // Replaces any accessibility delegate set on this view before.
            SetAccessibilityDelegate(new Accessibility.RequiredEditTextAccDelegate());
        }
    }
}
