/*
 * Shows the user's recently tracked items and lets them track a new reference by typing it,
 * scanning a barcode or running OCR, then delete, open, refresh or load more items. Loading is a
 * chain of calls. StartTrackingHistory requests the history, and the history Success saves the
 * aliases and requests the summary with the returned token. The summary Success keeps the model,
 * merges notifications and calls UpdateList, which joins locally stored "no tracking available"
 * entries with the summary and hands the result to the adapter. The keepSpinnerShowing flag marks
 * a history, summary or delete request as in flight and blocks new history requests until it is
 * cleared. The first load asks for six items and shows five; after the last row becomes visible, a
 * three-second timer reveals a load-more card that reloads with up to thirty.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.ProgressIndicator;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.GreenCredentials;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using Microsoft.Maui.ApplicationModel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.Notification;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Droid.RecycleView.Helper;
using SwipeController = SelveTor.Droid.RecycleView.Helper.SwipeController;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// AdjustResize lets the list and input field resize when the keyboard opens. Each explicit
    /// INetworkAndHttpClient implementation below receives the start, finish, success or failure of
    /// one request type, so the same activity handles results for history, summary, Torvevio,
    /// anonymous login and Torvevio errors.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize)]
    internal class TrackAnItemActivity : TrackAnItemBaseActivity, TrackItemDeleteFragment.ITrackAnItemActivityCallback, IRecyclerViewButtonClick, ViewSwitcher.IViewFactory,
        INetworkAndHttpClient<TrackingHistoryApiModel>,
        INetworkAndHttpClient<TrackingSummaryApiModel>,
        INetworkAndHttpClient<TrackingTorvevioApiModel>,
        INetworkAndHttpClient<AnonLoginResultModel>,
        INetworkAndHttpClient<TrackingTorvevioErrorModel>
    {
        /// <summary>
        /// Sender names and logos gathered from summaries while the cache needs updating; because
        /// the instance lives as long as the activity, entries accumulate across successive loads.
        /// </summary>
        public SenderLogoMappingModel SenderLogoMappingModel { get; set; } = new SenderLogoMappingModel();
        /// <summary>
        /// The list model currently shown. It is replaced in the summary Success, rebuilt by
        /// UpdateList, and changed in place by swipe deletes and alias refreshes, so the adapter
        /// and this model must be kept in step.
        /// </summary>
        private TrackingSummaryApiModel trackingSummaryApiModel = new TrackingSummaryApiModel();
        private MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));
        /// <summary>
        /// Local row id of a stored entry that should be removed once tracking its reference
        /// succeeds; -1 means none. It is set by TrackAnItemAsync, consumed by
        /// HandleSuccessTrackingResult and reset by HandleFailedTrackingRequest.
        /// </summary>
        private int removeSqlItemIfSuccessfulRequestID = -1;
        /// <summary>
        /// Request codes matched in OnActivityResult; 101 is used inline for every result screen
        /// launched from here.
        /// </summary>
        const int BarcodeCameraResultCode = 123;
        const int OcrResultCode = 3210;
        /// <summary>
        /// Layout manager state captured in OnPause and restored in OnResume so the scroll position
        /// survives leaving the screen.
        /// </summary>
        private IParcelable recyclerViewState;

        private RecyclerView recycler_view_main;
        private LinearLayout ll_view_track_an_item_card;
        private TrackAnItemAdapter recyclerAdapter;
        private SwipeController swipeController;
        private SwipeRefreshLayout layoutSwipeRefresh;
        private TextSwitcher switcher;
        private int multilineSwitcherHeight;
        private LinearLayout greenCredentialsRoot;
        private LastItemVisibleScrollListener scrollistener;
        private CircularProgressIndicator loadingIndicator;
        SqlNoTrackingAvailable sqlNoTrackingAvailable;
        /// <summary>
        /// Last reference passed to StartTrackingRequestAsync; the failure path stores it locally,
        /// passes it to the result screen and reuses it for "try again".
        /// </summary>
        string SqlReferenceNumber;
        private Dictionary<int, string> green_messages = new();
        private int greenMessageIndex = 1;
        /// <summary>
        /// True until a refresh, load-more or delete reload; while true, requests ask for
        /// MinTrackedItemsForApi items and lists are cut to five.
        /// </summary>
        private bool _firstLoad = true;
        /// <summary>
        /// Set by StartTrackingHistory; when true, the loading dialog is not shown because the
        /// pull-to-refresh indicator is already visible.
        /// </summary>
        private bool fromSwipeRefresh;
        /// <summary>
        /// Gates notification merging and list rebuilds so they only run on top of a summary that
        /// actually arrived.
        /// </summary>
        private bool successfullyLoadedSummary;
        /// <summary>
        /// Acts as the in-flight flag. StartTrackingHistory, StartTrackingSummary and
        /// StartTrackingDelete set it, and while it is set, new history requests return early and
        /// the history FinishedNetwork leaves the spinner up.
        /// </summary>
        private bool keepSpinnerShowing;
        private CustomTimer customTimer;
        private SendersLogoConnectionManager SenderLogoConnectionManager;
        private string BannerText { get; set; }
        private LinearLayout bookCollectionBanner;
        private TextviewPrimary bookCollectionBannerMessage;
        private TextviewPrimary carbonFootprintBannerMessage;

        private AndroidX.CardView.Widget.CardView cv_LoadMore;
        private TextviewPrimary cv_LoadMore_Text;
        private const int MinTrackedItemsToDisplay = 5;
        /// <summary>
        /// One more than is displayed, so a full response reveals there is more: 6 items returned
        /// means at least one is hidden, the flag is set and the first 5 are shown.
        /// </summary>
        private const int MinTrackedItemsForApi = MinTrackedItemsToDisplay + 1;
        private const int MaxTrackedItemForApi = 30;
        /// <summary>
        /// Set when the first load came back full; only then does reaching the last row start the
        /// timer that shows the load-more card.
        /// </summary>
        private bool _moreTrackedItemsToLoad;
        /// <summary>
        /// Raised each time the scroll listener reports the last row visible, whether or not more
        /// items exist.
        /// </summary>
        public EventHandler LastTransactionVisible;
        /// <summary>
        /// Reference used by the Torvevio callbacks to open result screens and retry; it is static,
        /// so it is shared by every instance of this activity.
        /// </summary>
        public static string PanNumber { get; set; }

        /// <summary>
        /// Timer that shows the load-more card after the user stays at the last row; it is
        /// recreated on each start and never reused after being disposed.
        /// </summary>
        private System.Timers.Timer? _idleTimer;
        private const int IdleTimeoutMs = 3000; // 3 seconds

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem;
        protected override int ContentViewId => Resource.Layout.ViewFrameTrackAnItem;
        private string clientId;
        private bool _deletionEvent;
        private bool displayPreview;
        /// <summary>
        /// Parsed from the first payload entry in ButtonClick and reused as the scroll target when
        /// an item is refreshed in OnActivityResult.
        /// </summary>
        private int clickedItemPosition;

        /// <summary>
        /// Entry point for the screen. Views, listeners and the first history request are set up in
        /// AddBody, which the base class drives; this override adds the overlay images on top of
        /// that, and keeps the item of a tapped push notification for OnResume.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RenderOverlayImages();

            // A tapped push notification hands over its item, which OnResume tracks.
            var pushData = Intent?.GetStringExtra(SelveTorFirebaseMessagingService.KeyData);
            if (!string.IsNullOrWhiteSpace(pushData))
            {
                AppLinkManager.CreateFirebaseReferenceData(pushData);
            }
        }

        /// <summary>
        /// Handles three request codes; any other code only reaches the base implementation.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            switch (requestCode)
            {
                case BarcodeCameraResultCode:
                    // Only a result that is not the app-download link counts as a barcode;
                    // otherwise CheckBarcodeFormatIsValid shows the redelivery dialog and nothing
                    // is tracked.
                    if (resultCode == Result.Ok && CheckBarcodeFormatIsValid(data.GetStringExtra("BarcodeResultString")))
                    {
                        recyclerAdapter.receivedReferenceNumber = TrackingHelper.GetReferenceNumberFromBarcode(data.GetStringExtra("BarcodeResultString"));
                        // A scanned barcode is tracked at once, while an OCR result below is only
                        // placed in the input field for the user to confirm.
                        recyclerAdapter.TrackAnItemClick(recyclerAdapter.receivedReferenceNumber);
                        recyclerAdapter.hasBarCodeScanResult = true;
                    }
                    break;
                case OcrResultCode:
                    if (resultCode == Result.Ok)
                    {
                        recyclerAdapter.receivedReferenceNumber = TrackingHelper.RemoveInvalidCharactersFromReferenceNumber(data.GetStringExtra(OCRActivity.ResultReferenceNumber));
                        recyclerAdapter.UpdateEditTextTrackYourItem(recyclerAdapter.receivedReferenceNumber);
                        recyclerAdapter.hasOCRScannedResult = true;
                    }
                    break;
                // Shared by the stored-item, Torvevio and verify screens. The alias refresh only
                // applies to an Ok result, but the notification refresh and history reload run for
                // any result.
                case 101:
                    if (resultCode == Result.Ok)
                    {
                        AliasInfo alias = JsonHelper.Deserialize<AliasInfo>(data.GetStringExtra(TrackAnItemResultActivity.KeyRefreshAlias));
                        if (alias != null)
                        {
                            // RefreshAlias locates the piece by id in the current summary; a null
                            // return means it is not in the list, so neither the adapter nor the
                            // scroll position is touched.
                            MailPieces mailPiece = TrackingHelper.RefreshAlias(alias.MailPieceId, alias.Alias, trackingSummaryApiModel);
                            if (mailPiece != null)
                            {
                                recyclerAdapter.UpdateItem(mailPiece);
                                recycler_view_main.GetLayoutManager().SmoothScrollToPosition(recycler_view_main, null, clickedItemPosition);
                            }
                        }
                    }

                    if (NotificationsManager.Instance.LastVisitedNotification != null)
                    {
                        var mailPiece = TrackingHelper.RefreshHistoryItem(NotificationsManager.Instance.LastVisitedNotification, trackingSummaryApiModel);
                        if (mailPiece != null)
                        {
                            recyclerAdapter.UpdateItem(mailPiece);
                            recycler_view_main.GetLayoutManager().SmoothScrollToPosition(recycler_view_main, null, clickedItemPosition);
                        }
                    }

                    // Reloads the list; if a request is still in flight, StartTrackingHistory
                    // returns without sending anything.
                    StartTrackingHistory(false);
                    break;
            }

        }

        /// <summary>
        /// Called by the base class during creation. It builds the connection managers, views and
        /// listeners in the order their later use needs, then sends the first history request.
        /// </summary>
        protected override void AddBody()
        {
            // The client id is read once and passed to every history, summary and delete request
            // made here.
            clientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
            zn = new TrackConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            _torvevioConnectionManager = new TorvevioConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            loadingIndicator = FindViewById<CircularProgressIndicator>(Resource.Id.loadingIndicator);
            loadingIndicator.Visibility = ViewStates.Gone;
            footer = new Footer(this, thisViewType);
            SenderLogoConnectionManager = new SendersLogoConnectionManager(this, LoginTokenHelper.IsAnonymousUser);

            sqlNoTrackingAvailable = new SqlNoTrackingAvailable();
            // Expired local entries are purged before any list is built, so UpdateList never shows
            // them.
            sqlNoTrackingAvailable.RemoveExpiredItems();
            recycler_view_main = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            scrollistener = new LastItemVisibleScrollListener();
            // The listener drives the load-more timer through LastItemVisible; OnDestroy removes
            // this subscription.
            scrollistener.LastItemVisible += LastItemVisible;
            recycler_view_main.AddOnScrollListener(scrollistener);
            recycler_view_main.SetLayoutManager(new LinearLayoutManager(this));
            recyclerAdapter = new TrackAnItemAdapter(this, this);
            recycler_view_main.SetAdapter(recyclerAdapter);
            recyclerAdapter.HideKeyboardHandler += RecyclerAdapterHideKeyboardHandler;

            // Swipe actions pass the row position to OnItemDelete or OnItemOpen.
            swipeController = new SwipeController(this, recycler_view_main, true);
            swipeController.InstantiateUnderlayButton(new List<SwipeActionButton>()
            {
                new SwipeActionButton(StringResource.delete, 0, ColorHelper.RedHexD40918,OnItemDelete),
                new SwipeActionButton(StringResource.open, 0, ColorHelper.GreenHex47831E,OnItemOpen)
            });

            layoutSwipeRefresh = FindViewById<SwipeRefreshLayout>(Resource.Id.layoutSwipeRefresh);
            layoutSwipeRefresh.SetColorSchemeColors(AndroidX.Core.Content.ContextCompat.GetColor(this, Resource.Color.colorAccent));
            if (layoutSwipeRefresh != null)
            {
                layoutSwipeRefresh.Refresh += LayoutSwipeRefresh;
            }

            var mpa_logo = FindViewById<ImageView>(Resource.Id.mpa_logo);
            ImageviewHelper.SetImageResource(mpa_logo, Resource.Drawable.amazon_general_header_bg, ColorHelper.WhiteHexFFFFFF, null);

            bookCollectionBanner = FindViewById<LinearLayout>(Resource.Id.bookCollectionBanner);
            bookCollectionBanner.SetBackgroundColor(ColorHelper.DarkRedHexB50F13);
            bookCollectionBannerMessage = FindViewById<TextviewPrimary>(Resource.Id.carbonFootPrintIconImage);
            carbonFootprintBannerMessage = FindViewById<TextviewPrimary>(Resource.Id.carbonFootprintBanner);
            carbonFootprintBannerMessage.Visibility = ViewStates.Gone;
            carbonFootprintBannerMessage.Click += GreenCredentialsMessage_Click;

            cv_LoadMore = FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.card_view_load_more);
            cv_LoadMore.Visibility = ViewStates.Invisible;

            ll_view_track_an_item_card = FindViewById<LinearLayout>(Resource.Id.ll_view_track_an_item_card);
            ll_view_track_an_item_card.Click += LoadMoreItems;

            cv_LoadMore_Text = FindViewById<TextviewPrimary>(Resource.Id.cv_LoadMore_Text);
            FontHelper.SetStyle(this, cv_LoadMore_Text, StringResource.load_more_tracked_items, FontSizeType.Medium, FontFaceType.Book, ColorHelper.WhiteHexFFFFFF);

            var chevron = FindViewById<ImageView>(Resource.Id.chevron);
            chevron.SetImageResource(Resource.Drawable.FullChevronWhite);

            bookCollectionBanner.Visibility = ViewStates.Gone;

            greenCredentialsRoot = FindViewById<LinearLayout>(Resource.Id.greenCredentialsMessage);
            greenCredentialsRoot.SetBackgroundColor(ColorHelper.GoGreenContrastHex008A00);
            greenCredentialsRoot.Visibility = ViewStates.Gone;

            switcher = FindViewById<TextSwitcher>(Resource.Id.switcher);
            // BannerText must be set before SetFactory, because the TextSwitcher calls MakeView
            // for its child views as soon as a factory is assigned, and MakeView reads BannerText.
            BannerText = GreenCredentialsHelper.GetMessage();

            switcher.SetFactory(this);

            var fadeInAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.anim_fade_in);
            var fadeOutAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.anim_fade_out);

            switcher.InAnimation = fadeInAnimation;
            switcher.OutAnimation = fadeOutAnimation;

            // Starting minimum banner height; CustomTimerFinishedEvent only ever raises it.
            multilineSwitcherHeight = (int)ResourcesHelper.GetDimension(this, Resource.Dimension.multiline_banner_height);

            // Signed-in users who have not seen the walkthrough get the preview screen;
            // displayPreview then keeps the loading dialog hidden behind it.
            if (!LoginTokenHelper.IsAnonymousUser && OnboardingHelper.ShouldShowMeHowItWorks(this, ShowMeHowItWorksType.TrackAnItem))
            {
                displayPreview = true;
                TransitionHelper.StartActivity<TrackAnItemPreviewActivity>(this, thisViewType);
            }
            else
            {
                displayPreview = false;
            }

            // First load: _firstLoad is still true, so six items are requested and the loading
            // dialog is used instead of the refresh indicator.
            StartTrackingHistory(false);

        }

        private void RecyclerAdapterHideKeyboardHandler(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(this);
        }

        /// <summary>
        /// When a touch ends, pull-to-refresh is disabled for 500 ms, so a refresh cannot start
        /// during that half second.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up)
            {
                layoutSwipeRefresh.Enabled = false;
                DelayHelper.Delay(500, () =>
                {
                    layoutSwipeRefresh.Enabled = true;
                });
            }
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Pull-to-refresh clears _firstLoad so the request asks for up to thirty items, and hides
        /// the load-more card and its timer because a full list is coming. If a request is already
        /// in flight, StartTrackingHistory only stops the indicator.
        /// </summary>
        private void LayoutSwipeRefresh(object sender, EventArgs e)
        {
            layoutSwipeRefresh.Refreshing = true;
            _firstLoad = false;
            cv_LoadMore.Visibility = ViewStates.Invisible;
            DisposeLoadMoreTrackedItemsTimer();
            StartTrackingHistory(true);
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem.RefreshRecentlyTrackedItemsEvent());
        }

        private void GreenCredentialsMessage_Click(object sender, EventArgs e)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            var dialog = new TrackAnItemGreenCredentialsFragment();
            dialog.Show(transaction, "green_credentials_fragment");
        }

        /// <summary>
        /// Each call restarts the timer, so the card appears three seconds after the latest time
        /// the last row became visible.
        /// </summary>
        private void LastItemVisible(object sender, EventArgs e)
        {
            LastTransactionVisible?.Invoke(this, new System.EventArgs());

            if (_moreTrackedItemsToLoad)
            {
                StartLoadMoreTrackedItemsTimer();
            }
        }

        /// <summary>
        /// Bound to the card's click. It does what a refresh does, but with the loading dialog
        /// instead of the refresh indicator.
        /// </summary>
        private void LoadMoreItems(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem.LoadMoreTrackedItemsEvent());
            _firstLoad = false;
            cv_LoadMore.Visibility = ViewStates.Invisible;
            DisposeLoadMoreTrackedItemsTimer();
            StartTrackingHistory(false);
        }

        /// <summary>
        /// Besides returning the switcher's child view, this sets banner visibility. The
        /// carbon-footprint text gets a static banner and the switcher is hidden. Any other text
        /// shows the switcher only when the manager allows the banner. The returned view has empty
        /// text, and SetDisplayGreenCredentials fills it later.
        /// </summary>
        public View MakeView()
        {
            var tv = new TextView(this);

            if (BannerText == StringResource.we_have_by_far_the_lowest_reported_carbon_footprint_)
            {
                greenCredentialsRoot.Visibility = ViewStates.Visible;
                carbonFootprintBannerMessage.Visibility = ViewStates.Visible;
                switcher.Visibility = ViewStates.Gone;
                FontHelper.SetStyle(this, carbonFootprintBannerMessage, BannerText, FontSizeType.Small, FontFaceType.Book, ColorHelper.WhiteHexFFFFFF, null, true, StringResource.lowest_reported_carbon_footprint);
            }
            else
            {
                if (GreenCredentialsManager.Instance.ShowTrackAnItemBanner)
                {
                    carbonFootprintBannerMessage.Visibility = ViewStates.Gone;
                    switcher.Visibility = ViewStates.Visible;
                    greenCredentialsRoot.Visibility = ViewStates.Visible;
                }

                FontHelper.SetStyle(this, tv, string.Empty, FontSizeType.Medium, FontFaceType.Book, ColorHelper.WhiteHexFFFFFF);
            }

            tv.TextAlignment = TextAlignment.TextStart;
            return tv;
        }

        /// <summary>
        /// Each tick of the 5000 ms timer triggers CustomTimerFinishedEvent, which restarts the
        /// timer, so the banner text is refreshed every five seconds until the timer is stopped in
        /// OnPause or OnDestroy.
        /// </summary>
        private void CycleDisplayGreenCredentials()
        {
            RunOnUiThread(() =>
            {
                greenCredentialsRoot.SetMinimumHeight(multilineSwitcherHeight);
                customTimer = new CustomTimer(5000);
                customTimer.FinishedEvent += CustomTimerFinishedEvent;
                customTimer.StartTimer();
            });
        }

        private void CustomTimerFinishedEvent()
        {
            // The minimum height only grows: with a minimum of 120 and a measured root of 150, the
            // minimum becomes 150, so the banner does not shrink when shorter text follows.
            if (greenCredentialsRoot.Height > multilineSwitcherHeight)
            {
                multilineSwitcherHeight = greenCredentialsRoot.Height;
                greenCredentialsRoot.SetMinimumHeight(multilineSwitcherHeight);
            }

            SetDisplayGreenCredentials();
            customTimer.StartTimer();
        }

        /// <summary>
        /// SetCurrentText replaces the shown text without running the fade animations.
        /// </summary>
        private void SetDisplayGreenCredentials()
        {
            switcher.SetCurrentText(BannerText);
        }
        /// <summary>
        /// Detaches every handler that AddBody and OnResume attached and drops view and manager
        /// references. The notification handler is also removed in OnPause, and removing a handler
        /// that is not subscribed is a no-op for C# events.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            LastTransactionVisible = null;
            zn = null;
            _torvevioConnectionManager = null;

            if (scrollistener != null)
            {
                scrollistener.LastItemVisible -= LastItemVisible;
                scrollistener = null;
            }

            if (recyclerAdapter != null)
            {
                if (recyclerAdapter.HideKeyboardHandler != null)
                {
                    recyclerAdapter.HideKeyboardHandler -= RecyclerAdapterHideKeyboardHandler;
                }

                recyclerAdapter.FreeMemoryLeaks();
                recyclerAdapter = null;
            }

            if (ll_view_track_an_item_card != null)
            {
                ll_view_track_an_item_card.Click -= LoadMoreItems;
            }

            if (carbonFootprintBannerMessage != null)
            {
                carbonFootprintBannerMessage.Click -= GreenCredentialsMessage_Click;
                carbonFootprintBannerMessage.FreeMemoryLeaks();
            }

            if (bookCollectionBannerMessage != null)
            {
                bookCollectionBannerMessage.FreeMemoryLeaks();
            }

            if (layoutSwipeRefresh != null)
            {
                layoutSwipeRefresh.Refresh -= LayoutSwipeRefresh;
            }

            if (customTimer != null)
            {
                customTimer.OnFinish();
                customTimer.FinishedEvent -= CustomTimerFinishedEvent;
                customTimer.FreeMemoryLeaks();
                customTimer.Dispose();
            }

            if (_idleTimer != null)
            {
                _idleTimer.Stop();
                _idleTimer.Elapsed -= IdleTimer_Elapsed;
                _idleTimer.Dispose();
            }

            if (NotificationsManager.Instance != null)
            {
                NotificationsManager.Instance.NotificationsUpdated -= OnNotificationsUpdated;
            }

            SenderLogoConnectionManager = null;
            swipeController = null;
            cv_LoadMore_Text?.FreeMemoryLeaks();

            ll_view_track_an_item_card = null;
            bookCollectionBannerMessage = null;
            carbonFootprintBannerMessage = null;
            switcher = null;

        }

        /// <summary>
        /// Anonymous token refreshes show no progress UI.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        /// <summary>
        /// Uses the loading dialog unless pull-to-refresh already shows an indicator or the preview
        /// screen is in front.
        /// </summary>
        void INetworkAndHttpClient<TrackingHistoryApiModel>.StartedNetwork()
        {
            if (!fromSwipeRefresh && !displayPreview)
            {
                loadingDialog?.Show();
            }
        }

        void INetworkAndHttpClient<TrackingSummaryApiModel>.StartedNetwork()
        {
            if (!fromSwipeRefresh && !displayPreview)
            {
                loadingDialog?.Show();
            }
        }
        /// <summary>
        /// While keepSpinnerShowing is true, the dialog and refresh indicator stay up; the
        /// summary's FinishedNetwork clears the flag and hides both.
        /// </summary>
        void INetworkAndHttpClient<TrackingHistoryApiModel>.FinishedNetwork()
        {
            if (!keepSpinnerShowing)
            {
                layoutSwipeRefresh.Refreshing = false;
                loadingDialog?.Hide();
            }
        }
        /// <summary>
        /// Ends the history-then-summary chain: clears the in-flight flag and hides both progress
        /// indicators.
        /// </summary>
        void INetworkAndHttpClient<TrackingSummaryApiModel>.FinishedNetwork()
        {
            keepSpinnerShowing = false;
            layoutSwipeRefresh.Refreshing = false;
            loadingDialog?.Hide();

            if (!fromSwipeRefresh)
            {
                AccView = toolbar?.iv_left;
            }
        }
        /// <summary>
        /// Opens a row by sending its mail piece id through the same path as the track button. Rows
        /// without a summary are ignored.
        /// </summary>
        internal void OnItemOpen(int position)
        {
            if (recyclerAdapter != null)
            {
                MailPieces model = recyclerAdapter?.GetMailPiecesModelByPosition(position);
                if (model != null && model.Summary != null)
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem_ButtonSwipe.OpenEvent);
                    ButtonClick(Resource.Id.btnTrackAnItem, new[] { model?.MailPieceId });
                }
            }
        }
        /// <summary>
        /// Deletion depends on where the row came from. A stored entry is removed only from the
        /// local database and the adapter. A row that exists only through notifications is
        /// soft-deleted there and removed from the model and adapter. Any other row triggers a
        /// server delete, and its list refresh happens when that response arrives.
        /// </summary>
        internal void OnItemDelete(int position)
        {
            MailPieces mailPiece = recyclerAdapter.GetMailPiecesModelByPosition(position);
            if (mailPiece != null)
            {
                if (mailPiece.IsSqlItem)
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem_ButtonSwipe.DeleteEvent);
                    sqlNoTrackingAvailable.Delete(mailPiece.SqlId);
                    recyclerAdapter.RemoveItem(mailPiece);
                }
                else if (mailPiece.NotInSummaryResponse)
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem_ButtonSwipe.DeleteEvent);
                    NotificationsManager.Instance.SoftDelete(mailPiece.MailPieceId);
                    recyclerAdapter.RemoveItem(mailPiece);
                    trackingSummaryApiModel.MailPieces.Remove(mailPiece);
                }
                else
                {
                    StartTrackingDelete(mailPiece.MailPieceId);
                    NotificationsManager.Instance.SoftDelete(mailPiece.MailPieceId);
                }

                // First and second class items may also have a local entry under the same id,
                // which is removed so it cannot reappear in UpdateList.
                if (TrackingHelper.IsFirstOrSecondClass(mailPiece))
                {
                    sqlNoTrackingAvailable.DeleteIfExists(mailPiece.MailPieceId);
                }

                // In the server-delete branch, the model has not changed yet, so the count still
                // includes the row being deleted.
                EnableDeleteButton(trackingSummaryApiModel.MailPieces.Count > 0);
            }
        }
        protected override void SetInputErrorMode()
        {
            recyclerAdapter.SetInputErrorMode();
        }

        /// <summary>
        /// Reloads with _firstLoad cleared, so the full list is fetched; the summary Success then
        /// opens the delete fragment because _deletionEvent is set.
        /// </summary>
        protected override void DeleteEvent(object sender, EventArgs e)
        {
            _firstLoad = false;
            _deletionEvent = true;
            StartTrackingHistory(false);
        }
        protected override async Task StartTrackingValidatePanNumberAsync(string referenceNumber)
        {
            await _torvevioConnectionManager.StartTorvevioValidatePanNumbertAsync(referenceNumber, false);
        }
        /// <summary>
        /// The reference is shown in the input field and remembered before the request, so the
        /// failure handler can store and retry it.
        /// </summary>
        protected override async Task StartTrackingRequestAsync(string referenceNumber, bool protectedJourney = false)
        {
            recyclerAdapter.UpdateEditTextTrackYourItem(referenceNumber);
            SqlReferenceNumber = referenceNumber;
            await zn.StartTrackingRequestAsync(referenceNumber, null, protectedJourney);
        }

        protected override string GetTrackingNumber()
        {
            return recyclerAdapter?.GetEditTextReferenceNumberText();
        }

        /// <summary>
        /// Any failure cancels the pending removal of a stored entry. One specific message gets its
        /// own dialog. "No tracking available" errors store the reference locally with its error
        /// code and open the stored-item screen. Every other error gets a retry dialog whose text
        /// depends on whether the device is online.
        /// </summary>
        protected override async void HandleFailedTrackingRequest(NetworkError model)
        {
            removeSqlItemIfSuccessfulRequestID = -1;

            if (model.Message == StringResource.the_reference_number_you_ve_)
            {
                ShowValriFenDialog();
                return;
            }

            if (TorvarelTrackAnItemError.Network.IsNoTrackingAvailable(model.TorvarelErrorCode))
            {
                sqlNoTrackingAvailable.InsertEntry(SqlReferenceNumber, model.ErrorCode);

                // Rebuilds the list only over a loaded summary, so the new local entry appears
                // without another request.
                if (successfullyLoadedSummary)
                {
                    UpdateList();
                }

                // The message extra is only passed for items that are not first or second class.
                if (TrackingHelper.IsFirstOrSecondClass(model))
                {
                    var intent = new Intent(this, typeof(TrackAnItemSqlResultActivity));
                    intent.PutExtra("key_tracking_number", SqlReferenceNumber);
                    TransitionHelper.StartActivityForResult(this, intent, 101);
                }
                else
                {
                    var intent = new Intent(this, typeof(TrackAnItemSqlResultActivity));
                    intent.PutExtra("key_tracking_number", SqlReferenceNumber);
                    intent.PutExtra("key_message", model.Message);
                    TransitionHelper.StartActivityForResult(this, intent, 101);
                }
            }
            else
            {
                TooltipDialog dialog;
                if (await NetworkHelper.IsOnline(this))
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.TrackAnItem_Error,
                        TorvarelViewType.GetPageErrorMessage(StringResource.something_went_wrong_while_retrieving_your_tracking_details, "System Error"));

                    dialog = new TooltipDialog(this, StringResource.oops, StringResource.something_went_wrong_while_retrieving_your_tracking_details);
                }
                else
                {
                    TorvarelHelper.TrackView(Application, TorvarelViewType.TrackAnItem_Error,
                        TorvarelViewType.GetPageErrorMessage(StringResource.something_went_wrong_please_check_, "System Error"));

                    dialog = new TooltipDialog(this, StringResource.oops, StringResource.something_went_wrong_please_check_);
                }

                // "Try again" resends SqlReferenceNumber, the reference that just failed.
                dialog.AddPositiveButton(this, StringResource.try_again, async () =>
                 {
                     await StartTrackingRequestAsync(SqlReferenceNumber, false);
                     TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem_Error.TryAgainEvent);
                 });
                dialog.AddNegativeButton(this, StringResource.cancel, () =>
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem_Error.CancelEvent);
                });
                // The method resumes after an await, so the dialog is shown through the main
                // thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (dialog != null)
                    {
                        dialog.Show();
                    }
                });
            }
        }

        /// <summary>
        /// Registers the result with the notification store, records analytics only for items not
        /// already in the summary list, and sets the alias. The alias comes from the stored entry
        /// when one is being replaced, and that entry's row is then deleted. Otherwise it comes
        /// from the summary list, or is an empty string when the id is not there.
        /// </summary>
        protected override TrackingEventsApiModel HandleSuccessTrackingResult(TrackingEventsApiModel model)
        {
            NotificationsManager.Instance.AddTrackingHistoryNotification(model.MailPieces);

            if (!(trackingSummaryApiModel?.MailPieces != null && trackingSummaryApiModel.MailPieces.Any(x => x.MailPieceId == model?.MailPieces?.MailPieceId)))
            {
                FirebaseTrackModel(false, model.MailPieces.MailPieceId, model.MailPieces.Summary.ProductName);
            }

            if (removeSqlItemIfSuccessfulRequestID != -1)
            {
                MailPieces mailPiece = sqlNoTrackingAvailable.GetMailPiecesByReference(SqlReferenceNumber);
                if (mailPiece != null)
                {
                    model.MailPieces.Alias = mailPiece.Alias;
                    model.MailPieces.IsSqlItem = true;
                }
                sqlNoTrackingAvailable.Delete(removeSqlItemIfSuccessfulRequestID);
                removeSqlItemIfSuccessfulRequestID = -1;
            }
            else
            {
                model.MailPieces.Alias = GetAliasFromtrackingSummaryModel(model.MailPieces.MailPieceId);
            }

            return model;
        }

        /// <summary>
        /// Marks a request in flight so history reloads wait. The answer arrives in the history
        /// Success with DeletedReferenceNumber filled in.
        /// </summary>
        public void StartTrackingDelete(string referenceNumber)
        {
            fromSwipeRefresh = false;
            keepSpinnerShowing = true;
            new HttpClientRequestTrackingHistory(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartRequestDelete(referenceNumber);
        }

        /// <summary>
        /// Called back by the delete fragment; rebuilds the list from the current model and clears
        /// the input.
        /// </summary>
        public void TrackingDeleteComplete()
        {
            UpdateList();
            recyclerAdapter.clearInputField();
        }

        /// <summary>
        /// Handles two kinds of response. A delete confirmation clears the in-flight flag and
        /// reloads the history. A normal history saves the aliases and chains the summary request
        /// with the returned token. aliasDictionary must be set here before the summary Success
        /// reads it.
        /// </summary>
        void INetworkAndHttpClient<TrackingHistoryApiModel>.Success(TrackingHistoryApiModel model)
        {
            if (!string.IsNullOrEmpty(model.DeletedReferenceNumber))
            {
                FirebaseTrackModel(true, model.DeletedReferenceNumber, "");
                keepSpinnerShowing = false;
                this.StartTrackingHistory(false);
            }
            else
            {
                aliasDictionary = AliasHelper.SaveAliasFromHistory(model);
                StartTrackingSummary(model.Jwt);
            }
        }
        private Dictionary<string, string> aliasDictionary;
        /// <summary>
        /// Link data from a tapped notification is handled once and then cleared. The saved scroll
        /// state is null on the first resume. The notification subscription added here is removed
        /// in OnPause.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();

            if (AppLinkManager.HasData())
            {
                await StartActivityFromLinkAsync(AppLinkManager.ReferenceData);
                AppLinkManager.ClearData();
            }

            recycler_view_main?.GetLayoutManager().OnRestoreInstanceState(recyclerViewState);

            if (!LoginTokenHelper.IsAnonymousUser && GreenCredentialsManager.Instance.ShowTrackAnItemBanner)
            {
                SetDisplayGreenCredentials();
            }

            NotificationsManager.Instance.NotificationsUpdated += OnNotificationsUpdated;
        }

        /// <summary>
        /// Only tracking and collection links are acted on; other activity types are ignored.
        /// </summary>
        private async Task StartActivityFromLinkAsync(AppLinkReferenceData referenceData)
        {
            switch (referenceData.ActivityType)
            {
                case ActivityType.TrackItemActivity:
                    await TrackAnItemAsync(referenceData.TrackingId);
                    break;
                case ActivityType.ConsumerCollection:
                    var intent = new Intent(this, typeof(ViewCollectionsHybridActivity));
                    intent.PutExtra("collection_id", referenceData.TrackingId);
                    TransitionHelper.StartActivity(this, intent);
                    break;
            }
        }

        private void OnNotificationsUpdated(object sender, EventArgs e)
        {
            UpdateNotificationsDisplayed();
        }

        /// <summary>
        /// Does nothing until a summary has loaded, then merges the current notifications into the
        /// summary model and rebuilds the list.
        /// </summary>
        public void UpdateNotificationsDisplayed()
        {
            if (!successfullyLoadedSummary)
            {
                return;
            }

            TrackingHelper.MergeNotifications(NotificationsManager.Instance.Notifications,
                trackingSummaryApiModel,
                NotificationsManager.Instance.Notifications.Count > 0);

            UpdateList();
        }

        void INetworkAndHttpClient<TrackingSummaryApiModel>.Success(TrackingSummaryApiModel model)
        {
            // A missing model or list is ignored, and the previous list stays on screen.
            if (model == null || model.MailPieces == null) return;

            if (_firstLoad)
            {
                // Trimming happens only when exactly six items came back: six means more exist, so
                // five are kept and the flag is set, while five or fewer are shown as they are.
                if (model.MailPieces?.Count == MinTrackedItemsForApi)
                {
                    _moreTrackedItemsToLoad = true;
                    model.MailPieces = model.MailPieces.Take(MinTrackedItemsToDisplay).ToList();
                }
            }
            else
            {
                // Any non-first load requested the full thirty, so nothing more can be loaded.
                _moreTrackedItemsToLoad = false;
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem.FullItemsLoadedEvent());
            }

            successfullyLoadedSummary = true;
            trackingSummaryApiModel = model;
            keepSpinnerShowing = false;

            AliasHelper.AddAliasToSummaryModel(model, aliasDictionary);
            // This rebuilds the list through UpdateList, so the adapter is current before the
            // delete fragment and HasItems checks below.
            UpdateNotificationsDisplayed();

            if (_deletionEvent)
            {
                FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();
                // The fragment gets the full list fetched for the deletion event and reports back
                // through TrackingDeleteComplete.
                var track_item_Delete_Fragment = new TrackItemDeleteFragment(trackingSummaryApiModel.MailPieces, trackingSummaryApiModel, this);
                track_item_Delete_Fragment.ShowTrackItemDelete();

                cv_LoadMore.Visibility = ViewStates.Invisible;
                DisposeLoadMoreTrackedItemsTimer();
                track_item_Delete_Fragment.Show(transaction, "deleteFragment");
                _deletionEvent = false;
            }

            if (recyclerAdapter.HasItems())
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.TrackAnItem_RecentlyTrackedItems);

                if (fromSwipeRefresh)
                {
                    recyclerAdapter.sendFocusToFirstItem = true;
                }
            }

            //Monkey Cache
            if (MonkeyCacheTrackAnItem.ShouldUpdateCache())
            {
                // Only the first stored sender is compared, so a sender equal to it is skipped and
                // any other sender is added again each time it appears: senders A, B, A, B give A,
                // B, B.
                foreach (MailPieces item in model.MailPieces)
                {

                    if (SenderLogoMappingModel.Senders.Count == 0)
                    {
                        if (!string.IsNullOrEmpty(item?.Preadvice?.SenderName))
                        {
                            SenderLogoMappingModel.Senders.Add(new SenderLogoDetails { SenderLogoUrl = item.Preadvice.SenderLogo, SenderName = item.Preadvice.SenderName });
                        }
                    }

                    else if (SenderLogoMappingModel.Senders.FirstOrDefault()?.SenderName != item?.Preadvice?.SenderName)
                    {
                        if (!string.IsNullOrEmpty(item?.Preadvice?.SenderName))
                        {
                            SenderLogoMappingModel.Senders.Add(new SenderLogoDetails { SenderLogoUrl = item.Preadvice.SenderLogo, SenderName = item.Preadvice.SenderName });
                        }
                    }
                }

                // The cache is only written when at least one sender was gathered.
                if (SenderLogoMappingModel.Senders.Count > 0)
                {
                    MonkeyCacheTrackAnItem.SetCache(SenderLogoMappingModel, false);
                }

            }
        }

        /// <summary>
        /// Saves the scroll position, marks notifications visited, stops listening for notification
        /// changes and discards the banner timer; OnResume reverses the first three.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            recyclerViewState = recycler_view_main.GetLayoutManager().OnSaveInstanceState();
            NotificationsManager.Instance.SetAllVisited();
            NotificationsManager.Instance.NotificationsUpdated -= OnNotificationsUpdated;

            customTimer?.StopTimer();
            customTimer?.Dispose();
            customTimer = null;
        }

        /// <summary>
        /// Routes a refreshed anonymous token to the connection manager matching its type; any
        /// other type is ignored.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model)
        {
            if (model.anonTokenType == AnonTokenType.TrackingBasedAnon)
            {
                SenderLogoConnectionManager?.RefreshToken_Success(model);
            }
            else if (model.anonTokenType == AnonTokenType.Torvevio)
            {
                _torvevioConnectionManager?.RefreshToken_Success(model);
            }
            else if (model.anonTokenType == AnonTokenType.ProgressToken)
            {
                zn?.RefreshToken_Success(model);
            }
        }

        /// <summary>
        /// PanNumber is cleared only after it has been put on the intent.
        /// </summary>
        void INetworkAndHttpClient<TrackingTorvevioApiModel>.Success(TrackingTorvevioApiModel model)
        {
            var intent = new Intent(this, typeof(TrackAnItemTorvevioActivity));
            intent.PutExtra("key_tracking_number", PanNumber);
            intent.PutExtra("key_torvevio_model", JsonHelper.Serialize(model));
            TransitionHelper.StartActivityForResult(this, intent, 101);
            PanNumber = string.Empty;
        }
        /// <summary>
        /// On failure PanNumber is kept, so the verify screen receives it.
        /// </summary>
        void INetworkAndHttpClient<TrackingTorvevioApiModel>.FailedNetwork(NetworkError model)
        {
            var intent = new Intent(this, typeof(TrackAnItemVerifyTorvevioActivity));
            intent.PutExtra("key_tracking_number", PanNumber);
            TransitionHelper.StartActivityForResult(this, intent, 101);
        }
        async void INetworkAndHttpClient<TrackingTorvevioErrorModel>.Success(TrackingTorvevioErrorModel model)
        {
            // The last argument is true only when the edge server setting is enabled and the user
            // is anonymous; the non-short-circuit & evaluates both sides but gives the same result
            // as &&.
            await zn.StartTorvevioTrackingRequestAsync(PanNumber, null, CyberSecurityEdgeServerSetting.IsEnabled & LoginTokenHelper.IsAnonymousUser);
        }
        async void INetworkAndHttpClient<TrackingTorvevioErrorModel>.FailedNetwork(NetworkError model)
        {
            string message;

            // Error code E1671, compared upper-cased, gets an OK-only dialog with no retry; every
            // other failure gets a retry dialog.
            if (model?.ErrorCode?.ToUpperInvariant() == "E1671")
            {
                var dialog = new TooltipDialog(this, StringResource.oops, StringResource.we_dont_seem_to_recognize_this_tracking_code_);
                dialog.AddPositiveButton(this, StringResource.ok, () => { });
                dialog.Show();
            }
            else
            {
                if ((model != null) && (model.Message != null) && (model.Message.Equals(StringResource.oops_something_went_wrong_please_check_your_internet_connection, StringComparison.OrdinalIgnoreCase)))
                {
                    message = StringResource.something_went_wrong_please_check_;
                }
                else
                {
                    message = StringResource.something_went_wrong_please_;
                }

                var dialog = new TooltipDialog(this, StringResource.oops, message);
                dialog.AddPositiveButton(this, StringResource.try_again, async () => { await TrackAnItemAsync(PanNumber); });
                dialog.AddNegativeButton(this, StringResource.cancel, () => { });
                dialog.Show();
            }
        }
        /// <summary>
        /// Mirrors the anonymous-login Success: the failure goes to the manager whose token type
        /// matches.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model)
        {
            if (model.anonTokenType == AnonTokenType.TrackingBasedAnon)
            {
                SenderLogoConnectionManager?.RefreshToken_Failed();
            }
            else if (model.anonTokenType == AnonTokenType.Torvevio)
            {
                _torvevioConnectionManager?.RefreshToken_Failed();
            }
            else if (model.anonTokenType == AnonTokenType.ProgressToken)
            {
                zn?.RefreshToken_Failed();
            }
        }
        /// <summary>
        /// Clears the in-flight flag and marks the summary as not loaded, so notification merges
        /// stop until a later summary succeeds, then shows the error text in the list.
        /// </summary>
        void INetworkAndHttpClient<TrackingHistoryApiModel>.FailedNetwork(NetworkError model)
        {
            TorvarelHelper.TrackError(Application, model);
            keepSpinnerShowing = false;
            successfullyLoadedSummary = false;
            loadingDialog?.Hide();
            recyclerAdapter.SetErrorLoadingString(model.Message);
        }
        /// <summary>
        /// Marks the summary as not loaded and shows the error text; the progress indicators are
        /// handled in this type's FinishedNetwork.
        /// </summary>
        void INetworkAndHttpClient<TrackingSummaryApiModel>.FailedNetwork(NetworkError model)
        {
            TorvarelHelper.TrackError(Application, model);
            successfullyLoadedSummary = false;
            recyclerAdapter.SetErrorLoadingString(model.Message);
        }

        /// <summary>
        /// Entry point for every list reload. While a request is in flight, it only stops the
        /// refresh indicator when asked from pull-to-refresh. Otherwise it sets the flag and asks
        /// for six items on the first load or thirty afterwards.
        /// </summary>
        private void StartTrackingHistory(bool fromSwipeRefresh)
        {
            if (keepSpinnerShowing)
            {
                if (fromSwipeRefresh)
                {
                    layoutSwipeRefresh.Refreshing = false;
                }

                return;
            }

            this.fromSwipeRefresh = fromSwipeRefresh;
            keepSpinnerShowing = true;
            int maxItems = MaxTrackedItemForApi;

            if (_firstLoad)
            {
                maxItems = MinTrackedItemsForApi;
            }

            new HttpClientRequestTrackingHistory(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartRequestHistory(maxItems);
        }

        /// <summary>
        /// Keeps the flag set across the history-to-summary handoff, so no reload can start between
        /// the two requests.
        /// </summary>
        private void StartTrackingSummary(string jwt)
        {
            keepSpinnerShowing = true;
            new HttpClientRequestTrackingSummary(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartRequestSummary(jwt);
        }

        /// <summary>
        /// The parameter shadows the field, so this. is needed. Storing the id before the base call
        /// lets the success and failure handlers know whether a stored entry should be replaced.
        /// </summary>
        private async Task TrackAnItemAsync(string referenceNumber, int removeSqlItemIfSuccessfulRequestID = -1)
        {
            this.removeSqlItemIfSuccessfulRequestID = removeSqlItemIfSuccessfulRequestID;
            await base.TrackAnItemAsync(referenceNumber);
        }

        /// <summary>
        /// Joins local entries with the summary. A local entry whose id has a summary item with
        /// status "200" is deleted from the database. A local entry whose id has a first or second
        /// class summary item gives that item its alias but is kept in the database. Either way the
        /// local entry is dropped from the displayed list.
        /// </summary>
        private void UpdateList()
        {
            List<MailPieces> sqlList = sqlNoTrackingAvailable.GetMailPiecesList();
            List<MailPieces> summaryList = trackingSummaryApiModel.MailPieces;

            // Update SQL item list if summary item list contain updated mail piece id.
            for (int i = sqlList.Count - 1; i >= 0; i--)
            {
                MailPieces sqlItem = sqlList[i];

                foreach (MailPieces summaryItem in summaryList)
                {
                    // Ignore SQL item if the summary item status returns 200
                    if (summaryItem.Status == "200" && sqlItem.MailPieceId == summaryItem.MailPieceId)
                    {
                        sqlNoTrackingAvailable.Delete(sqlItem.SqlId);
                        sqlList.RemoveAt(i);
                    }
                    // Copy the sqlItem's ALIAS for 1st/2nd class item
                    else if (TrackingHelper.IsFirstOrSecondClass(summaryItem) && sqlItem.MailPieceId == summaryItem.MailPieceId)
                    {
                        // Blank aliases and the default "your item" text are not copied, so they
                        // never overwrite the summary alias.
                        if (!string.IsNullOrWhiteSpace(sqlItem.Alias) && sqlItem.Alias != StringResource.your_item)
                        {
                            summaryItem.Alias = sqlItem.Alias;
                        }

                        sqlList.RemoveAt(i);
                    }
                }
            }

            // Remove items where the status is not 200 and not first or second class. Panel needs to be removed from the summary screen.
            summaryList = summaryList?.Where(x => string.Equals(x?.Status, "200", StringComparison.OrdinalIgnoreCase) || TrackingHelper.IsFirstOrSecondClass(x))?.ToList();

            cv_LoadMore.Visibility = ViewStates.Invisible;
            DisposeLoadMoreTrackedItemsTimer();

            // Local entries come first, followed by the filtered summary items.
            trackingSummaryApiModel.MailPieces = sqlList.Concat(summaryList).ToList();

            // On the first load the joined list is cut to five: with 2 local entries and 5 summary
            // items, the 7 rows become the 2 local entries plus the first 3 summary items.
            if (trackingSummaryApiModel.MailPieces.Count > 5 && _firstLoad)
            {
                trackingSummaryApiModel.MailPieces = trackingSummaryApiModel.MailPieces.Take(5).ToList();
                recyclerAdapter.UpdateModelList(trackingSummaryApiModel.MailPieces);
            }
            else
            {
                recyclerAdapter.UpdateModelList(trackingSummaryApiModel.MailPieces);
            }

            // An empty list disables swiping and the delete button.
            swipeController.SwipeEnabled = trackingSummaryApiModel.MailPieces.Count > 0;
            EnableDeleteButton(trackingSummaryApiModel.MailPieces.Count > 0);
        }

        /// <summary>
        /// Linear search by id over the current summary; it returns an empty string when no item
        /// matches.
        /// </summary>
        private string GetAliasFromtrackingSummaryModel(string mailPieceId)
        {
            foreach (MailPieces item in trackingSummaryApiModel.MailPieces)
            {
                if (item.MailPieceId == mailPieceId)
                {
                    return item.Alias;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Any scan result except the app-download link is accepted. That link opens a dialog
        /// offering redelivery, and false stops the scan result from being tracked.
        /// </summary>
        private bool CheckBarcodeFormatIsValid(string barcodeResult)
        {
            if (barcodeResult != UrlStringResource.app_download)
            {
                return true;
            }

            TooltipDialog dialog = new TooltipDialog(this, StringResource.youve_scanned_a_something_for_you_card, StringResource.are_you_trying_to_arrange_a_redelivery);
            dialog.AddPositiveButton(this, StringResource.go_to_redelivery, () =>
            {
                TransitionHelper.StartActivity<RedeliveryActivity>(this);
            });
            dialog.AddNegativeButton(this, StringResource.dismiss, () =>
            {
                return;
            });
            dialog.Show();

            return false;
        }

        private void DisposeLoadMoreTrackedItemsTimer()
        {
            if (_idleTimer != null)
            {
                _idleTimer.Stop();
                _idleTimer.Elapsed -= IdleTimer_Elapsed;
                _idleTimer.Dispose();
            }
        }

        /// <summary>
        /// Any previous timer is disposed first, so only one countdown exists at a time.
        /// </summary>
        private void StartLoadMoreTrackedItemsTimer()
        {

            DisposeLoadMoreTrackedItemsTimer();

            _idleTimer = new System.Timers.Timer(IdleTimeoutMs);
            _idleTimer.Elapsed += IdleTimer_Elapsed;
            _idleTimer.Start();
        }

        /// <summary>
        /// Shared click handler for adapter buttons. The first payload entry is parsed into
        /// clickedItemPosition, and int.TryParse leaves it at 0 when the entry is not a number, as
        /// with a mail piece id. For the track button that same entry is used as the reference.
        /// </summary>
        public async void ButtonClick(int viewTypeId, string[] payload)
        {
            if (payload != null && payload.Length != 0)
            {
                int.TryParse(payload[0], out clickedItemPosition);
            }

            switch (viewTypeId)
            {
                case Resource.Id.btnTrackAnItem:
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem.TrackAnItemEvent);
                    await TrackAnItemAsync(payload[0]);
                    break;
                case Resource.Id.btnCamera:
                    // The camera button only records analytics here.
                    if (LoginTokenHelper.IsAnonymousUser)
                    {
                        TorvarelHelper.TrackEvent(Application, TorvarelViewType.Anon_TrackAnItemSearch.GuestScanABarcodeEvent);
                    }
                    else
                    {
                        TorvarelHelper.TrackEvent(Application, TorvarelViewType.TrackAnItem.CameraEvent);
                    }
                    break;
                case Resource.Id.viewGreenCredentials:
                    StartTrackingHistory(false);
                    break;
                case Resource.Id.btn_view_details:
                    // A position below 1 replaces the adapter, scrolls to the top and rebuilds the
                    // list. Any other position tracks that row again, passing its local id so a
                    // stored entry is replaced when tracking succeeds.
                    if (clickedItemPosition < 1)
                    {
                        recyclerAdapter = new TrackAnItemAdapter(this, this);
                        recycler_view_main.SetAdapter(recyclerAdapter);
                        recycler_view_main.GetLayoutManager().SmoothScrollToPosition(recycler_view_main, null, 0);
                        UpdateList();
                    }
                    else
                    {
                        MailPieces mpModel = recyclerAdapter.GetMailPiecesModelByPosition(clickedItemPosition);
                        await TrackAnItemAsync(mpModel.MailPieceId, mpModel.SqlId);
                    }
                    break;
            }

        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the card is shown through
        /// the main thread; disposing the timer first makes each countdown fire only once.
        /// </summary>
        private void IdleTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            DisposeLoadMoreTrackedItemsTimer();

            RunOnMainThread(() =>
            {
                cv_LoadMore.Visibility = ViewStates.Visible;
            });
        }
    }
}
