using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Base;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemArMeasureActivity : SendAnItemBaseActivity, IArMeasure
    {
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            CreateComponents();
        }

        private void ArMeasureTool_OnFormatSelected(object sender, ParcelPage e)
        {
            // The selected parcel format goes back to the caller as an Ok result; the intent's
            // target class only carries the key names.
            var returnIntent = new Intent(this, typeof(SendAnItemStep2Activity));
            returnIntent.PutExtra(SendAnItemStep2Activity.KeyPackageFormatIdentifier, e.PackageFormatIdentifier);
            returnIntent.PutExtra(SendAnItemStep2Activity.KeyPackageFormatDisplayName, e.Caption);
            SetResult(Result.Ok, returnIntent);
            Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void CreateComponents()
        {
        }

        public override void OnBackClicked()
        {
            // FirstUser tells the caller that the user backed out without choosing a format, as
            // distinct from Ok.
            SetResult(Result.FirstUser);
            base.OnBackClicked();
        }
    }
}
