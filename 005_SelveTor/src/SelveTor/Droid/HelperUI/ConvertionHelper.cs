using Android.Content;
using Android.Util;

namespace SelveTor.Droid.HelperUI
{
    public static class ConvertionHelper
    {
        /// <summary>
        /// Converts density-independent pixels to pixels on this device's screen.
        /// </summary>
        public static float DensityToPixels(Context context, float densityPixels)
        {
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, densityPixels, context.Resources.DisplayMetrics);
        }
    }
}
