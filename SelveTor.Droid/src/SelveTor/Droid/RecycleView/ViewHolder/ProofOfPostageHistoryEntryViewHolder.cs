/*
 * Shows one proof-of-postage history entry with delete and view buttons. The constructor finds and
 * styles the views and subscribes both buttons once. Assigning ProofsOfPostageHistoryEntry later
 * stores the model and writes its mail piece id, service name and creation date into the texts.
 * The button handlers read the stored field when tapped, so they act on the entry assigned most
 * recently, which matters because recycled holders are rebound to other entries.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ProofOfPostageHistoryEntryViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The proof of postage history entry.
        /// </summary>
        private ProofsOfPostageHistoryEntryModel proofOfPostageHistoryEntry;
        LinearLayout llProofOfPostageHistoryEntry;
        TextviewPrimary tvTrackingNumber;
        TextviewPrimary tvShippingServiceName;
        TextviewPrimary tvCreatedDate;
        ButtonSecondary buttonDelete;
        ButtonSecondary buttonView;
        View view_divider;

        /// <summary>
        /// Gets or sets the proof of postage history entry.
        /// </summary>
        /// <value>The proof of postage history entry.</value>
        public ProofsOfPostageHistoryEntryModel ProofsOfPostageHistoryEntry
        {
            get { return proofOfPostageHistoryEntry; }
            set
            {

                // The value must not be null, because its members are read right away. The field
                // is stored first so that button taps see the new entry.
                this.proofOfPostageHistoryEntry = value;
                tvTrackingNumber.Text = proofOfPostageHistoryEntry.MailPieceId;
                // A null, empty or whitespace service name hides the text; otherwise the text is
                // shown again, because a recycled holder may have hidden it for a previous entry.
                if (string.IsNullOrWhiteSpace(proofOfPostageHistoryEntry.ShippingServiceName)){
                    tvShippingServiceName.Visibility = ViewStates.Gone;
                }
                else{
                    tvShippingServiceName.Visibility = ViewStates.Visible;
                    tvShippingServiceName.Text = proofOfPostageHistoryEntry.ShippingServiceName;
                }
                
                // The date text is always rewritten, so no value from a previous entry remains.
                tvCreatedDate.Text = MyHistoryHelper.GetDatePostageCreatedOn(proofOfPostageHistoryEntry.CreationDateTime);
            }
        }

        public ProofOfPostageHistoryEntryViewHolder(View itemView, Action<ProofsOfPostageHistoryEntryModel> onViewDetailsAction, Action<ProofsOfPostageHistoryEntryModel, int> onDeleteAction) : base(itemView)
        {
            view_divider = itemView.FindViewById<View>(Resource.Id.item_divider_view);
            view_divider.SetBackgroundColor(ColorHelper.LightGreyHexDCDCDE);
            llProofOfPostageHistoryEntry = (LinearLayout)itemView.FindViewById(Resource.Id.llProofOfPostageHistoryEntry);
            llProofOfPostageHistoryEntry.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            tvTrackingNumber = itemView.FindViewById<TextviewPrimary>(Resource.Id.tvProofOfPostageMailPieceid);
            FontHelper.SetStyle(itemView.Context, tvTrackingNumber, string.Empty, FontSizeType.Level4, FontFaceType.SemiBold, ColorHelper.BlackHex2A2A2D);
            tvShippingServiceName = itemView.FindViewById<TextviewPrimary>(Resource.Id.tvProofOfPostageShippingServiceName);
            FontHelper.SetStyle(itemView.Context, tvShippingServiceName, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            tvCreatedDate = itemView.FindViewById<TextviewPrimary>(Resource.Id.tvProofOfPostageCreatedDate);
            FontHelper.SetStyle(itemView.Context, tvCreatedDate, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            buttonDelete = (ButtonSecondary)itemView.FindViewById<ButtonSecondary>(Resource.Id.btn_proof_of_postage_history_delete);
            buttonDelete.Text = StringResource.delete;
            // Delete passes the stored entry and its adapter position at tap time, and the
            // null-conditional skips the call when no action was given.
            buttonDelete.Click += (a, c) => onDeleteAction?.Invoke(proofOfPostageHistoryEntry, BindingAdapterPosition);
            buttonView = (ButtonSecondary)itemView.FindViewById<ButtonSecondary>(Resource.Id.btn_proof_of_postage_history_view);
            buttonView.Text = StringResource.view;
            // View passes only the entry. Before any assignment the field is null, and the action
            // receives that null.
            buttonView.Click += (a, c) => onViewDetailsAction?.Invoke(proofOfPostageHistoryEntry);
        }
    }
}
