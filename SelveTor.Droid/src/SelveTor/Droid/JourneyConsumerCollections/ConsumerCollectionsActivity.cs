using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// The start of the collections journey: book a new collection, or look up one already
    /// booked.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsActivity : ConsumerCollectionsBaseActivity
    {
        protected override int ContentViewId => Resource.Layout.activity_consumer_collections;

        protected override bool DisplayWarningOnNavigateAway => false;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsLandingPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            new CustomToolbar(this, StringResource.book_a_collection);
            // The footer is marked with this screen's own view type.
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.arrange_a_parcel_collection, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_message), StringResource.you_can_arrange_for_up_to_five_items_, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var buttonBook = FindViewById<ButtonPrimary>(Resource.Id.button_book_a_collection);
            buttonBook.Text = StringResource.arrange_a_collection;
            // Book starts a fresh booking; View opens existing ones and leaves the progress model
            // as it is.
            buttonBook.Click += BookCollectionClick;

            var buttonView = FindViewById<ButtonSecondary>(Resource.Id.button_view_your_collections);
            buttonView.Text = StringResource.view_your_collections;
            buttonView.Click += ViewCollectionsClick;
        }

        private void BookCollectionClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsLandingPage.ArrangeCollectionEvent);

            // Every booking starts from an empty one.
            ConsumerCollectionProgressModel.Pack();
            // A new booking starts with the weight screen.
            TransitionHelper.StartActivity<ConsumerCollectionsWeightActivity>(this, thisViewType);
        }

        /// <summary>
        /// The user's collections; one opened from the list goes back to this screen.
        /// </summary>
        private void ViewCollectionsClick(object sender, EventArgs e)
        {
            TransitionHelper.StartActivity<ConsumerCollectionsMyCollectionsActivity>(this, thisViewType);
        }
    }
}
