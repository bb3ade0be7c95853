using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.SharedViews;

namespace SelveTor.Droid.JourneyServicesNearYou
{
    /// <summary>
    /// Details of one location: its card, directions, today's and tomorrow's hours, the week's
    /// opening hours and, for a postbox, its collection times. The location comes as JSON in
    /// "officeIntentString".
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ServicesNearYouResultActivity : BaseActivity
    {
        /// <summary>
        /// The value is an OfficeLocation serialised as JSON.
        /// </summary>
        public const string KeyOffice = "officeIntentString";
        public const string KeyCameFromInflightRedelivery = "cameHereFromInflightRedeliveryJourney";

        private OfficeLocation office;
        private bool cameFromInflightRedelivery;

        /// <summary>
        /// The tests run in this order and the first that holds picks the view. Coming from
        /// in-flight redelivery overrides the location's type.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender
        {
            get
            {
                if (cameFromInflightRedelivery)
                {
                    return TorvarelViewType.RedeliveryInflight_CollectYourParcel_LocationDetails;
                }

                if (ServicesNearYouHelper.IsParcelPostbox(office?.Type))
                {
                    return TorvarelViewType.ServicesNearYou_LocationDetails_ParcelPostbox;
                }

                if (ServicesNearYouHelper.IsParcelPostboxOrPostboxPriority(office?.Type))
                {
                    return TorvarelViewType.ServicesNearYou_LocationDetails_Postbox;
                }

                // Only "DO" counts as a delivery office. Any other type, or a missing location, is
                // tracked as a post office.
                return office?.Type == "DO" ? TorvarelViewType.ServicesNearYou_LocationDetails_DeliveryOffice : TorvarelViewType.ServicesNearYou_LocationDetails_PostOffice;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_services_near_you_result);

            office = JsonHelper.Deserialize<OfficeLocation>(Intent.GetStringExtra(KeyOffice));
            cameFromInflightRedelivery = Intent.GetBooleanExtra(KeyCameFromInflightRedelivery, false);

            new CustomToolbar(this, ServicesNearYouHelper.GetOfficeTypeName(office));
            footer = new Footer(this, thisViewType);

            var root = FindViewById(Android.Resource.Id.Content);
            new ServicesNearYouOfficeView(this, root).SetOffice(office);

            FindViewById<TextviewPrimary>(Resource.Id.textview_link_directions).SetTextLink(StringResource.get_directions, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55,
                () => MapDirectionsHelper.OpenMapDirections(this, office?.LocationDetails?.Latitude ?? 0, office?.LocationDetails?.Longitude ?? 0));

            // All three views are built whichever the type; only the sections that fit the type
            // are filled, the rest are hidden.
            var todayTomorrow = new ServicesNearYouOpeningTimesTodayTomorrow(this, root);
            var openingTimes = new ServicesNearYouOpeningTimes(this, root);
            var collectionTimes = new ServicesNearYouOpeningTimesCollect(this, root);

            // A postbox has collection times rather than opening hours.
            if (ServicesNearYouHelper.IsParcelPostboxOrPostboxPriority(office?.Type))
            {
                FindViewById(Resource.Id.ll_opening_hours_today_tomorrow).Visibility = ViewStates.Gone;
                FindViewById(Resource.Id.ll_opening_hours).Visibility = ViewStates.Gone;
                collectionTimes.SetOffice(office);
            }
            else
            {
                FindViewById(Resource.Id.ll_collection_times).Visibility = ViewStates.Gone;
                todayTomorrow.SetOffice(office);
                openingTimes.SetOffice(office);
            }
        }
    }
}
