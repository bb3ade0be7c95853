/*
 * Hosts the AR measuring tool for choosing a parcel format. CreateComponents builds an
 * ArMeasureImplementation backed by a pager adapter of sizes from the inherited
 * shippingServicesModel. The activity's resume, pause and destroy events are forwarded to the
 * tool's scene view. Picking a format returns its identifier and display name to the caller as an
 * Ok result and closes the screen, while Back returns FirstUser.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Ar;
using SelveTor.Droid.Base;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemArMeasureActivity : SendAnItemBaseActivity, IArMeasure
    {
        /// <summary>
        /// Stays null until CreateComponents runs, which is why the lifecycle calls use
        /// null-conditional access.
        /// </summary>
        ArMeasureImplementation arMeasureTool;

        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            CreateComponents();
        }

        private void ArMeasureTool_OnFormatSelected(object sender, ParcelPage e)
        {
            // The extras use SendAnItemStep2Activity's keys so the caller can read the chosen
            // format from the result intent.
            var returnIntent = new Intent(this, typeof(SendAnItemStep2Activity));
            returnIntent.PutExtra(SendAnItemStep2Activity.KeyPackageFormatIdentifier, e.PackageFormatIdentifier);
            returnIntent.PutExtra(SendAnItemStep2Activity.KeyPackageFormatDisplayName, e.Caption);
            SetResult(Result.Ok, returnIntent);
            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
            arMeasureTool?.SceneViewResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            arMeasureTool?.SceneViewPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            arMeasureTool?.SceneViewDestroy();
        }

        /// <summary>
        /// The formats offered are those of the services found for the item's weight.
        /// </summary>
        public void CreateComponents()
        {
            arMeasureTool = new ArMeasureImplementation(this, new ParcelSizePagerAdapter(SupportFragmentManager, shippingServicesModel));
            arMeasureTool.OnFormatSelected += ArMeasureTool_OnFormatSelected;
            arMeasureTool.CreateComponents();
        }

        public override void OnBackClicked()
        {
            // The result is set before the base back handling, so the caller receives FirstUser
            // rather than Ok and can tell a cancel from a selection.
            SetResult(Result.FirstUser);
            base.OnBackClicked();
        }
    }
}
