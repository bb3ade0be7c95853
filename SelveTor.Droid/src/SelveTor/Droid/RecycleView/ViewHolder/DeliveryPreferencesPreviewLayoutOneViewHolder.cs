/*
 * Holds the views of a delivery-preference preview card: a title, two messages, an image, and top
 * and bottom linear layouts, each looked up once by id in the constructor. The null-conditional
 * lookups leave every property null when no item view is given. The two layout properties can be
 * replaced from outside; the others are set only here.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class DeliveryPreferencesPreviewLayoutOneViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }

        public TextviewPrimary Message { get; private set; }

        public TextviewPrimary Message2 { get; private set; }
        public ImageView ImageView { get; private set; }

        public LinearLayout LinearLayoutTop { get; set; }
        public LinearLayout LinearLayoutBottom { get; set; }

        public DeliveryPreferencesPreviewLayoutOneViewHolder(View itemView) : base(itemView)
        {
            Title = itemView?.FindViewById<TextviewPrimary>(Resource.Id.DeliveryPreviewTitle);
            Message = itemView?.FindViewById<TextviewPrimary>(Resource.Id.DeliveryPreviewMessage);
            Message2 = itemView?.FindViewById<TextviewPrimary>(Resource.Id.DeliveryPreviewMessage2);
            ImageView = itemView?.FindViewById<ImageView>(Resource.Id.DeliveryPrefImageView);

            LinearLayoutTop = itemView?.FindViewById<LinearLayout>(Resource.Id.linearLayoutTop);
            LinearLayoutBottom = itemView?.FindViewById<LinearLayout>(Resource.Id.Bottomlayout);
        }
    }
}
