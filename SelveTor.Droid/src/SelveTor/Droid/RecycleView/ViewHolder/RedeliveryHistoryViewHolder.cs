/*
 * Holds one expandable card of the redelivery history list. The constructor looks up every view
 * once, styles labels with fixed text and value fields with empty text, and wires two delete
 * buttons plus the card tap. Both delete buttons report through the same onDeleteAction callback
 * with the holder's current adapter position and ModelId, so the owner must set ModelId whenever
 * it binds data. Tapping the card switches between two states: in one ll_smaller_view is shown,
 * and in the other it is gone and the collapsed delete button appears instead.
 */
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using System;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryHistoryViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// Id of the bound item, which is passed to onDeleteAction on delete. It stays 0 until the
        /// owner assigns it.
        /// </summary>
        public int ModelId { get; set; }
        public LinearLayout ll_card { get; set; }
        public LinearLayout ll_reference_number { get; set; }
        public LinearLayout ll_reference_number_horizontal { get; set; }
        public LinearLayout ll_date { get; set; }
        public LinearLayout ll_smaller_view { get; set; }
        public LinearLayout ll_address { get; set; }
        public LinearLayout ll_email { get; set; }
        public TextviewPrimary tv_reference_number_value { get; set; }
        public TextviewPrimary tv_date_value { get; set; }
        public TextviewPrimary tv_address_value { get; set; }
        public TextviewPrimary tv_option_value { get; set; }
        public TextviewPrimary tv_email_value { get; set; }
        public ImageView iv_arrow { get; set; }
        public ButtonTransparentWithBorder btn_delete_redelivery_item { get; set; }
        public ButtonTransparentWithBorder btn_delete_redelivery_item_collapsed { get; set; }
        /// <summary>
        /// Selects which branch HistoryCardCollapse takes next; true runs the branch that hides
        /// ll_smaller_view. It belongs to this holder instance, and nothing in this class resets it
        /// when the holder is reused for another item.
        /// </summary>
        private bool isHistoryCardCollaped = true;

        #region Constructor
        public RedeliveryHistoryViewHolder(Android.App.Activity activity, View itemView, Action<int, int> onDeleteAction) : base(itemView)
        {
            ll_reference_number_horizontal = itemView.FindViewById<LinearLayout>(Resource.Id.ll_reference_number_horizontal);
            ll_smaller_view = itemView.FindViewById<LinearLayout>(Resource.Id.ll_smaller_view);
            iv_arrow = itemView.FindViewById<ImageView>(Resource.Id.iv_arrow);
            btn_delete_redelivery_item_collapsed = itemView.FindViewById<ButtonTransparentWithBorder>(Resource.Id.btn_delete_redelivery_item_collapsed);
            btn_delete_redelivery_item_collapsed.Text = StringResource.delete;
            // BindingAdapterPosition and ModelId are read when the tap happens, not when the
            // handler is attached, so they follow whatever item the holder is bound to at that
            // moment. A null onDeleteAction makes the tap do nothing.
            btn_delete_redelivery_item_collapsed.Click += (a, c) =>
            {                
                onDeleteAction?.Invoke(BindingAdapterPosition, ModelId);
            };

            ll_card = itemView.FindViewById<LinearLayout>(Resource.Id.ll_card);
            ll_card.SetBackgroundResource(Resource.Drawable.outlined_border_3);
            // Any tap on the card, not just on the arrow, toggles the card state.
            ll_card.Click += (a, c) =>
            {
                HistoryCardCollapse();
            };

            // This runs once at construction and needs the flag's starting value of true. The card
            // starts with ll_smaller_view gone, the collapsed delete button visible, the up arrow
            // shown, and the flag left false, so the first tap shows ll_smaller_view again. It
            // must stay after ll_smaller_view, iv_arrow and the collapsed delete button are looked
            // up, since it uses all three.
            HistoryCardCollapse();

            //Reference Number
            ll_reference_number = itemView.FindViewById<LinearLayout>(Resource.Id.ll_reference_number);
            // Each group container is flagged important for accessibility, so accessibility
            // services report it instead of skipping it as a plain layout.
            ll_reference_number.ImportantForAccessibility = ImportantForAccessibility.Yes;
            var tv_reference_number_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_reference_number_label);
            FontHelper.SetStyle(activity, tv_reference_number_label, StringResource.redelivery_reference_no_colon, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_reference_number_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_reference_number_value);
            // Value fields start empty and are filled by whoever binds the item; only the label
            // beside each gets fixed text.
            FontHelper.SetStyle(activity, tv_reference_number_value, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            //Redelivery Date
            ll_date = itemView.FindViewById<LinearLayout>(Resource.Id.ll_date);
            ll_date.ImportantForAccessibility = ImportantForAccessibility.Yes;
            var tv_date_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_date_label);
            FontHelper.SetStyle(activity, tv_date_label, StringResource.redelivery_date, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_date_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_date_value);
            FontHelper.SetStyle(activity, tv_date_value, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            //Redelivery Options
            ll_address = itemView.FindViewById<LinearLayout>(Resource.Id.ll_address);
            ll_address.ImportantForAccessibility = ImportantForAccessibility.Yes;
            var tv_address_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_address_label);
            FontHelper.SetStyle(activity, tv_address_label, StringResource.chosen_redelivery_option, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_address_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_address_value);
            FontHelper.SetStyle(activity, tv_address_value, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            // tv_option_value sits in the address group under that group's single label, so one
            // heading covers both the address line and the option line.
            tv_option_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_option_value);
            FontHelper.SetStyle(activity, tv_option_value, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            //Email Confirmation
            ll_email = itemView.FindViewById<LinearLayout>(Resource.Id.ll_email);
            ll_email.ImportantForAccessibility = ImportantForAccessibility.Yes;
            var tv_email_label = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_email_label);
            FontHelper.SetStyle(activity, tv_email_label, StringResource.confirmation_sent_to, FontSizeType.Medium, FontFaceType.Semibold, ColorHelper.WhiteHexFFFFFF);
            tv_email_value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_email_value);
            FontHelper.SetStyle(activity, tv_email_value, string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            //Delete Button
            btn_delete_redelivery_item = itemView.FindViewById<ButtonTransparentWithBorder>(Resource.Id.btn_delete_redelivery_item);
            btn_delete_redelivery_item.Text = StringResource.delete;
            // The expanded delete button sends the same callback and arguments as the collapsed
            // one, so the owner cannot tell which of the two was pressed.
            btn_delete_redelivery_item.Click += (a, c) =>
            {                
                onDeleteAction?.Invoke(BindingAdapterPosition, ModelId);
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Toggles the card by checking the flag, switching the visibility of ll_smaller_view and
        /// the collapsed delete button in opposite directions, swapping the arrow icon, and
        /// inverting the flag. For example, with the flag true it hides ll_smaller_view, shows the
        /// collapsed delete button, sets the up arrow and makes the flag false. The next call
        /// reverses all four.
        /// </summary>
        private void HistoryCardCollapse()
        {
            if (isHistoryCardCollaped)
            {
                ll_smaller_view.Visibility = ViewStates.Gone;
                btn_delete_redelivery_item_collapsed.Visibility = ViewStates.Visible;
                isHistoryCardCollaped = false;
                ImageviewHelper.SetImageResource(iv_arrow, Resource.Drawable.iocn_arrow_up, ColorHelper.WhiteHexFFFFFF);
            }
            else
            {
                ll_smaller_view.Visibility = ViewStates.Visible;
                btn_delete_redelivery_item_collapsed.Visibility = ViewStates.Gone;
                isHistoryCardCollaped = true;
                ImageviewHelper.SetImageResource(iv_arrow, Resource.Drawable.iocn_arrow_down, ColorHelper.WhiteHexFFFFFF);
            }
        }
        #endregion
    }
}
