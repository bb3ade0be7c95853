using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Utils.Dates;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Network;
using SelveTor.Droid.Base;
using SelveTor.Droid.Registration.Views;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyMyAccount;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The signed-in home: a greeting by the user's name, which opens the account, the user's
    /// latest tracked items as cards, and a card for each journey. Reached after a log in or a
    /// registration, it asks to turn on delivery notifications, the first time and again a month
    /// after "Maybe later".
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class HomeMainMenuActivity : BaseActivity, IGenericListAdapter, INetworkAndHttpClient<TrackingWidgetModel>
    {
        /// <summary>
        /// RowClicked finds a card by its title, so titles must be unique. The collections card is
        /// caught by its title before the map; every other title must map to a
        /// HomeVerticalCardType, or a tap does nothing.
        /// </summary>
        private readonly List<HomeCard> cards = new List<HomeCard>
        {
            new HomeCard { Title = StringResource.track, CardIconId = Resource.Drawable.icn_track_status_on_it_way },
            new HomeCard { Title = StringResource.send, CardIconId = Resource.Drawable.sendanitem_greycopy12x },
            new HomeCard { Title = StringResource.missed_your_delivery, CardIconId = Resource.Drawable.card_redelivery, IsRedelivery = true },
            new HomeCard { Title = StringResource.get_proof_of_, CardIconId = Resource.Drawable.icn_track_steps_delivered },
            new HomeCard { Title = StringResource.view_delivery_preferences_title, CardIconId = Resource.Drawable.icn_track_steps_left_with_neighbour },
            new HomeCard { Title = StringResource.arrange_a_parcel_collection, CardIconId = Resource.Drawable.card_redelivery }
        };

        private TrackingWidgetViewAdapter trackingWidgetAdapter;
        private TextviewPrimary greeting;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Home;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_home_main_menu);

            new CustomToolbar(this, StringResource.home, noBack: true);
            // The footer is fixed to Home here, not to thisViewType.
            footer = new Footer(this, FooterViewType.Home);

            greeting = FindViewById<TextviewPrimary>(Resource.Id.tv_greeting);
            greeting.Text = GreetingHelper.GetGreeting();
            // The greeting opens the account, with Home as the footer type.
            greeting.Click += (s, e) => TransitionHelper.StartActivity<AccountActivity>(this, FooterViewType.Home, TransitionAnimationType.SlideLeftRight);

            // Starts empty; the fetch in OnResume fills it.
            trackingWidgetAdapter = new TrackingWidgetViewAdapter(new List<TrackingWidgetCard>(), this);
            var trackingWidgets = FindViewById<RecyclerView>(Resource.Id.recycler_view_tracking_widgets);
            trackingWidgets.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));
            trackingWidgets.SetAdapter(trackingWidgetAdapter);

            var homeCards = FindViewById<RecyclerView>(Resource.Id.recycler_view_home_cards);
            homeCards.SetLayoutManager(new LinearLayoutManager(this));
            // The home cards go through the guest menu's adapter, which calls RowClicked back with
            // the position.
            homeCards.SetAdapter(new GuestMainMenuActivityCardViewAdapter(cards, this));

            AdvertCarouselAdapter.Show(this, FindViewById<RecyclerView>(Resource.Id.recycler_view_carousel));
            new ServiceMessageBanner(this).Show(InformationMessagePageIds.Home);

            // The prompt shows only when arriving straight from a log in or a registration, and
            // then only the first time or once a month has passed since Maybe later.
            if (Intent.GetBooleanExtra("UserEnteredLoginDetailsOrRegistered", false)
                && (PreferencesHelper.GetIsFirstTimePushNotificationsScreenShown() || PushNotificationHelper.ShowNotificationReminderMonthInAdvance()))
            {
                new PushNotificationDialog().Show(SupportFragmentManager, "push_notification_dialog");
            }
        }

        protected override async void OnResume()
        {
            base.OnResume();

            // The tracked items are read again each time the home comes back to the front, so a
            // parcel tracked meanwhile shows up.
            await new HttpClientRequestTrackingWidget(this).StartRequestTrackingWidgetAsync(this);

            // The name is read again too, so a change made in the account shows.
            try
            {
                // A new request on each resume. The greeting changes only on success, so on
                // failure it keeps the text it already has.
                var details = await new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(this)).GetUserDetailsAsync();
                if (details.IsSuccess)
                {
                    greeting.Text = GreetingHelper.GetGreeting(details.ResponseBody.FirstName);
                }
            }
            catch (UnauthorisedException)
            {
                // Only an expired session is caught here, and it goes to TokenExpired.
                TokenExpired();
            }
        }

        public void RowClicked(int position, string title = null)
        {
            // Collections open their journey as a link to it would.
            if (cards[position].Title == StringResource.arrange_a_parcel_collection)
            {
                // When no action comes back, ?.Invoke means the tap does nothing.
                this.CreateInternalJourneyAction(FooterViewType.Home, Library.SelveTor.Portable.Models.WebService.AppConfig.JourneyType.ConsumerCollections, cards[position].Title)?.Invoke();
                return;
            }

            // Both the view and set preference types open the same preview.
            switch (HomeCardTypeResourceMap.GetEnumFromString(cards[position].Title))
            {
                case HomeVerticalCardType.Track:
                    TransitionHelper.StartActivity<TrackAnItemActivity>(this, FooterViewType.TrackAnItem, TransitionAnimationType.SlideLeftRight);
                    break;
                case HomeVerticalCardType.Send:
                    TransitionHelper.StartActivity<SendAnItemStep1Activity>(this, FooterViewType.SendAnItem, TransitionAnimationType.SlideLeftRight);
                    break;
                case HomeVerticalCardType.Redelivery:
                    TransitionHelper.StartActivity<RedeliveryActivity>(this, FooterViewType.Home, TransitionAnimationType.SlideLeftRight);
                    break;
                case HomeVerticalCardType.ProofOfPosting:
                    TransitionHelper.StartActivity<ProofOfPostingActivity>(this, FooterViewType.Home, TransitionAnimationType.SlideLeftRight);
                    break;
                case HomeVerticalCardType.ViewDeliveryPreference:
                case HomeVerticalCardType.SetDeliveryPreference:
                    TransitionHelper.StartActivity<DeliveryPreferencesPreviewActivity>(this, FooterViewType.Home, TransitionAnimationType.SlideUpDown);
                    break;
            }
        }

        /// <summary>
        /// The status line of a tracked item: its status category when it has one, else the
        /// tracking summary's status.
        /// </summary>
        public string GetStatusDescription(MailPieces mailPiece)
        {
            // A null item or an IsSqlItem item gets the unable-to-confirm text and never reaches
            // the summary.
            if (mailPiece == null || mailPiece.IsSqlItem)
            {
                return StringResource.unable_to_confirm_the_status_of_your__item;
            }

            // A non-empty StatusCategory always wins; if it is empty, the summary's status is
            // used, and that may be null.
            return Utilities.ReplaceUnicodeTrademarks(string.IsNullOrEmpty(mailPiece.StatusCategory)
                ? mailPiece.Summary?.StatusDescription
                : mailPiece.StatusCategory);
        }

        /// <summary>
        /// Shows the sender's logo, looked up by the sender's name; the droplet stays when the
        /// sender or its logo is unknown.
        /// </summary>
        public async void GetSenderLogo(MailPieces mailPiece, ImageView imageView)
        {
            // The droplet is set before the await, so the view shows it while the lookup runs and
            // keeps it when nothing is found.
            imageView.SetImageResource(Resource.Drawable.img_droplet);

            var senderName = mailPiece?.Preadvice?.SenderName;
            if (string.IsNullOrEmpty(senderName))
            {
                return;
            }

            // The logo is looked up by sender name through the cache, using the
            // ImpersonateBrowserInstance client.
            var senderDetails = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.ImpersonateBrowserInstance, senderName);
            if (senderDetails?.SenderLogo != null)
            {
                // Decoded at 250 by 250; a null bitmap leaves the droplet in place.
                Bitmap bitmap = ConvertionHelper.ConvertByteArrayToBitmap(senderDetails.SenderLogo, 250, 250);
                if (bitmap != null)
                {
                    imageView.SetImageBitmap(bitmap);
                }
            }
        }

        void INetworkAndHttpClient<TrackingWidgetModel>.Success(TrackingWidgetModel model)
        {
            // A null model or list gives no cards, which empties the strip.
            var mailPieces = model?.MailPieces ?? new List<MailPieces>();
            var widgetCards = mailPieces.Select(x => new TrackingWidgetCard
            {
                Title = string.IsNullOrWhiteSpace(x.Alias) ? x.MailPieceId : x.Alias,
                Description = Utilities.ReplaceUnicodeTrademarks(x.Summary?.ProductName),
                Status = GetStatusDescription(x),
                Action = () => TransitionHelper.StartActivity<TrackAnItemActivity>(this, FooterViewType.TrackAnItem, TransitionAnimationType.SlideLeftRight)
            }).ToList();

            // The network callback may run off the UI thread; RunOnUiThread runs at once if
            // already on it, or posts the work if not.
            RunOnUiThread(() => trackingWidgetAdapter.Update(widgetCards, mailPieces));
        }

        /// <summary>
        /// Without the tracked items the home shows just its journey cards.
        /// </summary>
        public void FailedNetwork(NetworkError model)
        {
        }
    }
}
