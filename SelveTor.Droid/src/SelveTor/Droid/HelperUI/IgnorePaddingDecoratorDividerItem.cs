/*
 * Draws the divider drawable across the RecyclerView's full width, ignoring its padding, under
 * each attached child except the last. It is drawn over the rows and given no space of its own.
 */
namespace SelveTor.Droid.HelperUI
{
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using AndroidX.RecyclerView.Widget;

    internal class IgnorePaddingDecoratorDividerItem : RecyclerView.ItemDecoration
    {
        private readonly Drawable _divider;

        public IgnorePaddingDecoratorDividerItem(Context context)
        {
            _divider = context.GetDrawable(Resource.Drawable.divider);
        }

        public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
        {
            int left = 0;
            int right = parent.Width;

            int childCount = parent.ChildCount;
            // Stopping at childCount - 1 skips the last attached child, which need not be the
            // adapter's last item. With zero or one child, nothing is drawn.
            for (var i = 0; i < childCount - 1; i++)
            {
                var child = parent.GetChildAt(i);
                if (child?.LayoutParameters is RecyclerView.LayoutParams prams)
                {
                    // For a child bottom of 200, a margin of 8 and a 2 px drawable, the divider
                    // spans 208 to 210.
                    var top = child.Bottom + prams.BottomMargin;
                    var bottom = top + _divider.IntrinsicHeight;
                    _divider.SetBounds(left, top, right, bottom);
                    _divider.Draw(canvas);
                }
            }
        }
    }
}
