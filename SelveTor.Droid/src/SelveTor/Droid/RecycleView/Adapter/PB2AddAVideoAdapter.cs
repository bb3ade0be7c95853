/*
 * Lists the medias of a PennyBlackMediasModel as selectable video cards, each with a radio button,
 * a thumbnail and a play button, and reports picks to the owning activity. Selection is held in
 * currentSelectedIndex. While it is still -1, the first bound row whose id matches the activity's
 * previously selected video id, or that is marked default, becomes selected during binding. A tap
 * on the card or the radio button selects that row. A tap on the thumbnail selects it and also
 * asks the activity to play it. Thumbnails load asynchronously from a cache, and a result that
 * arrives for a rebound view is dropped. UpdateList must supply the model before any row can bind.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyPennyBlack;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using static Android.Widget.CompoundButton;


namespace SelveTor.Droid.RecycleView.Adapter
{
    internal class PB2AddAVideoAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// A weak reference, so the adapter does not keep the activity alive.
        /// </summary>
        private WeakReference<PB2AddVideoActivity> _parentReference;
        private PB2AddVideoActivity? Parent
        {
            // Null when no activity was ever set or the activity has been collected, and every
            // Parent?. call is then skipped.
            get => _parentReference != null && _parentReference.TryGetTarget(out PB2AddVideoActivity uiObj) ? uiObj : null;
            set => _parentReference = new WeakReference<PB2AddVideoActivity>(value);
        }
        /// <summary>
        /// Null until UpdateList is called. ItemCount reports zero rows while it is null.
        /// </summary>
        PennyBlackMediasModel model;

        /// <summary>
        /// -1 means no row is selected yet. previousSelectedIndex exists only so that the old row
        /// can be redrawn.
        /// </summary>
        int currentSelectedIndex = -1;
        int previousSelectedIndex = -1;

        /// <summary>
        /// Maps each thumbnail ImageView to the id it most recently requested. The keys are holder
        /// views, so the map grows with the number of holders created, not with the number of
        /// items.
        /// </summary>
        private readonly Dictionary<ImageView, string?> thumbnailRequests = new();

        public PB2AddAVideoAdapter(PB2AddVideoActivity activity)
        {
            Parent = activity;
        }

        public override int ItemCount => this.model?.Medias?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.pb_2_3_add_a_video_row_layout;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.pb_2_3_add_a_video_row_layout, parent, false);

            PB2AddAVideoViewHolder vh = new(v);
            
            // The three tap handlers are added once per holder. They read BindingAdapterPosition
            // at tap time, so they act on whichever item the holder shows at that moment.
            vh.ll_add_video_radio_select.Click += (a, b) =>
            {
                UpdateSelectedRow(vh.BindingAdapterPosition);
                var currentItem = model.Medias[vh.BindingAdapterPosition];
                Parent?.SetChosenMedia(currentItem);
            };

            vh.rb_add_a_video.Click += (a, b) =>
            {
                UpdateSelectedRow(vh.BindingAdapterPosition);
                var currentItem = model.Medias[vh.BindingAdapterPosition];
                Parent?.SetChosenMedia(currentItem);
            };

            vh.fl_play_thumbnail_select.Click += (a, b) =>
            {
                UpdateSelectedRow(vh.BindingAdapterPosition);
                var currentItem = model.Medias[vh.BindingAdapterPosition];
                Parent?.GoToPlayVideo(currentItem);
            };

            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as PB2AddAVideoViewHolder;
            if (vh != null)
            {
                var currentItem = model.Medias[position];

                bool selected = false;
                // Preselection runs only while nothing is selected. For example, if row 0 is
                // default and row 2 matches the previous id, binding row 0 sets index 0. Row 2
                // then falls into the else branch and is not selected.
                if (currentSelectedIndex == -1)
                {
                    if (currentItem.Id == Parent?.PreviouslySelectedVideoId || currentItem.IsDefault)
                    {
                        selected = true;
                        currentSelectedIndex = position;
                        // The preselected media is reported to the activity as if the user had
                        // picked it.
                        Parent?.SetChosenMedia(currentItem);
                    }
                }
                else
                {
                    // Once a selection exists, only the row at currentSelectedIndex is drawn as
                    // selected.
                    selected = (currentSelectedIndex == position);
                }


                vh.ll_card.SetBackgroundResource(selected ? Resource.Drawable.blue_button_1dp_rounded_inset : Resource.Drawable.grey_button_1dp_rounded_inset);

                vh.rb_add_a_video.Checked = selected;

                vh.iv_play.SetImageResource(Resource.Drawable.play_button);

                vh.rb_add_a_video.ButtonTintList = AndroidX.Core.Content.ContextCompat.GetColorStateList(Android.App.Application.Context, Resource.Drawable.radio_button_tint_selector);

                // Clips the inner card's content to its outline.
                vh.ll_inner_card.ClipToOutline = true;

                // Fire-and-forget load. A result that arrives after the holder was rebound to
                // another item is ignored.
                SetThumbnailAsync(vh.iv_thumbnail, vh.iv_play, currentItem.Id);



                // A selected card gets a 2dp margin and the others get 1dp, converted to pixels
                // with the activity as context. The margin is left unchanged when the activity is
                // gone.
                if (vh.ll_inner_card.LayoutParameters is LinearLayout.LayoutParams ll && Parent != null)
                {
                    var margin = ConvertionHelper.DensityToPixels(Parent, selected ? 2 : 1);
                    ll.SetMargins(margin, margin, margin, margin);
                    vh.ll_inner_card.LayoutParameters = ll;
                }

                FontHelper.SetStyle(Android.App.Application.Context, vh.tv_video_description, currentItem.Title, Library.SelveTor.Portable.Enums.FontSizeType.Normal_16, Library.SelveTor.Portable.Enums.FontFaceType.Roboto_Regular, ColorHelper.BlackHex2A2A2D);
            }
        }

        /// <summary>
        /// Records the id for this view, awaits the cached image, and then applies it only if the
        /// view still wants that id.
        /// </summary>
        private async void SetThumbnailAsync(ImageView ivThumbnail, ImageView ivPlay, string? id)
        {
            thumbnailRequests[ivThumbnail] = id;
            var byteArray = await MonkeyCachePennyBlack.GetImage(HttpClientHelper.ImpersonateBrowserInstance, id);
            // For example, a holder requests item A and is then rebound to item B, so the entry
            // becomes B. When A's bytes arrive, requestedId is B and the result is dropped.
            if (!thumbnailRequests.TryGetValue(ivThumbnail, out var requestedId) || requestedId != id)
            {
                return;
            }
            if (byteArray != null)
            {
                ivThumbnail.Visibility = ViewStates.Visible;
                ivPlay.Visibility = ViewStates.Visible;


                try
                {
                    // A null bitmap only logs an event. Both views stay visible with whatever
                    // image they already showed.
                    Bitmap bitmap = ConvertionHelper.ConvertByteArrayToBitmapScaledByFactor(byteArray, 3);
                    if (bitmap != null)
                    {
                        ivThumbnail.SetImageBitmap(bitmap);
                    }
                    else
                    {
                        MsAppCentreAnalyticsHelper.TrackEvent(typeof(PB2AddAVideoAdapter), "Bitmap is null", methodName: "SetThumbnailAsync");                       
                    }
                }
                catch (Exception ex)
                {
                    // A decode failure is logged, and both the thumbnail and the play button are
                    // hidden.
                    MsAppCentreAnalyticsHelper.TrackException(typeof(PB2AddAVideoAdapter), ex, "SetThumbnailAsync");
                    ivThumbnail.Visibility = ViewStates.Gone;
                    ivPlay.Visibility = ViewStates.Gone;
                }
                

            }
            else
            {
                // With no image bytes, the card shows neither a thumbnail nor a play button.
                ivThumbnail.Visibility = ViewStates.Gone;
                ivPlay.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Redraws the old and the new selected rows. For example, with 2 selected and 5 tapped,
        /// previous becomes 2, current becomes 5, and rows 2 and 5 are notified. On the first pick
        /// only the new row is notified.
        /// </summary>
        private void UpdateSelectedRow(int index)
        {
            if (currentSelectedIndex != -1)
            {
                previousSelectedIndex = currentSelectedIndex;
                currentSelectedIndex = index;
                NotifyItemChanged(previousSelectedIndex);
                NotifyItemChanged(currentSelectedIndex);
            }
            else
            {
                currentSelectedIndex = index;
                NotifyItemChanged(currentSelectedIndex);
            }
        }

        /// <summary>
        /// Replaces the model but keeps currentSelectedIndex, so a prior selection index carries
        /// over to the new list.
        /// </summary>
        internal void UpdateList(PennyBlackMediasModel model)
        {
            this.model = model;
            NotifyDataSetChanged();
        }
    }
}
