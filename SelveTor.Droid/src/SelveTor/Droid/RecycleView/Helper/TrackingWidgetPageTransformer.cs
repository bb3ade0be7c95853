/*
 * Shifts ViewPager2 pages sideways by an amount proportional to their position, so that part of
 * the neighbouring page shows. The offset is converted from dp to pixels once.
 */
using Android.Content;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.Helper
{
    public class TrackingWidgetPageTransformer : Java.Lang.Object, ViewPager2.IPageTransformer
    {
        private int _offset;

        public TrackingWidgetPageTransformer(Context context, int offset)
        {
            _offset = context.DensityToPixels(offset);
        }
        public void TransformPage(View view, float position)
        {
            // For example, with an offset of 20 px, the current page (position 0) stays put and
            // the next page (position 1) moves 20 px left.
            view.TranslationX = -(_offset * position); //offset < 0 -> shows next item
        }
    }
}
