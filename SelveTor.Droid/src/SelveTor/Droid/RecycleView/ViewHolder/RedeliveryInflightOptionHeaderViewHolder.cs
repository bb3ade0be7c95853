/*
 * Builds the header row of the in-flight redelivery option list. The row stacks a caller-supplied
 * title, the tracking number, a day picker, the option table title and a block describing an
 * existing request. The constructor looks up each view once, gives labels fixed text and styling,
 * and leaves every value field empty for the code that binds the row. Only the views kept as
 * public fields can be changed after construction; the labels are locals and keep the text set
 * here.
 */
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryInflightOptionHeaderViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// These fields are public so binding code can fill values and show or hide parts of the
        /// header. Each is assigned once in the constructor.
        /// </summary>
        public LinearLayout ll_root;
        public LinearLayout ll_existing_request;
        public EditTextPrimary picker_et_choose_day;
        public TextviewPrimary tv_tracking_number_value;
        public TextviewPrimary tv_table_title;
        public TextviewPrimary tv_requested_day_value;
        public TextviewPrimary tv_requested_option_value;
        public ImageView image_view_choose_day;

        #region Constructor
        public RedeliveryInflightOptionHeaderViewHolder(View itemView, Android.App.Activity activity, string title) : base(itemView)
        {
            ll_root = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            //Modify Request
            var tv_redelivery_option_request_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_redelivery_option_request_label);
            // The title argument is the only caller-controlled text in this header. It is passed
            // to FontHelper unchanged as this label's text.
            FontHelper.SetStyle(activity, tv_redelivery_option_request_label, title, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            //Tracking Number
            var tv_tracking_number_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_tracking_number_label);
            FontHelper.SetStyle(activity, tv_tracking_number_label, StringResource.tracking_number, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            tv_tracking_number_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_tracking_number_value);
            // The tracking number value uses a larger size and a different color than its label,
            // and it starts empty.
            FontHelper.SetStyle(activity, tv_tracking_number_value, string.Empty, Library.SelveTor.Portable.Enums.FontSizeType.Large, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            //Modify Date Picker
            var tv_choose_date_preference_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_choose_date_preference_label);
            FontHelper.SetStyle(activity, tv_choose_date_preference_label, StringResource.choose_a_day_that_suits_you, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            image_view_choose_day = itemView.FindViewById<ImageView>(Resource.Id.image_view_choose_day);
            // The arrow image sits beside picker_et_choose_day. No click or text handling is
            // attached to either view here, so the picker's behavior comes from outside this
            // class.
            ImageviewHelper.SetImageResource(image_view_choose_day, Resource.Drawable.icon_arrow_updown, ColorHelper.ClearHex00FFFFFF);
            picker_et_choose_day = itemView.FindViewById<EditTextPrimary>(Resource.Id.picker_et_choose_day);

            //Option table title
            var tableView = itemView.FindViewById<LinearLayout>(Resource.Id.tableView);
            // The option table area gets its own background color, distinct from ll_root's.
            tableView.SetBackgroundColor(ColorHelper.OffWhiteHexF7F7F7);
            tv_table_title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_table_title);
            FontHelper.SetStyle(activity, tv_table_title, StringResource.choose_your_preferred_option_for_, Library.SelveTor.Portable.Enums.FontSizeType.Small, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            //Already have a upcoming redelivery request
            ll_existing_request = itemView.FindViewById<LinearLayout>(Resource.Id.ll_existing_request);
            // The existing-request block gets a dark background with white text. Its visibility is
            // not changed here, so whoever binds the header decides whether it shows.
            ll_existing_request.SetBackgroundColor(ColorHelper.DarkGreyHex6C6C6C);
            var tv_already_have_a_request_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_already_have_a_request_label);
            FontHelper.SetStyle(activity, tv_already_have_a_request_label, StringResource.we_ve_already_got_a_request_, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);

            var tv_requested_day_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_requested_day_label);
            FontHelper.SetStyle(activity, tv_requested_day_label, StringResource.requested_day, Library.SelveTor.Portable.Enums.FontSizeType.Small, Library.SelveTor.Portable.Enums.FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_requested_day_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_requested_day_value);
            // The requested day and option values start empty; their text comes from the binding
            // code.
            FontHelper.SetStyle(activity, tv_requested_day_value, string.Empty, Library.SelveTor.Portable.Enums.FontSizeType.Small, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            var tv_requested_option_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_requested_option_label);
            FontHelper.SetStyle(activity, tv_requested_option_label, StringResource.requested_option, Library.SelveTor.Portable.Enums.FontSizeType.Small, Library.SelveTor.Portable.Enums.FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_requested_option_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_requested_option_value);
            FontHelper.SetStyle(activity, tv_requested_option_value, string.Empty, Library.SelveTor.Portable.Enums.FontSizeType.Small, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            var tv_to_change_it_choose_another_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_to_change_it_choose_another_label);
            FontHelper.SetStyle(activity, tv_to_change_it_choose_another_label, StringResource.to_change_it_choose_another_, Library.SelveTor.Portable.Enums.FontSizeType.Medium, Library.SelveTor.Portable.Enums.FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
        }
        #endregion
    }
}
