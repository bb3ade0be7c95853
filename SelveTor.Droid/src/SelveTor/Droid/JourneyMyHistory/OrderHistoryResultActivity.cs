using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// One transaction of the sending history (extra "key_my_history_shipment"): when it was
    /// paid, what it cost and the tracking number of each item.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class OrderHistoryResultActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_order_history_result);

            new CustomToolbar(this, StringResource.order_details);
            footer = new Footer(this, thisViewType);

            // If deserializing gives null, an empty transaction is shown instead of closing the
            // screen.
            var transaction = JsonHelper.Deserialize<Transaction>(Intent.GetStringExtra("key_my_history_shipment")) ?? new Transaction();
            var shipments = transaction.Shipments ?? new List<Shipment>();

            // The date of the first shipment's postage is used, else the transaction's local
            // creation time. With no shipments only the latter applies.
            FindViewById<TextviewPrimary>(Resource.Id.tv_date).Text = MyHistoryHelper.GetDatePostageCreatedOn(shipments.FirstOrDefault()?.PostageCreatedOn ?? transaction.CreatedOnLocal);
            // Shipments and collections are counted separately, and a missing collection list
            // counts as 0.
            FindViewById<TextviewPrimary>(Resource.Id.tv_items).Text = MyHistoryHelper.NItems(shipments.Count, transaction.Collections?.Count ?? 0);
            FindViewById<TextviewPrimary>(Resource.Id.tv_price).Text = MyHistoryHelper.GetPrice(transaction);
            FindViewById<TextviewPrimary>(Resource.Id.tv_tracking_numbers).Text =
                string.Join("\n", shipments.Select(x => $"{x.ShippingServiceName} {x.GetTrackingNumber()}".Trim()));
        }
    }
}
