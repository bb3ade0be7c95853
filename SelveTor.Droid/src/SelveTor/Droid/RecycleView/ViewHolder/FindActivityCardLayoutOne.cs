/*
 * A button card holder whose constructor restyles the inherited Title, after the base constructor
 * has run, as a title-size, medium-weight white font with empty text.
 */
using System;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class FindActivityCardLayoutOne : ButtonCardViewHolder
    {
        public FindActivityCardLayoutOne(View itemView, Action<int> listener) : base(itemView, listener)
        {
            FontHelper.SetStyle(
                itemView.Context,
                Title,
                string.Empty,
                FontSizeType.Title,
                FontFaceType.Medium,
                ColorHelper.WhiteHexFFFFFF);
        }
    }
}
