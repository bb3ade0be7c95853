using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// One paper postage receipt kept on the device (extra "model_id_key"): its name, when it was
    /// kept and the photo of it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PostageReceiptsResultActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_postage_receipts_result);

            new CustomToolbar(this, StringResource.sending_history);
            footer = new Footer(this, thisViewType);

            int id = Intent.GetIntExtra("model_id_key", -1);
            var receipt = new SqlMyProofsOfPosting().GetItems().FirstOrDefault(x => x.Id == id);
            if (receipt == null)
            {
                Finish();
                return;
            }

            FindViewById<TextviewPrimary>(Resource.Id.tv_name).Text = receipt.Name;
            FindViewById<TextviewPrimary>(Resource.Id.tv_date).Text = receipt.TimeStamp.ToString("d MMMM yyyy");
            if (receipt.Image != null)
            {
                FindViewById<ImageView>(Resource.Id.iv_receipt).SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(receipt.Image));
            }
        }
    }
}
