/*
 * Holds the views of one address row in a recycler list. The constructor finds the row layout and
 * seven text fields in the inflated item, gives each text field the same style, and routes taps on
 * the whole item to a position callback. The fields are public and readonly, so the adapter writes
 * the address text after construction; the holder sets none itself.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    class MyAccountAddressViewHolder : RecyclerViewHolderBase
    {
        public readonly LinearLayout ll_my_account_address;
        public readonly TextviewPrimary tv_flat_name, tv_street, tv_city, tv_property_name, tv_county, tv_country, tv_postcode;

        /// <summary>
        /// The base class receives null for its handler, so row taps reach the caller only through
        /// clickListener below.
        /// </summary>
        public MyAccountAddressViewHolder(View view, Action<int> clickListener) : base(view, null)
        {
            ll_my_account_address = view.FindViewById<LinearLayout>(Resource.Id.ll_my_account_address);

            tv_flat_name = view.FindViewById<TextviewPrimary>(Resource.Id.tv_flat_name);
            // Each text field starts with empty text and the same size level, regular face and
            // grey, so every row looks alike until the adapter writes values.
            FontHelper.SetStyle(view.Context, tv_flat_name, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            tv_property_name = view.FindViewById<TextviewPrimary>(Resource.Id.tv_property_name);
            FontHelper.SetStyle(view.Context, tv_property_name, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            tv_street = view.FindViewById<TextviewPrimary>(Resource.Id.tv_street);
            FontHelper.SetStyle(view.Context, tv_street, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            tv_county = view.FindViewById<TextviewPrimary>(Resource.Id.tv_county);
            FontHelper.SetStyle(view.Context, tv_county, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            tv_country = view.FindViewById<TextviewPrimary>(Resource.Id.tv_country);
            FontHelper.SetStyle(view.Context, tv_country, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            tv_city = view.FindViewById<TextviewPrimary>(Resource.Id.tv_city);
            FontHelper.SetStyle(view.Context, tv_city, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            tv_postcode = view.FindViewById<TextviewPrimary>(Resource.Id.tv_postcode);
            FontHelper.SetStyle(view.Context, tv_postcode, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            // BindingAdapterPosition is read when the tap happens, so a recycled holder reports
            // the row it currently shows; it is -1 (RecyclerView.NO_POSITION) while the holder is
            // not bound.
            view.Click += (sender, e) => clickListener.Invoke(BindingAdapterPosition);
        }

        
    }
}
