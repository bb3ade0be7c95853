/*
 * Shows a small clear icon at the right end of an EditText while the field has focus and holds
 * text, and removes it otherwise. As a text watcher, AfterTextChanged updates the icon on every
 * edit. FocusChanged and HideClearDrawable are not hooked up here: the owning code must call them
 * from its own focus and reset handling, or the icon would linger after focus moves away.
 */
using Android.Content;
using Android.Text;
using Android.Widget;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.General
{
    public class ClearTextWatcher : Java.Lang.Object, ITextWatcher, INoCopySpan
    {
        readonly EditText et;
        readonly Android.Graphics.Drawables.InsetDrawable clearDrawable;

        /// <summary>
        /// When drawableId is null the red small cancel drawable is used. Either way it is wrapped
        /// in an InsetDrawable with a 3-pixel inset on each side.
        /// </summary>
        public ClearTextWatcher(Context context, EditText et, int? drawableId = null)
        {
            this.et = et;
            if (drawableId != null)
            {
                clearDrawable = new Android.Graphics.Drawables.InsetDrawable(ResourcesHelper.GetDrawable(context, drawableId.Value), 3, 3, 3, 3);
            }
            else
                clearDrawable = new Android.Graphics.Drawables.InsetDrawable(ResourcesHelper.GetDrawable(context, Resource.Drawable.ic_clear_cancel_small_red), 3, 3, 3, 3);
        }

        /// <summary>
        /// On gaining focus the icon appears only for non-empty text. Losing focus clears all four
        /// compound drawables, not just the right one.
        /// </summary>
        internal void FocusChanged(bool hasFocus)
        {
            if (hasFocus)
                et?.SetCompoundDrawablesWithIntrinsicBounds(null, null, et.Text.Length == 0 ? null : clearDrawable, null);
            else
                et?.SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);
        }

        /// <summary>
        /// Focus is cleared before the drawables are removed.
        /// </summary>
        internal void HideClearDrawable()
        {
            et?.ClearFocus();
            et?.SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);
        }

        /// <summary>
        /// Acts only while focused, so text set on an unfocused field does not bring the icon back.
        /// </summary>
        void ITextWatcher.AfterTextChanged(IEditable s)
        {
            if (et.HasFocus)
            {
                et?.SetCompoundDrawablesWithIntrinsicBounds(null, null, s.Length() == 0 ? null : clearDrawable, null);
            }
        }

        void ITextWatcher.BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }
        void ITextWatcher.OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count) { }
    }
}
