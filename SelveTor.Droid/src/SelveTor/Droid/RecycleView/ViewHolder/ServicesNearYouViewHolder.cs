/*
 * Holds the views of one nearby-service row: a single-click root layout, a type icon and five text
 * views for title, opening label, opening time, location type and distance. The constructor looks
 * each view up once and gives each text view its own size, weight and colour through FontHelper
 * with empty text, leaving content to be written through the public readonly fields when a row is
 * bound. The event handler is passed to the base class constructor unchanged.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ServicesNearYouViewHolder : RecyclerViewHolderBase
    {
        public readonly LinearLayoutSingleClick linear_layout_services_near_you;
        public readonly ImageView image_view_type;

        public readonly TextviewPrimary text_view_title;
        public readonly TextviewPrimary text_view_open_title;
        public readonly TextviewPrimary text_view_open_time;
        public readonly TextviewPrimary text_view_location_type;
        public readonly TextviewPrimary text_view_distance;
        public ServicesNearYouViewHolder(View view, EventHandler handler) : base(view, handler)
        {
            // The fields are readonly, so they point at the same views for the holder's whole life
            // even as rows are rebound.
            linear_layout_services_near_you = view.FindViewById<LinearLayoutSingleClick>(Resource.Id.linear_layout_services_near_you);

            image_view_type = view.FindViewById<ImageView>(Resource.Id.image_view_types);

            text_view_title = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_title);
            FontHelper.SetStyle(view.Context, text_view_title, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D, null, false);
            text_view_open_title = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_title);
            FontHelper.SetStyle(view.Context, text_view_open_title, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Medium, ColorHelper.DarkGreyHex6C6C6C, null, false);
            text_view_open_time = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_time);
            FontHelper.SetStyle(view.Context, text_view_open_time, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C, null, false);
            text_view_location_type = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_location_type);
            FontHelper.SetStyle(view.Context, text_view_location_type, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Medium, ColorHelper.RMGreyHex404044, null, false);
            text_view_distance = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_distance);
            // Distance is the only text styled with the red constant; the location type uses a
            // darker grey constant than the opening texts.
            FontHelper.SetStyle(view.Context, text_view_distance, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Regular, ColorHelper.RedHexD40918, null, false);
        }
    }
}
