using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// One paper postage receipt kept on the device (extra "model_id_key"): its name, when it was
    /// kept and the photo of it. It can be renamed or deleted.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PostageReceiptsResultActivity : BaseActivity
    {
        private readonly SqlMyProofsOfPosting sqlMyProofsOfPosting = new SqlMyProofsOfPosting();
        private MyProofsOfPostingModel receipt;
        private EditTextPrimary editTextName;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.MyProofsOfPosting_ViewAReceipt;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_postage_receipts_result);

            new CustomToolbar(this, StringResource.saved_postage_receipt);
            footer = new Footer(this, thisViewType);

            // Without the extra the id is -1. If no kept receipt has the id, the screen closes at
            // once, so nothing below ever runs with a null receipt.
            int id = Intent.GetIntExtra("model_id_key", -1);
            // Every kept receipt is loaded and the match is picked in memory.
            receipt = sqlMyProofsOfPosting.GetItems().FirstOrDefault(x => x.Id == id);
            if (receipt == null)
            {
                Finish();
                return;
            }

            FindViewById<TextviewPrimary>(Resource.Id.tv_name).Text = receipt.Name;
            // Day without a leading zero, full month name, four-digit year; the month name follows
            // the current culture.
            FindViewById<TextviewPrimary>(Resource.Id.tv_date).Text = receipt.TimeStamp.ToString("d MMMM yyyy");
            // The photo is optional; without one the image view keeps what the layout gives it.
            if (receipt.Image != null)
            {
                FindViewById<ImageView>(Resource.Id.iv_receipt).SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(receipt.Image));
            }

            editTextName = FindViewById<EditTextPrimary>(Resource.Id.et_name);
            editTextName.Hint = StringResource.give_this_receipt_a_name;
            editTextName.Text = receipt.Name;

            var rename = FindViewById<ButtonPrimary>(Resource.Id.btn_rename);
            rename.Text = StringResource.rename_this_receipt;
            rename.Click += (s, e) => Rename();

            var delete = FindViewById<ButtonSecondary>(Resource.Id.btn_delete);
            delete.Text = StringResource.delete_this_receipt;
            delete.Click += (s, e) => AskToDelete();
        }

        /// <summary>
        /// The receipt takes the name typed in the field.
        /// </summary>
        private void Rename()
        {
            // Null-safe trim, so the stored name never has leading or trailing spaces.
            var name = editTextName.Text?.Trim();
            // An empty or all-space name is refused and the kept name stays as it was.
            if (string.IsNullOrWhiteSpace(name))
            {
                InvalidDataAlert(null, editTextName, StringResource.give_this_receipt_a_meaningful_name_);
                return;
            }

            // Tracked only for a name that is accepted.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.MyProofsOfPosting_ViewAReceipt.RenameThisReceiptEvent);
            receipt.Name = name;
            sqlMyProofsOfPosting.Update(receipt);
            // The header was filled once in OnCreate, so it is set again by hand to match the
            // saved name.
            FindViewById<TextviewPrimary>(Resource.Id.tv_name).Text = name;
        }

        /// <summary>
        /// Once confirmed, the receipt is deleted and the list shows again.
        /// </summary>
        private void AskToDelete()
        {
            // Tracked as soon as the dialog is asked for, whether or not the delete is then
            // confirmed.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.MyProofsOfPosting_ViewAReceipt.DeleteThisReceiptEvent);
            var builder = AlertHelper.GetDialog(this, StringResource.delete_receipt, StringResource.are_you_sure_you_want_to_delete_this_receipt);
            AlertHelper.SetPositiveButton(builder, StringResource.delete, () =>
            {
                sqlMyProofsOfPosting.Delete(receipt.Id);
                // Closing this screen goes back to the screen that opened it.
                Finish();
            });
            AlertHelper.SetNegativeButton(builder, StringResource.cancel);
            AlertHelper.Show(this, builder);
        }
    }
}
