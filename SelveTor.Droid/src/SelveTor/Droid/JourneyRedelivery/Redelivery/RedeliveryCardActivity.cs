using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyRedelivery.Redelivery
{
    /// <summary>
    /// Shows where on the "Something for you" card the details asked for are printed. KeyCard1
    /// asks for the front of the card, with the name and address.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryCardActivity : BaseActivity
    {
        public static string KeyCard1 = "key_card_1";

        /// <summary>
        /// This screen is not tracked on render.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_card);

            new CustomToolbar(this, StringResource.book_a_redelivery);
            footer = new Footer(this, thisViewType);

            // A missing extra reads as false, so the title becomes the reference-number one.
            bool card1 = Intent.GetBooleanExtra(KeyCard1, false);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), card1 ? StringResource.enter_the_details_on_the_card : StringResource.redelivery_reference, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);
            // The same card image is shown either way. Only the title differs.
            FindViewById<ImageView>(Resource.Id.imageview_card).SetImageResource(Resource.Drawable.card_redelivery);

            var buttonClose = FindViewById<ButtonPrimary>(Resource.Id.button_close);
            buttonClose.Text = StringResource.close;
            // Close only finishes this screen, going back to the one that opened it. Nothing is
            // saved.
            buttonClose.Click += (sender, e) => Finish();
        }
    }
}
