using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Uri = Android.Net.Uri;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// Adds a paper postage receipt: the phone's camera app takes its photo (into TakePhotoHelper's
    /// file), which can be taken again; with a name it is kept on the device (SqlMyProofsOfPosting).
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PostageReceiptsAddActivity : BaseActivity
    {
        private const int TakePhotoRequestCode = 126;

        private Uri photoUri;
        private byte[] image;
        private EditTextPrimary editTextName;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.MyProofsOfPosting_AddAReceipt;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_postage_receipts_add);

            new CustomToolbar(this, StringResource.save_a_postage_receipt);

            editTextName = FindViewById<EditTextPrimary>(Resource.Id.et_name);
            editTextName.Hint = StringResource.give_this_receipt_a_name;

            var save = FindViewById<ButtonPrimary>(Resource.Id.btn_save);
            save.Text = StringResource.save_to_my_postage_receipt;
            save.Click += (s, e) => Save();

            var retake = FindViewById<ButtonSecondary>(Resource.Id.btn_retake);
            retake.Text = StringResource.retake_photo;
            retake.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.MyProofsOfPosting_AddAReceipt.RetakePhotoEvent);
                TakePhoto();
            };

            // The camera opens straight away. OnActivityResult closes the screen if no photo comes
            // back.
            TakePhoto();
        }

        /// <summary>
        /// Asks the phone's camera app for a photo written to the file TakePhotoHelper names.
        /// </summary>
        private void TakePhoto()
        {
            // Each photo gets a new file URI, so a retake doesn't read the earlier file.
            photoUri = TakePhotoHelper.GenerateFileUri(this);
            var intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, photoUri);
            TakePhotoHelper.AddImageFlags(this, intent, photoUri);
            StartActivityForResult(intent, TakePhotoRequestCode);
        }

        /// <summary>
        /// The photo taken shows; without one (the camera left before the first) the screen closes.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode != TakePhotoRequestCode)
            {
                return;
            }
            if (resultCode == Result.Ok)
            {
                // A photo that can't be read keeps the one already shown, so a failed retake
                // doesn't lose it.
                image = TakePhotoHelper.FixUriToByteArray(this, photoUri) ?? image;
                FindViewById<ImageView>(Resource.Id.iv_receipt).SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(image));
            }
            // A cancelled retake keeps the first photo. The screen closes only when there has
            // never been a photo.
            if (image == null)
            {
                Finish();
            }
        }

        private void Save()
        {
            var name = editTextName.Text?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                InvalidDataAlert(null, editTextName, StringResource.give_this_receipt_a_meaningful_name_);
                return;
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.MyProofsOfPosting_AddAReceipt.SaveToMyPostageReceiptEvent);
            new SqlMyProofsOfPosting().InsertEntry(this, name, image);
            // The photo files are removed only after the bytes are stored, since the database copy
            // is the one kept.
            TakePhotoHelper.DeleteImagesSavedOnDevice(this);
            Finish();
        }
    }
}
