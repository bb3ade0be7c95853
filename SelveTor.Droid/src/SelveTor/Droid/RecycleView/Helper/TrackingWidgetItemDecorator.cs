/*
 * Leaves a gap after each item in a RecyclerView by adding space on its right side. The gap is
 * given in dp and converted to pixels once, in the constructor.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.Helper
{
    public class TrackingWidgetItemDecorator : RecyclerView.ItemDecoration
    {
        private int _offset;

        public TrackingWidgetItemDecorator(Context context, int offset)
        {
            _offset = context.DensityToPixels(offset);
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            // Only the right edge is set; the other three sides are left as RecyclerView supplied
            // them.
            outRect.Right = _offset;
        }
    }
}
