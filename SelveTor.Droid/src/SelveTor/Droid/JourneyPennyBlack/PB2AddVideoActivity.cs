using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.ConnectionManager;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyPennyBlack
{
    /// <summary>
    /// Choose the video message for the stamp scanned last: the videos of the stamp's campaign,
    /// with the one already linked to the stamp (or the campaign's default) chosen at first.
    /// Continue links the chosen video to the stamp.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PB2AddVideoActivity : PBBaseActivity,
        INetworkAndHttpClient<PennyBlackMediaSearchModel>,
        INetworkAndHttpClient<PennyBlackMediasModel>,
        INetworkAndHttpClient<PennyBlackMapModel>,
        INetworkAndHttpClient<AnonLoginResultModel>
    {
        /// <summary>
        /// Null: no view is tracked when this screen renders.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        /// <summary>
        /// The video already linked to the stamp, chosen when the list first shows.
        /// </summary>
        public string PreviouslySelectedVideoId { get; private set; }

        private PennyBlackConnectionManager pennyBlackConnectionManager;
        private PB2AddAVideoAdapter adapter;
        private ButtonPrimary buttonNext;
        private Media chosenMedia;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_pb_2_add_video);

            new CustomToolbar(this, StringResource.add_a_video_to_your_);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.you_can_add_a_video_, FontSizeType.Large, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new PB2AddAVideoAdapter(this);
            recyclerView.SetAdapter(adapter);

            buttonNext = FindViewById<ButtonPrimary>(Resource.Id.button_next);
            buttonNext.Text = StringResource.continue_;
            // Continue stays off until a video is chosen; SetChosenMedia turns it on.
            buttonNext.Enabled = false;
            buttonNext.Click += ButtonNextClick;

            // Whether the user is anonymous is read once, when the screen is made.
            pennyBlackConnectionManager = new PennyBlackConnectionManager(this, LoginTokenHelper.IsAnonymousUser);
            // The requests run in a chain: the stamp's linked video, then the campaign's videos,
            // then, on Continue, the link itself.
            pennyBlackConnectionManager.StartMediaSearch();
        }

        internal void SetChosenMedia(Media media)
        {
            chosenMedia = media;
            // Choosing nothing turns Continue off again.
            buttonNext.Enabled = media != null;
        }

        /// <summary>
        /// The video plays on its own page, and its row is chosen.
        /// </summary>
        internal void GoToPlayVideo(Media media)
        {
            // Playing a video also chooses it, so Continue is on when the user comes back.
            SetChosenMedia(media);
            var intent = new Intent(this, typeof(PB5WebviewActivity));
            intent.PutExtra(PB5WebviewActivity.KeyVideoUrl, media.VideoPath);
            TransitionHelper.StartActivity(this, intent, thisViewType);
        }

        private void ButtonNextClick(object sender, System.EventArgs e)
        {
            if (chosenMedia != null)
            {
                pennyBlackConnectionManager.StartMediaMap(chosenMedia.Id);
            }
        }

        void INetworkAndHttpClient<PennyBlackMediaSearchModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<PennyBlackMediaSearchModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        /// <summary>
        /// Whether or not the stamp has a video yet, the campaign's videos are listed next.
        /// </summary>
        void INetworkAndHttpClient<PennyBlackMediaSearchModel>.Success(PennyBlackMediaSearchModel model)
        {
            // A null answer means no video is preselected.
            PreviouslySelectedVideoId = model?.Id;
            // With no barcode parser the campaign is null.
            pennyBlackConnectionManager.StartMedias(barcodeParser?.Campaign);
        }

        void INetworkAndHttpClient<PennyBlackMediaSearchModel>.FailedNetwork(NetworkError model)
        {
            // A failed search still lists the campaign's videos; nothing new is preselected.
            pennyBlackConnectionManager.StartMedias(barcodeParser?.Campaign);
        }

        void INetworkAndHttpClient<PennyBlackMediasModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<PennyBlackMediasModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        /// <summary>
        /// The video already linked to the stamp, else the campaign's default, comes first.
        /// </summary>
        void INetworkAndHttpClient<PennyBlackMediasModel>.Success(PennyBlackMediasModel model)
        {
            // The list is changed on the main thread, with the preselected or default video moved
            // to the top.
            RunOnMainThread(() => adapter.UpdateList(PennyBlackManager.Instance.MoveDefaultMediaToTopOfTheList(model, PreviouslySelectedVideoId)));
        }

        void INetworkAndHttpClient<PennyBlackMediasModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        void INetworkAndHttpClient<PennyBlackMapModel>.StartedNetwork() => RunOnMainThread(ShowLoadingDialog);

        void INetworkAndHttpClient<PennyBlackMapModel>.FinishedNetwork() => RunOnMainThread(HideLoadingDialog);

        void INetworkAndHttpClient<PennyBlackMapModel>.Success(PennyBlackMapModel model)
        {
            RunOnMainThread(() =>
            {
                // Result.Ok tells the screen that opened this one that the video is now linked to
                // the stamp.
                SetResult(Result.Ok);
                Finish();
            });
        }

        void INetworkAndHttpClient<PennyBlackMapModel>.FailedNetwork(NetworkError model)
        {
            RunOnMainThread(() => TooltipDialog.Show(this, StringResource.oops, model.Message));
        }

        /// <summary>
        /// The token refresh shows no loading dialog.
        /// </summary>
        void INetworkAndHttpClient<AnonLoginResultModel>.StartedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.FinishedNetwork()
        {
        }

        void INetworkAndHttpClient<AnonLoginResultModel>.Success(AnonLoginResultModel model) => pennyBlackConnectionManager?.RefreshToken_Success(model);

        void INetworkAndHttpClient<AnonLoginResultModel>.FailedNetwork(NetworkError model) => pennyBlackConnectionManager?.RefreshToken_Failed();
    }
}
