/*
 * Draws a divider drawable over the RecyclerView below each attached child view except the last
 * one, across the width between the list's left and right padding.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;

namespace SelveTor.Droid.General
{
    public class DividerExceptLastItemDecorator : RecyclerView.ItemDecoration
    {
        private readonly Drawable _divider;
        public DividerExceptLastItemDecorator(Drawable divider)
        {
            _divider = divider;
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            var left = parent.PaddingLeft;
            var right = parent.Width - parent.PaddingRight;
            var childCount = parent.ChildCount;
            // The bound childCount - 2 skips the last attached child. With 3 children, dividers go
            // under children 0 and 1, and with 0 or 1 children the loop does not run.
            for (int i = 0; i <= childCount - 2; i++)
            {
                var child = parent.GetChildAt(i);
                RecyclerView.LayoutParams layoutParams = (RecyclerView.LayoutParams)child?.LayoutParameters;
                if (layoutParams != null)
                {
                    // Example: a child bottom of 200, a bottom margin of 8 and a divider
                    // IntrinsicHeight of 2 give bounds from 208 to 210.
                    var top = child.Bottom + layoutParams.BottomMargin;
                    var bottom = top + _divider.IntrinsicHeight;

                    _divider.SetBounds(left, top, right, bottom);
                    _divider.Draw(c);
                }
            }
        }
    }
}
