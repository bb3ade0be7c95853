/*
 * Shows the summary step of the collection booking: a header card with the total price and
 * collection size, a list of summary rows with edit links, and a Continue button that opens
 * checkout. OnCreate builds the card and the list adapter from ProgressModelInstance. OnResume
 * then refreshes the card lines and the list from the same model, so edits made on other steps
 * appear when the user returns. ConsumerCollectionsSummaryCard wraps three text views in the
 * activity's layout and shows the VAT note only when the price text is not the "free" string.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;
using Torvarel.Droid;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// Uses the same window setup as the other collection steps: portrait only, with the keyboard
    /// hidden on entry and panning the screen when it opens.
    /// </summary>
    [Activity(WindowSoftInputMode = Android.Views.SoftInput.AdjustPan | Android.Views.SoftInput.StateHidden, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ConsumerCollectionsSummaryActivity : ConsumerCollectionsBaseActivity
    {
        ButtonPrimary buttonContinue;
        ConsumerCollectionsSummaryAdapter recyclerViewAdapter;
        ConsumerCollectionsSummaryCard summaryHeader;

        /// <summary>
        /// The layout must contain every id looked up below, including the card's container, title,
        /// price, VAT, size, recycler view and continue button.
        /// </summary>
        protected override int ContentViewId { get { return Resource.Layout.consumer_collections_summary;} }

        public override TorvarelViewType ViewToTrackOnRender
        {
            get
            {
                // Unlike the safe place step, the tracked view does not depend on whether the
                // journey came from sending an item.
                return TorvarelViewType.ConsumerCollectionsBookCollectionSummary;
            }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var toolbar = new CustomToolbar(this, StringResource.collection_summary);

            // The menu instance is not kept, so nothing in this class refers to it afterwards.
            new RestrictionMenu(this, JourneyType.ConsumerCollections, StringResource.book_a_collection, true);

            FindViewById<LinearLayout>(Resource.Id.consumer_collections_layout).SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            buttonContinue = FindViewById<ButtonPrimary>(Resource.Id.but_continue);
            buttonContinue.Text = StringResource.continue_;
            // Nothing in this class disables Continue, since the screen has no fields of its own
            // to validate.
            buttonContinue.Click += NextClick;

            // Built once here with the current price and size. OnResume sets both lines again so
            // that edits made on other screens appear.
            summaryHeader = new ConsumerCollectionsSummaryCard(this, ColorHelper.GreenHex47831E, StringResource.your_collection,
                                                               ConsumerCollectionsHelper.GetDisplayPrice(ProgressModelInstance.GetCollectionTotalPrice()), ProgressModelInstance.GetCollectionSize());

            // InitCards creates recyclerViewAdapter, and OnResume relies on it being set. OnCreate
            // always runs before OnResume, so it is never null there.
            InitCards();            
        }

        protected override void OnResume()
        {
            base.OnResume();

            ShowReservationTimeFragment(Resource.Id.frag_reservationTime);
            // As on the other steps, the reservation countdown restarts on every resume.
            StartReservationTimer();

            // Setting Line1 also checks again whether the VAT note should show, so a total that
            // changes to or from "free" updates the note.
            summaryHeader.Line1 = ConsumerCollectionsHelper.GetDisplayPrice(ProgressModelInstance.GetCollectionTotalPrice());
            summaryHeader.Line2 = ProgressModelInstance.GetCollectionSize();
            // The list is rebuilt on each resume because any edit link can change what the summary
            // shows.
            recyclerViewAdapter.UpdateModelList(GetSummaryItems());
        }

        void InitCards()
        {
            var recyclerView = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerView);
            // The first list is built here, and OnResume builds it again straight after. The
            // adapter therefore always starts from the current model.
            recyclerViewAdapter = new ConsumerCollectionsSummaryAdapter(GetSummaryItems());
            // A LinearLayoutManager built only from a context lays the rows out vertically.
            var layoutManager = new LinearLayoutManager(this);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(recyclerViewAdapter);
        }

        List<ConsumerCollectionSummaryItem> GetSummaryItems()
        {
            // Each edit link opens its own step on top of this screen, so finishing an edit comes
            // back here and triggers OnResume.
            return ConsumerCollectionsHelper.GetSummaryConfirmationList(
                                            itemsAction: () => TransitionHelper.StartActivity<ConsumerCollectionsItemsSummaryActivity>(this, thisViewType),
                                            addressAction: () => TransitionHelper.StartActivity<ConsumerCollectionsAddressActivity>(this, thisViewType),
                                            dateAction: () => TransitionHelper.StartActivity<ConsumerCollectionsDateActivity>(this, thisViewType),
                                            safeplaceAction: () => TransitionHelper.StartActivity<ConsumerCollectionsSafePlaceActivity>(this, thisViewType),
                                            animalHazardAction: () => TransitionHelper.StartActivity<ConsumerCollectionsAnimalHazardActivity>(this, thisViewType));
        }

        void NextClick(object sender, System.EventArgs e)
        {
            TransitionHelper.StartActivity<ConsumerCollectionsCheckoutActivity>(this, thisViewType);
        }
    }

    /// <summary>
    /// Holds no data of its own. Line1 and Line2 read back whatever the text views currently show.
    /// </summary>
    public class ConsumerCollectionsSummaryCard
    {
        readonly TextviewPrimary tv_value1;
        readonly TextviewPrimary tv_value2;
        readonly TextviewPrimary vat_info;

        public string Line1
        {
            get { return tv_value1.Text; }
            set
            {
                tv_value1.Text = value;
                // The VAT note is hidden only when the displayed price text equals the "free"
                // string exactly. Every other value shows it.
                vat_info.Visibility = tv_value1.Text == StringResource.free ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
            }
        } 

        public string Line2
        {
            get { return tv_value2.Text; }
            set { tv_value2.Text = value; }
        }

        /// <summary>
        /// The title is styled bold and white, and line1 and line2 are the starting price and size
        /// texts. Later changes go through Line1 and Line2.
        /// </summary>
        public ConsumerCollectionsSummaryCard(Activity activity, Android.Graphics.Color backgroundColor, string title, string line1, string line2)
        {
            // Views are found through the activity, so the card must be built after the activity's
            // layout is in place. Before that FindViewById returns null and the calls below would
            // throw.
            var lay = activity.FindViewById<LinearLayout>(Resource.Id.consumer_collections_summaryLayoutContainer);
            lay.SetBackgroundColor(backgroundColor);

            FontHelper.SetStyle(activity, activity.FindViewById<TextviewPrimary>(Resource.Id.tv_title), 
                                title, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);

            vat_info = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_price_vatinfo);
            FontHelper.SetStyle(activity, vat_info, StringResource.price_includes_vat_at_the_standard_rate, 
                                FontSizeType.Regular, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

            // tv_value1 is assigned before the VAT rule below reads its text, so this order must
            // be kept.
            tv_value1 = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_value1);
            FontHelper.SetStyle(activity, tv_value1, line1, 
                                FontSizeType.Medium, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);
            // Repeats the Line1 setter's rule, because the constructor sets the text through
            // FontHelper rather than through Line1.
            vat_info.Visibility = tv_value1.Text == StringResource.free ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
            
            tv_value2 = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_value2);
            FontHelper.SetStyle(activity, tv_value2, line2,
                                FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
        }
    }
}
