/*
 * A button card holder that styles the inherited Title as an empty, title-size, medium-weight
 * white text and removes the card's image.
 */
using System;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class FindActivityCardLayoutTwo : ButtonCardViewHolder
    {
        public FindActivityCardLayoutTwo(View itemView, Action<int> listener) : base(itemView, listener)
        {
            FontHelper.SetStyle(
                itemView.Context,
                Title,
                string.Empty,
                FontSizeType.Title,
                FontFaceType.Medium,
                ColorHelper.WhiteHexFFFFFF);

            var imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            // Gone, unlike Invisible, frees the image's space so the remaining content closes up.
            imageView.Visibility = ViewStates.Gone;
        }
    }
}
