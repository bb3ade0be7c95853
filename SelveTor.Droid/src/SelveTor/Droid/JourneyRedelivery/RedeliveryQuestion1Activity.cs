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
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery.Redelivery;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// A guest's first question of the redelivery journey: whether the card left for them carries
    /// a code. With the code the journey starts from the card's nine digits; without it, from the
    /// name on the card.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryQuestion1Activity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery_question_1);

            new CustomToolbar(this, StringResource.book_a_redelivery);
            footer = new Footer(this, thisViewType);

            // A new journey starts from an empty model.
            RedeliveryModel.ClearInstance();

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.enter_the_details_on_the_card, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);

            var buttonCode = FindViewById<ButtonPrimary>(Resource.Id.button_enter_code);
            buttonCode.Text = StringResource.enter_9_digit_;
            buttonCode.Click += (sender, e) => new EnterDigitsRedeliveryDialog(this).Show();

            var buttonName = FindViewById<ButtonTertiary>(Resource.Id.button_enter_name);
            buttonName.Text = StringResource.what_is_the_name_on_the_card;
            buttonName.Click += (sender, e) => TransitionHelper.StartActivity<Redelivery1NameActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);
        }
    }
}
