using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    /// <summary>
    /// Step 4 of the numbered redelivery journey: the item number printed on the card. A number
    /// already known (from the card's code) is filled in.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class Redelivery4ItemActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery_DetailsFromCard;

        protected override bool DisplayWarningOnNavigateAway => true;

        private EditTextPrimary editTextItemNumber;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_4_item);

            new CustomToolbar(this, StringResource.book_a_redelivery, StringResource.enter_the_details_on_the_card);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.redelivery_reference, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);

            editTextItemNumber = FindViewById<EditTextPrimary>(Resource.Id.edittext_item_number);
            editTextItemNumber.Hint = StringResource.redelivery_reference_no_colon + MandatoryField;
            // Pre-filled from the shared model. A number already known is shown, and so is the
            // number saved the last time Next was pressed here.
            editTextItemNumber.Text = RedeliveryModel.Instance.ItemNumber;

            var buttonNext = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonNext.Text = StringResource.next;
            buttonNext.Click += ButtonNextClick;
        }

        private void ButtonNextClick(object sender, System.EventArgs e)
        {
            // The keyboard is closed first, so neither the alert nor the next screen opens with it
            // still up.
            KeyboardHelper.DismissKeyboard(this);

            // Only emptiness is checked here, and whitespace alone counts as empty. The number's
            // format is not checked.
            if (string.IsNullOrWhiteSpace(editTextItemNumber.Text))
            {
                InvalidDataAlert(null, editTextItemNumber, StringResource.please_enter_a_valid_tracking_number);
                return;
            }

            // The number is saved trimmed and only once it has passed the check. For example, "
            // 123 " is stored as "123".
            RedeliveryModel.Instance.ItemNumber = editTextItemNumber.Text.Trim();

            // From this step the journey goes on to step 7.
            TransitionHelper.StartActivity<Redelivery7WhereOfficeActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);
        }
    }
}
