using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// The landing page of sending an item: start sending, or see how it works first.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem;

        /// <summary>
        /// The keyboard stays hidden on opening and the window pans rather than resizes, as set on
        /// the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.send_a_parcel_or_a_letter, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_message), StringResource.buy_postage_in_minutes, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var buttonSend = FindViewById<ButtonPrimary>(Resource.Id.button_send_an_item);
            buttonSend.Text = StringResource.send_an_item;
            buttonSend.Click += SendClick;

            var buttonHowItWorks = FindViewById<ButtonSecondary>(Resource.Id.button_how_it_works);
            buttonHowItWorks.Text = StringResource.show_me_how_it_works;
            buttonHowItWorks.Click += HowItWorksClick;
        }

        private void SendClick(object sender, EventArgs e)
        {
            // Opens with the default transition. Only the how-it-works path is tracked as an
            // event.
            TransitionHelper.StartActivity<SendAnItemStep1Activity>(this, thisViewType);
        }

        private void HowItWorksClick(object sender, EventArgs e)
        {
            // The event is tracked before leaving, so it is recorded whatever happens next.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem.ShowMeHowItWorksEvent);
            TransitionHelper.StartActivity<SendAnItemPreviewActivity>(this, thisViewType);
        }
    }
}
