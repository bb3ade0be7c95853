using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.General;
using SelveTor.Droid.JourneyMyAccount.ViewModels;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    /// <summary>
    /// Step 3 of the numbered redelivery journey: the address on the card, found by postcode or
    /// typed in. The address search fragment fills the redelivery model and moves on to the item
    /// step.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class Redelivery3AddressActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_AddressOnCard;

        protected override bool DisplayWarningOnNavigateAway => true;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_3_address);

            new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.enter_the_details_on_the_card);
            footer = new Footer(this, thisViewType);

            if (savedInstanceState == null)
            {
                var fragment = new RedeliveryAddressSearchFragment<AddressSearchAccountViewModel>(new InflightConnectionManager(this, LoginTokenHelper.IsAnonymousUser));
                SupportFragmentManager.BeginTransaction()
                    .Add(Resource.Id.fragment_container, fragment)
                    .Commit();
            }
        }
    }
}
