/*
 * Holder for one row in the consumer's list of collections, shown as a white box with an id line
 * and three label/value pairs: item count, status and collection date. Each label is a local view
 * that gets fixed localized text from StringResource when the holder is created. The matching
 * value view is only styled here and is exposed as a property for whoever binds the row. All text
 * is small and near-black, with the id in bold. Tapping anywhere on the row calls the listener
 * with the holder's current binding adapter position.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsMyCollectionsViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary TvCollectionId { get; set; }
        public TextviewPrimary TvItemNumber { get; set; }
        public TextviewPrimary TvCollectionStatus { get; set; }
        public TextviewPrimary TvCollectionDate { get; set; }

        public ConsumerCollectionsMyCollectionsViewHolder(Android.Views.View itemView, Action<int> listener) :
            base(itemView)
        {
            // The container is a local variable because nothing after the constructor changes it
            // once its background is set.
            LinearLayout box = itemView.FindViewById<LinearLayout>(Resource.Id.ll_container_box);
            box.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            TvCollectionId = itemView.FindViewById<TextviewPrimary>(Resource.Id.barcode_title);
            FontHelper.SetStyle(itemView.Context, TvCollectionId, string.Empty, FontSizeType.Small14_16,FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            
            TextviewPrimary tvNumberItemTitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_number_item_title);
            FontHelper.SetStyle(itemView.Context, tvNumberItemTitle, StringResource.number_of_items_, FontSizeType.Small14_16, FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            TvItemNumber = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_number_item);
            FontHelper.SetStyle(itemView.Context, TvItemNumber, string.Empty, FontSizeType.Small14_16,
                FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            TextviewPrimary tvCollectionStatusTitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.barcode_id_status_title);
            FontHelper.SetStyle(itemView.Context, tvCollectionStatusTitle, StringResource.status, FontSizeType.Small14_16, FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            TvCollectionStatus = itemView.FindViewById<TextviewPrimary>(Resource.Id.barcode_id_status);
            FontHelper.SetStyle(itemView.Context, TvCollectionStatus, string.Empty, FontSizeType.Small14_16,
                FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            // The collection date label and value sit in views with the ids
            // total_stamp_value_title and total_stamp_value. These names differ from the
            // properties, so match against these lines when changing the layout.
            TextviewPrimary tvCollectionDateTitle = itemView.FindViewById<TextviewPrimary>(
                Resource.Id.total_stamp_value_title);
            FontHelper.SetStyle(itemView.Context, tvCollectionDateTitle, StringResource.collection,
                FontSizeType.Small14_16, FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            TvCollectionDate = itemView.FindViewById<TextviewPrimary>(Resource.Id.total_stamp_value);
            FontHelper.SetStyle(itemView.Context, TvCollectionDate, string.Empty, FontSizeType.Small14_16,
                FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            // The position is read when the tap happens, so a recycled holder reports its current
            // row.
            itemView.Click += (sender, e) => { listener.Invoke(BindingAdapterPosition); };
        }
    }
}
