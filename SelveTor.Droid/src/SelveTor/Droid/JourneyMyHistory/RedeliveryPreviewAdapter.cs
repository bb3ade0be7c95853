using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Adapter of the redelivery preview carousel: one page for each slide.
    /// </summary>
    public class RedeliveryPreviewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The analytics view of each page, by position.
        /// </summary>
        public static TorvarelViewType[] torvarelViewTypes =
        {
            TorvarelViewType.Redelivery,
            TorvarelViewType.Redelivery_DetailsFromCard,
            TorvarelViewType.Redelivery_History
        };

        private List<OnboardingModel> carouselData = new List<OnboardingModel>();
        private Activity activity;

        public RedeliveryPreviewAdapter(List<OnboardingModel> carouselData, Activity activity)
        {
            // The slides are copied into the adapter's own list, so later changes to the caller's
            // list do not change the pages.
            this.carouselData.AddRange(carouselData);
            this.activity = activity;
        }

        public override int ItemCount => carouselData.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Every page uses the same layout; viewType is not looked at.
            return new GuestModalCarouselLayoutOneViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.content_guest_modal_carousel_view_list, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // After FreeMemoryLeaks the activity is null, and pages bound from then on are left
            // unstyled.
            if (holder is GuestModalCarouselLayoutOneViewHolder page && activity != null)
            {
                var item = carouselData[position];
                FontHelper.SetStyle(activity, page.Title, item.Title, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
                FontHelper.SetStyle(activity, page.Message, item.Message, FontSizeType.Size14, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
                page.ImageView.SetImageResource(item.Image);
                // Top and bottom take the same red, so the page shows as one colour.
                page.LinearLayoutTop.SetBackgroundColor(ColorHelper.RedHexD40918);
                page.LinearLayoutBottom.SetBackgroundColor(ColorHelper.RedHexD40918);
            }
        }

        /// <summary>
        /// Lets go of the activity once the preview closes.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            // The preview's owner calls this once the preview is closed; binding stops from then
            // on.
            activity = null;
        }
    }
}
