/*
 * Holds one selectable branch row of the redelivery office list. The constructor looks up the row
 * container, the type icon, the checkbox and five text views. It styles each text view with empty
 * text using the view's context, leaving the text to the binding code. The text views differ only
 * in weight and color, and the distance gets its own color.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryOfficeHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// All view fields are readonly and set once here, so a holder stays tied to the views of
        /// the row it was created for.
        /// </summary>
        public readonly LinearLayoutSingleClick linear_layout_post_office_branches;
        public readonly ImageView image_view_type;
        public readonly TextviewPrimary text_view_title;
        public readonly TextviewPrimary text_view_open_title;
        public readonly TextviewPrimary text_view_open_time;
        public readonly TextviewPrimary text_view_branch_get_directions;
        public readonly TextviewPrimary text_view_distance;
        public readonly CheckboxPrimaryBlack checkbox_selected_branch;
        /// <summary>
        /// Selection flag for the row. Nothing in this class sets or reads it, so it starts false
        /// and changes only when outside code assigns it.
        /// </summary>
        public bool isSelected;

        public RedeliveryOfficeHolder(View view) : base(view)
        {
            linear_layout_post_office_branches = view.FindViewById<LinearLayoutSingleClick>(Resource.Id.linear_layout_post_office_branches);
            image_view_type = view.FindViewById<ImageView>(Resource.Id.image_view_type);
            text_view_title = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_title);
            FontHelper.SetStyle(view.Context, text_view_title, string.Empty, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.BlackHex2A2A2D);
            text_view_open_title = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_title);
            FontHelper.SetStyle(view.Context, text_view_open_title, string.Empty, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.DarkGreyHex6C6C6C);
            text_view_open_time = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_open_time);
            FontHelper.SetStyle(view.Context, text_view_open_time, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            text_view_branch_get_directions = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_branch_get_directions);
            FontHelper.SetStyle(view.Context, text_view_branch_get_directions, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            text_view_distance = view.FindViewById<TextviewPrimary>(Resource.Id.text_view_distance);
            FontHelper.SetStyle(view.Context, text_view_distance, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.RedHexD40918);
            // The checkbox is looked up but not styled or wired here; its checked state and click
            // handling are left to outside code.
            checkbox_selected_branch = view.FindViewById<CheckboxPrimaryBlack>(Resource.Id.checkbox_selected_branch);
        }
    }
}
