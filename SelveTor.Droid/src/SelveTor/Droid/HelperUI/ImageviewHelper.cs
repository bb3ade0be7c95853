/*
 * ImageView helpers: find a drawable's resource id from its field name by reflection, tint an icon
 * with a colour filter, and set an image with an optional tint and click action.
 */
using System;
using Android.Graphics;
using Android.Widget;

namespace SelveTor.Droid.HelperUI
{
    internal static class ImageviewHelper
    {
        public static bool ImageExists(string name, out int? imageResourceId)
        {
            // GetField finds only a public static field with exactly this name. No such field, or
            // a value that does not parse as an integer, gives false and a null id.
            var fieldInfo = typeof(_Microsoft.Android.Resource.Designer.ResourceConstant.Drawable).GetField(name);
            if (fieldInfo != null)
            {
                var value = fieldInfo.GetValue(null);
                if (value != null && int.TryParse(value.ToString(), out int resourceId))
                {
                    imageResourceId = resourceId;
                    return true;
                }

            }

            imageResourceId = null;
            return false;
        }

        public static void TintIcon(this ImageView iv, Color color)
        {
            // The colour filter stays on the view, so an image set later without a tint is still
            // drawn tinted.
            iv.SetColorFilter(color);
        }

        /// <summary>
        /// Each call with helpAction adds another handler, so reusing the view, for example in a
        /// recycled row, fires every earlier action too.
        /// </summary>
        public static void SetImageResource(this ImageView iv, int resId, Color? tintColor = null, Action helpAction = null)
        {
            iv.SetImageResource(resId);

            if (tintColor.HasValue)
            {
                TintIcon(iv, tintColor.Value);
            }

            if (helpAction != null)
            {
                iv.Click += (_, _) => helpAction();
            }
        }
    }
}
