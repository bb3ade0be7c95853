/*
 * Thin wrappers that read colours, dimensions and drawables from resources through ContextCompat
 * or Resources; GetDimension and GetDrawableTint are extension methods on Context.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;

namespace SelveTor.Droid.HelperGeneral
{
    static class ResourcesHelper
    {
        public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int resourceId)
        {
            return ContextCompat.GetColorStateList(context, resourceId);
        }

        /// <summary>
        /// Wraps the packed colour int returned by ContextCompat in an Android Color.
        /// </summary>
        public static Color GetColor(Context context, int resourceId)
        {
            return new Color(ContextCompat.GetColor(context, resourceId));
        }

        public static float GetDimension(this Context context, int resourceId)
        {
            return context.Resources.GetDimension(resourceId);
        }

        public static float GetDimensionInPixels(Context context, int resourceId)
        {
            // Resources.GetDimension already gives pixels for the screen's density.
            return GetDimension(context, resourceId);
        }

        public static Drawable GetDrawable(Context context, int resourceId)
        {
            return ContextCompat.GetDrawable(context, resourceId);
        }

        /// <summary>
        /// Tints the loaded drawable in place and returns that same object.
        /// </summary>
        public static Drawable GetDrawableTint(this Context context, int resourceId, Color color)
        {
            var drawable = GetDrawable(context, resourceId);
            DrawableCompat.SetTint(drawable, color);
            return drawable;
        }

    }
}
