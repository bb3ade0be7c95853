using System;
using System.Linq;
using Android.App;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// The running total of the send-an-item journey at the foot of a step: the chosen service,
    /// its price and a link to the order summary.
    /// </summary>
    public class SendAnItemTotalCard
    {
        private readonly Activity activity;
        private readonly SendAnItemShippingServicesModel shippingServicesModel;
        private readonly TextviewPrimary tvService;
        private readonly TextviewPrimary tvPrice;
        private readonly TextviewPrimary tvLink;

        private Func<bool> canNavigate;

        public SendAnItemTotalCard(Activity activity, SendAnItemShippingServicesModel shippingServicesModel)
        {
            this.activity = activity;
            this.shippingServicesModel = shippingServicesModel;

            tvService = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_total_service);
            tvPrice = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_total_price);
            tvLink = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_total_link);
            tvLink.Text = StringResource.view_summary;
            tvLink.Click += LinkClick;
        }

        /// <summary>
        /// Shows the chosen service and the total price held in the journey's progress.
        /// </summary>
        public void UpdatePrice()
        {
            var progress = SendAnItemProgressModel.Instance;
            var service = shippingServicesModel?.ShippingServices?.FirstOrDefault(x => x.ShippingServiceIdentifier == progress.ShippingServiceIdentifier);

            tvService.Text = service?.ShippingServiceDisplayName ?? progress.ShippingServiceDisplayName;
            tvPrice.Text = progress.TotalPrice > 0 ? Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign((decimal)progress.TotalPrice) : StringResource.free;
        }

        /// <summary>
        /// The link shows only when enabled; canNavigate runs first and may keep the user on the
        /// step.
        /// </summary>
        public void UpdateLink(bool enabled, Func<bool> canNavigate)
        {
            this.canNavigate = canNavigate;
            tvLink.Visibility = enabled ? ViewStates.Visible : ViewStates.Gone;
        }

        private void LinkClick(object sender, EventArgs e)
        {
            if (canNavigate == null || canNavigate())
            {
                var viewType = (activity as BaseActivity)?.thisViewType ?? FooterViewType.None;
                TransitionHelper.StartActivity<SendAnItemSummaryActivity>(activity, viewType);
            }
        }
    }
}
