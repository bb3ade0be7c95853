using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.OtherServices;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews;
using SelveTor.Droid.JourneyPayAFee;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// The other services a signed-in user can use: paying a fee, redirecting mail, returning an
    /// item and checking a stamp.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class OtherServicesActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_other_services);

            new CustomToolbar(this, StringResource.services);
            footer = new Footer(this, thisViewType);

            // The rows appear in this order.
            var services = new List<OtherServicesMenuModel>
            {
                Service(StringResource.pay_a_fee, typeof(PayAFeeHybridActivity)),
                Service(StringResource.redirect_your_mail, typeof(MailRedirectionHybridActivity)),
                Service(StringResource.return_an_item, typeof(ReturnAnItemActivity)),
                Service(StringResource.counterfeit_stamp_scanner, typeof(CounterfeitStampScannerActivity))
            };

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(new OtherServicesAdapter(this, services));
        }

        /// <summary>
        /// The screen must be an Activity type, since it becomes the target of an Intent.
        /// </summary>
        private OtherServicesMenuModel Service(string title, Type screen)
        {
            return new OtherServicesMenuModel
            {
                Title = title,
                Description = string.Empty,
                ClickEvent = (s, e) =>
                {
                    var intent = new Intent(this, screen);
                    // Each screen gets its row's title under "tv_title".
                    intent.PutExtra("tv_title", title);
                    TransitionHelper.StartActivity(this, intent, thisViewType, TransitionAnimationType.SlideLeftRight);
                }
            };
        }
    }
}
