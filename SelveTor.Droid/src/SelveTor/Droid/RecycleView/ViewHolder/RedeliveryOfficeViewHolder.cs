/*
 * Shows the branch the user has already chosen, under a fixed location-selected heading. It looks
 * up the same view ids as RedeliveryOfficeHolder but styles through the activity, and it uses
 * smaller text for the opening label, time and distance. It has no checkbox or container field,
 * and its values start empty for binding code to fill.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryOfficeViewHolder : RecyclerViewHolderBase
    {
        #region Contructor
        /// <summary>
        /// These readonly fields sit inside the constructor region but are plain fields, assigned
        /// once in the constructor below.
        /// </summary>
        public readonly ImageView iv_type;
        public readonly TextviewPrimary tv_title;
        public readonly TextviewPrimary tv_opening;
        public readonly TextviewPrimary tv_time;
        public readonly TextviewPrimary tv_distance;

        public RedeliveryOfficeViewHolder(Android.App.Activity activity, View view) : base(view)
        {
            // The heading is the only view given fixed text. It is a local and not exposed, so its
            // text stays as set here.
            var textView__latest_information = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_latest_informatoion);
            FontHelper.SetStyle(activity, textView__latest_information, StringResource.location_selected, FontSizeType.Large, FontFaceType.Semibold, ColorHelper.BlackHex2A2A2D);

            iv_type = view.FindViewById<ImageView>(Resource.Id.image_view_type);

            tv_title = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_title);
            FontHelper.SetStyle(activity, tv_title, string.Empty, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.BlackHex2A2A2D);
            tv_opening = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_title);
            FontHelper.SetStyle(activity, tv_opening, string.Empty, FontSizeType.Small, FontFaceType.Semibold, ColorHelper.ClearHex00FFFFFF);
            tv_time = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_time);
            FontHelper.SetStyle(activity, tv_time, string.Empty, FontSizeType.Small, FontFaceType.Regular, ColorHelper.ClearHex00FFFFFF);
            tv_distance = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_distance);
            FontHelper.SetStyle(activity, tv_distance, string.Empty, FontSizeType.Small, FontFaceType.Regular, ColorHelper.RedHexD40918);
        }
        #endregion
    }
}
