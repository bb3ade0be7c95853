/*
 * Drives a one-row RecyclerView that shows a tracked mail piece's summary header: status text and
 * icons, product name, an estimated delivery text, a sender logo, a proof-of-delivery thumbnail,
 * an editable alias and a one-entry options list. The host pushes data in through
 * UpdateMailPiecesModel and the alias update methods, and each of these asks for a rebind.
 * OnBindViewHolder then reads the shared _mailPieces and alias fields to fill the header. User
 * actions on the header are forwarded to the host through IRecyclerViewButtonClick as an id,
 * sometimes with text. These actions are alias edits, the track steps image, the live tracking
 * button and the options row. The alias moves through Loading, Complete, Editing and Error states,
 * and DisplayAlias redraws the alias area from the current one.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Net;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.ViewTypes;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.TrackAnItem;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.RmAppGateway;
using Library.SelveTor.Shared.Torvarel;
using Library.SelveTor.Portable.Models.TrackAnItem;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.Fragments;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using Microsoft.Maui.ApplicationModel;
using AndroidX.Core.App;
using Library.SelveTor.Portable.Utils.Statics;
using Library.SelveTor.Portable.Models.PreAdvice.PreAdviceContract1;
using Android.Content.Res;
using AndroidX.AppCompat.App;
using Android.Content;
using Android.Views.InputMethods;
using Microsoft.Maui.Storage;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using Microsoft.Maui.Authentication;
using Exception = System.Exception;
using InvalidOperationException = System.InvalidOperationException;
using System.Threading;
using AndroidX.Lifecycle;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Android.OS;
using Google.Android.Material.Button;
using SelveTor.Droid.JourneyTrackAnItem;
using AndroidX.Preference;
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Portable.Models.JourneyMenu;
using Library.SelveTor.Portable.Services.OutOfHours;
using Timer = System.Timers.Timer;
using AndroidX.CardView.Widget;
using Android.Text;
using Android.Net;
using Java.Nio;
using Library.SelveTor.Portable.JourneyTrackAnItem;
using AndroidX.Core.Widget;
using StringHelper = SelveTor.Droid.HelperUI.StringHelper;
using SharedResources = Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// Adapter for a single header card. Its view type is the layout resource id, so creation,
    /// binding and notifications all revolve around position 0.
    /// </summary>
    public class TrackAnItemMicroSummaryAdapter : RecyclerViewAdapterBase, IGenericListAdapter
    {
        /// <summary>
        /// Host callback that receives every forwarded click as a view id or option value, plus
        /// optional text such as the new alias or the mail piece id.
        /// </summary>
        private readonly IRecyclerViewButtonClick _iRecyclerViewButtonClick;
        /// <summary>
        /// Set only when the header holder is created. Used for attaching and detaching the
        /// creation-time handlers and for setting the options list adapter.
        /// </summary>
        private TrackAnItemMicroSummaryHeaderViewHolder _headerHolder;
        /// <summary>
        /// Current alias state; DisplayAlias renders from it and UpdateAliasStateFromUserClick and
        /// HeaderHolderRelativeLayout_Click branch on it.
        /// </summary>
        private AliasNameState _aliasNameState;
        /// <summary>
        /// Chosen at construction and passed to the header holder. In Loading state it decides
        /// between showing the typed alias with a spinner or the generic "your item" text.
        /// </summary>
        private bool _isAliasVisible;
        private bool _eventsIsLoading;
        /// <summary>
        /// Refreshed on every bind, so it points at the holder most recently bound. Nearly all
        /// drawing methods write through this reference.
        /// </summary>
        private TrackAnItemMicroSummaryHeaderViewHolder _holderHeaderView;
        /// <summary>
        /// Encoded image bytes that LoadPoDThumbnail decodes; when null or empty, no thumbnail is
        /// drawn.
        /// </summary>
        private byte[] _imgPoDThumbnail;
        private LoadingErrorViewHolder _loadingErrorHolder;
        /// <summary>
        /// Rebuilt on every bind by UpdateAndSetOptionsList and handed to a new GenericListAdapter.
        /// </summary>
        private List<GenericListAdapterModel> _list;
        /// <summary>
        /// Starts as an empty model and is replaced by UpdateMailPiecesModel when the host supplies
        /// data.
        /// </summary>
        private MailPieces _mailPieces = new MailPieces();
        /// <summary>
        /// Mirrors the alias edit box through the TextChanged handler. EditingAliasComplete
        /// compares it with _aliasNameString to decide whether a request is needed.
        /// </summary>
        private string _newAliasStringText = string.Empty;
        /// <summary>
        /// Message shown under the alias when the state is Error; supplied by UpdateAliasNameError.
        /// </summary>
        private string _aliasErrorString = string.Empty;
        /// <summary>
        /// Last alias confirmed by the host through UpdateAliasNameString; shown in Complete state
        /// and preloaded into the edit box in Editing state.
        /// </summary>
        private string _aliasNameString = string.Empty;
        private bool _isFirstTime = true;

        /// <summary>
        /// Integer values passed to the host as click ids for options rows. RowClicked sends
        /// MoreInfo's value, 1, together with the mail piece id.
        /// </summary>
        public enum TrackAnItemResultOptions
        {
            ProofOfDelivery = 0,
            MoreInfo = 1,
            HowWasYourDelivery = 2,
            DeliveryOptions = 3,
            PayToFee = 4
        }

        /// <summary>
        /// Wires HideKeyboard_Handler to the base class's HideKeyboardHandler. That same handler is
        /// handed to each view holder created here, so keyboard-hide signals from the header end up
        /// committing a pending alias edit.
        /// </summary>
        public TrackAnItemMicroSummaryAdapter(Activity activity,
            IRecyclerViewButtonClick iRecyclerViewButtonClick, bool isAliasVisible)
        {
            this.activity = activity;
            _iRecyclerViewButtonClick = iRecyclerViewButtonClick;
            _isAliasVisible = isAliasVisible;
            HideKeyboardHandler += HideKeyboard_Handler;
        }

        /// <summary>
        /// Fixed at one, so position is always 0, which matches the NotifyItemChanged(0) call used
        /// for alias refreshes.
        /// </summary>
        public override int ItemCount => 1;

        /// <summary>
        /// Every position reports the header layout id. Because the layout resource id doubles as
        /// the view type, OnCreateViewHolder can inflate viewType directly.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.card_view_track_an_item_result_header;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is itself a layout resource id, so it is inflated as is before the
            // switch picks the matching holder class.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.card_view_loading_spinner:
                    {
                        var loadingSpinnerViewHolder = new LoadingSpinnerViewHolder(itemView, HideKeyboardHandler, activity);
                        return loadingSpinnerViewHolder;
                    }
                case Resource.Layout.card_view_loading_error:
                    {
                        // Kept in a field so the click handler can read the button id and
                        // FreeMemoryLeaks can detach the handler later.
                        _loadingErrorHolder = new LoadingErrorViewHolder(itemView, activity);
                        _loadingErrorHolder.button_loading_error.Click += LoadingErrorHolderBtnLoadingError_Click;
                        return _loadingErrorHolder;
                    }
                case Resource.Layout.card_view_track_an_item_result_header:
                    {
                        // The alias visibility flag from the constructor reaches the holder here,
                        // together with the shared keyboard-hide handler.
                        _headerHolder = new TrackAnItemMicroSummaryHeaderViewHolder(itemView, HideKeyboardHandler, activity, _isAliasVisible);
                        // Tapping the alias row moves Complete into Editing, or retries from
                        // Error, via HeaderHolderRelativeLayout_Click.
                        _headerHolder.RelativeLayoutAlias.Click += HeaderHolderRelativeLayout_Click;
                        // The IME action key commits the alias edit and closes the keyboard.
                        _headerHolder.EditTextAlias.EditorAction += HeaderHolderEditText_EditorAction;
                        _headerHolder.EditTextAlias.FocusChange += HeaderHolderEditText_FocusChange;
                        _headerHolder.IvAliasErrorInfo.Click += image_view_alias_error_info_Click;
                        _headerHolder.IvTrackSteps.Click += HeaderHolderImageStatus_Click;
                        _headerHolder.BtnTrackLive.Click += HeaderHolderTrackLive_Click;
                        // Turning off nested scrolling lets the inner options list scroll with the
                        // outer list instead of on its own.
                        _headerHolder.RvOptionsList.NestedScrollingEnabled = false;
                        // The options list needs a layout manager before UpdateAndSetOptionsList
                        // gives it an adapter during binding.
                        _headerHolder.RvOptionsList.SetLayoutManager(new LinearLayoutManager(activity));
                        _holderHeaderView = _headerHolder;
                        return _headerHolder;
                    }
            }

            // Any view type not handled above yields no holder.
            return null;
        }

        /// <summary>
        /// Fills the header from _mailPieces and the alias fields. It chooses the service label,
        /// computes and stores the estimated delivery window, sets status icons and texts, then
        /// redraws the alias and options list and starts the sender logo and thumbnail loads.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            if (viewHolder.ItemViewType == Resource.Layout.card_view_track_an_item_result_header)
            {
                if (viewHolder is TrackAnItemMicroSummaryHeaderViewHolder viewHolderCasted)
                {
                    _holderHeaderView = viewHolderCasted;

                    //Replacing trademarks so replaced versions only shown in UI 
                    var productName =
                        Utilities.ReplaceUnicodeTrademarks(_mailPieces.Summary.ProductName);

                    // Product ids listed as untracked get a yellow rounded label with the
                    // untracked service text. Otherwise a non-blank document type becomes the
                    // label text. When neither applies, the label's visibility is left as it was.
                    if (TrackingApiEventCodes.untrackedItemProductId.Any(x => x == _mailPieces?.Summary?.ProductId))
                    {
                        _holderHeaderView.LlTrackingService.Visibility = ViewStates.Visible;
                        _holderHeaderView.LlTrackingService.SetBackgroundResource(Resource.Drawable
                            .rounded_rectangle_yellow);
                        _holderHeaderView.TvTrackingService.Text =
                            SharedResources.StringResource.untracked_service;
                    }
                    else if (!string.IsNullOrWhiteSpace(_mailPieces?.TorvevioDocumentType))
                    {
                        _holderHeaderView.LlTrackingService.Visibility = ViewStates.Visible;
                        _holderHeaderView.TvTrackingService.Text = _mailPieces?.TorvevioDocumentType;
                    }

                    // The window string is stored in the shared redelivery model only when it is
                    // non-blank. It is also appended to the summary line below.
                    var estimatedDeliveryDate = TrackingHelper.GetEstimatedDeliveryWindow(_mailPieces.Summary.LastEventName, _mailPieces.EstimatedDelivery);

                    if (!string.IsNullOrWhiteSpace(estimatedDeliveryDate))
                        RedeliveryInflightProgressModel.Instance.SetEstimatedDeliveryWindow(
                            estimatedDeliveryDate);

                    _holderHeaderView.TvStatusDescription.Text = _mailPieces.Summary.StatusDescription;
                    _holderHeaderView.TvProductName.Text = productName;
                    // The mail piece id is always shown upper-cased, whatever case the model
                    // holds.
                    _holderHeaderView.TvMailPieceId.Text = _mailPieces.MailPieceId.ToUpper();

                    #region IPC-409

                    // String concatenation treats null as empty. A missing summary line with
                    // window "X" gives "X", and both missing gives an empty text.
                    var str = _mailPieces?.Summary?.SummaryLine?.NormaliseString() + estimatedDeliveryDate;
                    _holderHeaderView.TvStatusSummary.Text = str;

                    // Sets the steps image and status icons from the status category before the
                    // remaining rows are filled.
                    GetDrawableResourceId();
                    // The == true comparison makes a null delivery info or flag count as false, so
                    // the live tracking button is hidden unless the flag is explicitly true.
                    _holderHeaderView.BtnTrackLive.Visibility =
                        _mailPieces?.DeliveryInfo?.EnableEDWMap == true
                            ? ViewStates.Visible
                            : ViewStates.Gone;

                    // An empty date is treated the same as null, as a date that was never set,
                    // so the label is hidden instead of showing a meaningless date.
                    if (_mailPieces?.Summary?.LastEventDateTime != null &&
                        _mailPieces?.Summary?.LastEventDateTime != string.Empty)
                    {
                        _holderHeaderView.TvEstimatedDeliveryWindow.Visibility = ViewStates.Visible;
                        // The raw last-event timestamp string is formatted for display by
                        // FormatJsonModel.FormatDayDateHour2.
                        _holderHeaderView.TvEstimatedDeliveryWindow.Text =
                            FormatJsonModel.FormatDayDateHour2(_mailPieces?.Summary?.LastEventDateTime);
                    }
                    else
                    {
                        _holderHeaderView.TvEstimatedDeliveryWindow.Visibility = ViewStates.Gone;
                    }

                    #endregion

                    // These two handlers are attached to the bound holder. FreeMemoryLeaks removes
                    // them through _holderHeaderView.
                    _holderHeaderView.IvClear.Click += HolderHeaderViewIVClear_CLick;
                    _holderHeaderView.EditTextAlias.TextChanged += HolderHeaderViewEditText_TextChanged;

                    // DisplayAlias redraws the alias area from _aliasNameState, and
                    // UpdateAndSetOptionsList attaches a fresh one-row options adapter.
                    DisplayAlias();
                    UpdateAndSetOptionsList();

                    // The logo task is not awaited, so binding finishes while the lookup continues
                    // and fills the holder later. When logos are switched off, the sender name
                    // label is hidden.
                    if (TrackAnItemAdapter.SendersLogosEnabled)
                    {
                        GetSenderLogoAsync(viewHolderCasted, _mailPieces);
                    }
                    else
                    {
                        _holderHeaderView.TvSenderName.Visibility = ViewStates.Gone;
                    }


                    // Draws the proof-of-delivery thumbnail if image bytes are present.
                    LoadPoDThumbnail();
                }
            }
        }

        /// <summary>
        /// Lower-cases StatusCategory, then tries the case labels in order, and the first match
        /// wins. For example, "Ready for collection" becomes "ready for collection", which hits the
        /// "ready for" guard and shows the red redelivery-booked steps image. "Left in porch" hits
        /// the "left" guard, which hides the steps image and shows the left-with-neighbour icon as
        /// the status icon.
        /// </summary>
        public void GetDrawableResourceId()
        {
            if (_mailPieces?.Summary?.StatusCategory != null)
            {
                var statusCategory = _mailPieces.Summary.StatusCategory.ToLower();

                switch (statusCategory)
                {
                    // Delivered and collected both show the delivered steps image and send the
                    // status icon to the delivered view by passing true.
                    case "delivered":
                        LoadImageWithId(Resource.Drawable.icn_track_steps_delivered,
                            Resource.Drawable.icn_track_status_delivered, true);
                        break;
                    case "collected":
                        LoadImageWithId(Resource.Drawable.icn_track_steps_delivered,
                            Resource.Drawable.icn_track_status_delivered, true);
                        break;
                    case var _ when statusCategory.Contains("ready for",
                        StringComparison.OrdinalIgnoreCase):
                        LoadImageWithId(Resource.Drawable.icn_track_steps_redelivery_booked_red);
                        break;
                    case "redelivery booked":
                        LoadImageWithId(Resource.Drawable.icn_track_steps_redelivery_booked_red);
                        break;
                    case var _ when statusCategory.Contains("got it",
                        StringComparison.OrdinalIgnoreCase):
                        LoadImageWithId(Resource.Drawable.icn_track_steps_ready_for_collection);
                        break;
                    case "on its way":
                        LoadImageWithId(Resource.Drawable.icn_track_steps_on_its_way);
                        break;
                    case var _ when statusCategory.Contains("expecting it",
                        StringComparison.OrdinalIgnoreCase):
                        LoadImageWithId(Resource.Drawable.icn_track_steps_expecting_it);
                        break;
                    case var _ when statusCategory.Contains("left",
                        StringComparison.OrdinalIgnoreCase):
                        LoadImageWithId(0,
                            Resource.Drawable.icn_track_steps_left_with_neighbour);
                        break;
                    case "in customs":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_issue);
                        break;
                    case "delivery attempted":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_issue);
                        break;
                    case "pending":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_issue);
                        break;
                    case "fee to pay":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_issue);
                        break;
                    case "issue in customs":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_issue);
                        break;
                    case "released from customs":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_on_it_way);
                        break;
                    case "item redirected":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_on_it_way);
                        break;
                    case "keepsafe":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_on_it_way);
                        break;
                    case "request received":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_on_it_way);
                        break;
                    case "returned to sender":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_failed);
                        break;
                    case "duplicate identified":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_failed);
                        break;
                    case "restricted or prohibited contents":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_failed);
                        break;
                    case "export cancelled":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_failed);
                        break;
                    case "forwarded to returns centre":
                        LoadImageWithId(0, Resource.Drawable.icn_track_status_failed);
                        break;
                    // An unlisted category only hides the steps image; the status icon views are
                    // not touched here.
                    default:
                        _holderHeaderView.IvTrackSteps.Visibility = ViewStates.Gone;
                        break;
                }
            }
            else
            {
                // A null category hides the steps image only.
                _holderHeaderView.IvTrackSteps.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// A resourceId of 0 hides the steps image. Otherwise the drawable is shown and the view's
        /// height is set to keep the drawable's aspect ratio. trackstatusid picks the status icon,
        /// and deliveredOrCollected picks which of the two status views shows it while the other is
        /// hidden.
        /// </summary>
        private void LoadImageWithId(int resourceId, int trackstatusid = 0, bool deliveredOrCollected = false)
        {
            if (resourceId != 0)
            {
                var img = ContextCompat.GetDrawable(activity, resourceId);
                if (img != null)
                {
                    _holderHeaderView.IvTrackSteps.SetImageDrawable(img);
                    // The float cast avoids integer division. A 300-wide, 150-high drawable gives
                    // 0.5, where integer maths would give 0.
                    var aspectRatio = (float)img.IntrinsicHeight / img.IntrinsicWidth;
                    _holderHeaderView.IvTrackSteps.SetScaleType(ImageView.ScaleType.FitXy);
                    var layoutParams = _holderHeaderView.IvTrackSteps.LayoutParameters;
                    // Height = intrinsic width × ratio, so for 300 × 0.5 the view is 150 high.
                    // FitXy then stretches the image to those bounds.
                    layoutParams.Height = (int)(_holderHeaderView.IvTrackSteps.Drawable.IntrinsicWidth * aspectRatio);
                    _holderHeaderView.IvTrackSteps.LayoutParameters = layoutParams;
                }
            }
            else
            {
                _holderHeaderView.IvTrackSteps.Visibility = ViewStates.Gone;
            }

            // A trackstatusid of 0 hides only the regular status view; the delivered view keeps
            // its current visibility.
            if (trackstatusid != 0)
            {
                if (deliveredOrCollected)
                {
                    _holderHeaderView.IvTrackStatusDelivered.SetImageResource(trackstatusid);

                    _holderHeaderView.IvTrackStatusDelivered.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvTrackStatus.Visibility = ViewStates.Gone;
                }
                else
                {
                    _holderHeaderView.IvTrackStatus.SetImageResource(trackstatusid);

                    _holderHeaderView.IvTrackStatus.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvTrackStatusDelivered.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _holderHeaderView.IvTrackStatus.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Keeps _newAliasStringText in step with the edit box and shows the clear icon only when
        /// the text has non-whitespace content.
        /// </summary>
        private void HolderHeaderViewEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            _newAliasStringText = e.Text.ToString();

            if (string.IsNullOrWhiteSpace(_newAliasStringText))
            {
                _holderHeaderView.IvClear.Visibility = ViewStates.Gone;
            }
            else
            {
                _holderHeaderView.IvClear.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Emptying the box raises TextChanged, which resets _newAliasStringText and hides the
        /// clear icon.
        /// </summary>
        private void HolderHeaderViewIVClear_CLick(object sender, EventArgs e)
        {
            _holderHeaderView.EditTextAlias.Text = "";
        }

        /// <summary>
        /// The info icon shown in Error state opens a tooltip with the alias update failure
        /// message.
        /// </summary>
        private void image_view_alias_error_info_Click(object sender, EventArgs e)
        {
            TooltipDialog.Show(activity, SharedResources.StringResource.oops,
                SharedResources.StringResource.sorry_we_are_unable_to_update_);
        }

        /// <summary>
        /// Analytics only, and only on gaining focus. Signed-in users record the edit-alias view
        /// and event. Anonymous users on the result activity record the hide or show variant,
        /// depending on whether a footer exists and needs postcode verification. If the activity is
        /// another type, nothing is recorded.
        /// </summary>
        private void HeaderHolderEditText_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                if (LoginTokenHelper.IsAnonymousUser)
                {
                    if (activity is TrackAnItemResultActivity trackAnItemResultActivity)
                    {
                        if (trackAnItemResultActivity.integrationFooter == null)
                        {
                            TorvarelHelper.TrackEvent(activity.Application,
                                TorvarelViewType.Anon_TrackAnItemResultHidePod.EditYourItemEvent);
                        }
                        else
                        {
                            if (trackAnItemResultActivity.integrationFooter.IsPostcodeVerificationRequired())
                            {
                                TorvarelHelper.TrackEvent(activity.Application,
                                    TorvarelViewType.Anon_TrackAnItemResultHidePod.EditYourItemEvent);
                            }
                            else
                            {
                                TorvarelHelper.TrackEvent(activity.Application,
                                    TorvarelViewType.Anon_TrackAnItemResultShowPod.EditYourItemEvent);
                            }
                        }
                    }
                }
                else
                {
                    TorvarelHelper.TrackView(activity.Application, TorvarelViewType.TrackAnItem_EditAlias);
                    TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.TrackAnItem_EditAlias.EditEvent);
                }
            }
        }

        /// <summary>
        /// Any editor action commits the alias edit first and then dismisses the keyboard.
        /// </summary>
        private void HeaderHolderEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            EditingAliasComplete();
            KeyboardHelper.DismissKeyboard(activity);
        }

        /// <summary>
        /// In Error state, taps on the alias row are ignored here; other states go through
        /// UpdateAliasStateFromUserClick.
        /// </summary>
        private void HeaderHolderRelativeLayout_Click(object sender, EventArgs e)
        {
            if (_aliasNameState == AliasNameState.Error)
                return;

            UpdateAliasStateFromUserClick();
        }

        /// <summary>
        /// Forwards the steps image tap to the host using the view's resource id as the click id.
        /// </summary>
        private void HeaderHolderImageStatus_Click(object sender, EventArgs e)
        {
            _iRecyclerViewButtonClick.ButtonClick(Resource.Id.iv_track_steps);
        }

        /// <summary>
        /// Forwards the retry button tap with the button's own view id.
        /// </summary>
        private void LoadingErrorHolderBtnLoadingError_Click(object sender, EventArgs e)
        {
            _iRecyclerViewButtonClick.ButtonClick(_loadingErrorHolder.button_loading_error.Id);
        }

        /// <summary>
        /// Records the live-tracking event and view before handing the click to the host.
        /// </summary>
        private void HeaderHolderTrackLive_Click(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(activity?.Application, TorvarelViewType.TrackAnItem_Result.ViewLiveTrackingEvent);
            TorvarelHelper.TrackView(activity?.Application, TorvarelViewType.TrackAnItem_Result_LiveTracking);
            _iRecyclerViewButtonClick.ButtonClick(Resource.Id.btn_track_live);
        }

        /// <summary>
        /// Matches rows by their title text against the more_info resource string. Rows with any
        /// other title do nothing.
        /// </summary>
        void IGenericListAdapter.RowClicked(int position, string title)
        {
            if (title == SharedResources.StringResource.more_info)
                _iRecyclerViewButtonClick.ButtonClick(
                    (int)TrackAnItemResultOptions.MoreInfo,
                    _mailPieces.MailPieceId);
        }

        /// <summary>
        /// When the keyboard is hidden, a pending alias edit is committed, but only if the state is
        /// still Editing.
        /// </summary>
        private void HideKeyboard_Handler(object sender, EventArgs e)
        {
            KeyboardHelper.DismissKeyboard(activity);
            KeyboardHiddenShouldUpdateAlias();
        }

        /// <summary>
        /// Builds a single "more info" row with a right arrow. A new GenericListAdapter is created
        /// on each bind, with this adapter as the row-click receiver.
        /// </summary>
        private void UpdateAndSetOptionsList()
        {
            _list = new List<GenericListAdapterModel>
            {
                new GenericListAdapterModel
                {
                    Title = SharedResources.StringResource.more_info,
                    RightIconResourceId = Resource.Drawable.icn_right_arrow
                }
            };

            // Uses the creation-time holder. If no header has been created yet, the null checks
            // make this a no-op.
            _headerHolder?.RvOptionsList?.SetAdapter(new GenericListAdapter(activity, _list, this));
        }

        /// <summary>
        /// Decodes the stored bytes with 250, 250 as the size arguments and copies them onto a new
        /// bitmap with rounded corners. The image view update is then posted to the main thread.
        /// Any exception is reported through SentryAnalyticsHelper and the thumbnail stays hidden.
        /// </summary>
        private void LoadPoDThumbnail()
        {
            if (_imgPoDThumbnail != null && _imgPoDThumbnail.Length > 0)
            {
                try
                {
                    var bitmap = ConvertionHelper.ConvertByteArrayToBitmap(_imgPoDThumbnail, 250, 250);

                    if (bitmap == null || _holderHeaderView is null)
                        return;

                    // A blank bitmap with the same size and config as the source; the rounded
                    // rectangle below is the only thing drawn onto it.
                    var imageRounded =
                        Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, bitmap.GetConfig());

                    if (imageRounded is null)
                        return;


                    var canvas = new Canvas(imageRounded);
                    var paint = new Paint();
                    paint.AntiAlias = true;
                    // The shader paints the source bitmap's pixels wherever the paint fills, so
                    // drawing a rounded rectangle with radius 50 crops the corners. Clamp
                    // stretches edge pixels if the shape exceeds the bitmap.
                    paint.SetShader(new BitmapShader(bitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp));
                    canvas.DrawRoundRect(new RectF(0, 0, bitmap.Width, bitmap.Height), 50, 50, paint);

                    // The view update is posted with BeginInvokeOnMainThread, so it runs on the UI
                    // thread after this method returns.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _holderHeaderView.IvProofOfDelivery.SetImageBitmap(imageRounded);
                        _holderHeaderView.IvProofOfDelivery.Visibility = ViewStates.Visible;
                    });
                }
                catch (Exception ex)
                {
                    SentryAnalyticsHelper.TrackException(GetType(), ex, nameof(LoadPoDThumbnail));
                }
            }
        }

        /// <summary>
        /// Looks up the preadvice sender name. An empty name hides the name label. A name that is
        /// not blank is fetched through MonkeyCacheTrackAnItem, and the result sets the logo and
        /// label. A missing result or a blank name falls back to GetOfflineLogo.
        /// </summary>
        private async Task GetSenderLogoAsync(
            TrackAnItemMicroSummaryHeaderViewHolder viewHolder, MailPieces model)
        {
            var senderName = GetSenderName(model);

            // A whitespace-only name skips this block, because it is not empty, yet still takes
            // the offline-logo branch below, leaving the label's text and visibility as they were.
            if (string.IsNullOrEmpty(senderName))
            {
                viewHolder.TvSenderName.Text = string.Empty;
                viewHolder.TvSenderName.Visibility = ViewStates.Gone;
            }

            if (!string.IsNullOrWhiteSpace(senderName))
            {
                var senderDetails = await MonkeyCacheTrackAnItem
                    .GetSenderLogoDetails(
                        HttpClientHelper.Instance,
                        senderName);

                if (senderDetails != null)
                {
                    // A result without logo bytes shows the default parcel icon. The label shows
                    // the returned name and is hidden when that name is blank.
                    if (senderDetails.SenderLogo != null)
                        viewHolder.IvSenderLogo.SetImageBitmap(
                                Droid.HelperUI.ConvertionHelper.ConvertByteArrayToBitmap(senderDetails.SenderLogo));
                    else
                        viewHolder.IvSenderLogo.SetImageResource(Resource.Drawable
                            .icn_parcel_default);

                    viewHolder.TvSenderName.Text = senderDetails.SenderName;
                    viewHolder.TvSenderName.Visibility =
                        string.IsNullOrWhiteSpace(senderDetails.SenderName)
                            ? ViewStates.Gone
                            : ViewStates.Visible;
                }
                else
                {
                    GetOfflineLogo(viewHolder, model);
                }
            }
            else
            {
                GetOfflineLogo(viewHolder, model);
            }
        }

        /// <summary>
        /// Fallback logo chosen only from the product id: the Valrifen icon for products the
        /// gateway manager recognises, and the app logo otherwise.
        /// </summary>
        private static void GetOfflineLogo(TrackAnItemMicroSummaryHeaderViewHolder viewHolder, MailPieces model)
        {
            if (RmAppGatewayValrifenManager.Instance.IsValrifenProduct(model.Summary.ProductId))
                viewHolder.IvSenderLogo.SetImageResource(Resource.Drawable.icn_valrifen_small);
            else
                viewHolder.IvSenderLogo.SetImageResource(Resource.Drawable.icn_selvetor_logo);
        }

        /// <summary>
        /// Returns the preadvice sender name, or an empty string when the model, preadvice or name
        /// is null or empty, so callers never receive null.
        /// </summary>
        private string GetSenderName(MailPieces model)
        {
            var senderName = string.Empty;

            if (!string.IsNullOrEmpty(model?.Preadvice?.SenderName))
                senderName = model.Preadvice.SenderName;

            return senderName;
        }

        /// <summary>
        /// Method to update mail-piece model if class get updated from the base activity
        /// </summary>
        /// <param name="mailPiecesParam"></param>
        public void UpdateMailPiecesModel(MailPieces mailPiecesParam)
        {
            _eventsIsLoading = false;

            // A null argument keeps the previous model, but the list is still refreshed below.
            if (mailPiecesParam != null)
            {
                // Events are sorted by date before the model is stored, so the stored model always
                // holds them in that order.
                mailPiecesParam.Events = mailPiecesParam.Events.SortEventsByDate();
                _mailPieces = mailPiecesParam;
            }

            // Rebinding the single header is what pushes the new model onto the screen.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Stores the state and posts NotifyItemChanged(0) through RunOnUiThread, so callers on any
        /// thread still trigger a UI-thread rebind that lets DisplayAlias show the new state.
        /// </summary>
        private void UpdateAliasNameState(AliasNameState aliasNameStateParam)
        {
            _aliasNameState = aliasNameStateParam;

            activity.RunOnUiThread(() => { NotifyItemChanged(0); });
        }

        /// <summary>
        /// Called by the host once an alias is saved: it becomes the confirmed alias and the state
        /// returns to Complete.
        /// </summary>
        public void UpdateAliasNameString(string aliasName)
        {
            _aliasNameString = aliasName;

            UpdateAliasNameState(AliasNameState.Complete);
        }

        /// <summary>
        /// Called by the host when an alias update fails: the message is kept for DisplayAlias and
        /// the state becomes Error.
        /// </summary>
        public void UpdateAliasNameError(string aliasError)
        {
            _aliasErrorString = aliasError;

            UpdateAliasNameState(AliasNameState.Error);
        }

        /// <summary>
        /// Decides what an edit means. Blank text moves the state to Loading and asks the host to
        /// clear the alias with an empty string. Text that differs from the confirmed alias moves
        /// to Loading and sends the new text. Otherwise it returns to Complete without a request.
        /// Equals is case-sensitive, so "gift" versus a stored "Gift" still sends a request.
        /// </summary>
        private void EditingAliasComplete()
        {
            if (string.IsNullOrWhiteSpace(_newAliasStringText))
            {
                UpdateAliasNameState(AliasNameState.Loading);
                _iRecyclerViewButtonClick.ButtonClick(Resource.Id.tv_alias, string.Empty);
            }
            else if (!_aliasNameString.Equals(_newAliasStringText))
            {
                UpdateAliasNameState(AliasNameState.Loading);
                _iRecyclerViewButtonClick.ButtonClick(Resource.Id.tv_alias, _newAliasStringText);
            }
            else
            {
                UpdateAliasNameState(AliasNameState.Complete);
            }
        }

        /// <summary>
        /// Guards against committing when no edit is in progress, for example when the keyboard
        /// closes during Loading or Complete.
        /// </summary>
        private void KeyboardHiddenShouldUpdateAlias()
        {
            if (_aliasNameState == AliasNameState.Editing) EditingAliasComplete();
        }

        /// <summary>
        /// Hides every alias view first, so each state below only switches on its own views and
        /// nothing stays visible from the previous state.
        /// </summary>
        private void DisplayAlias()
        {
            _holderHeaderView.EditTextAlias.ClearFocus();
            _holderHeaderView.EditTextAlias.Visibility = ViewStates.Gone;
            _holderHeaderView.TvAliasError.Visibility = ViewStates.Gone;
            _holderHeaderView.TvAlias.Visibility = ViewStates.Gone;
            _holderHeaderView.IvEditAlias.Visibility = ViewStates.Gone;
            _holderHeaderView.IvAliasErrorInfo.Visibility = ViewStates.Gone;
            _holderHeaderView.IvClear.Visibility = ViewStates.Gone;
            _holderHeaderView.ProgressBarAliasLoading.Visibility = ViewStates.Gone;

            switch (_aliasNameState)
            {
                case AliasNameState.Loading:
                    // With the alias visible, the typed text is shown with a spinner while the
                    // host works. Otherwise the generic "your item" text is shown without a
                    // spinner.
                    if (_isAliasVisible)
                    {
                        _holderHeaderView.TvAlias.Text = _newAliasStringText;
                        _holderHeaderView.TvAlias.Visibility = ViewStates.Visible;
                        _holderHeaderView.ProgressBarAliasLoading.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        _holderHeaderView.TvAlias.Text = SharedResources.StringResource.your_item;
                        _holderHeaderView.TvAlias.Visibility = ViewStates.Visible;
                        _holderHeaderView.ProgressBarAliasLoading.Visibility = ViewStates.Gone;
                    }

                    break;
                case AliasNameState.Complete:
                    _holderHeaderView.TvAlias.Text = _aliasNameString;
                    _holderHeaderView.TvAlias.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvEditAlias.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvClear.Visibility = ViewStates.Gone;

                    // A blank confirmed alias is replaced by the styled "your item" text through
                    // FontHelper.
                    if (string.IsNullOrWhiteSpace(_aliasNameString))
                        FontHelper.SetStyle(activity, _holderHeaderView.TvAlias,
                            SharedResources.StringResource.your_item, FontSizeType.Large28, FontFaceType.Helvetica);
                    break;
                case AliasNameState.Editing:
                    // Preloads the confirmed alias, shows the keyboard and puts the cursor at the
                    // end. The clear icon appears only if the preloaded text is non-empty.
                    _holderHeaderView.EditTextAlias.Text = _aliasNameString;
                    _holderHeaderView.EditTextAlias.Visibility = ViewStates.Visible;
                    KeyboardHelper.Show(activity, _holderHeaderView.EditTextAlias);
                    _holderHeaderView.EditTextAlias.SetSelection(_holderHeaderView.EditTextAlias.Text.Length);
                    _holderHeaderView.IvEditAlias.Visibility = ViewStates.Gone;
                    _holderHeaderView.IvClear.Visibility = string.IsNullOrEmpty(_holderHeaderView.EditTextAlias.Text) ? ViewStates.Gone : ViewStates.Visible;
                    _holderHeaderView.IvClear.ContentDescription = $"{SharedResources.StringResource.clear}{Library.SelveTor.Portable.SharedResources.AccessibilityResource.button}";
                    break;
                case AliasNameState.Error:
                    // Shows the host's error message and the info icon that opens the explanatory
                    // tooltip.
                    _holderHeaderView.TvAliasError.Text = _aliasErrorString;
                    _holderHeaderView.TvAliasError.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvAliasErrorInfo.Visibility = ViewStates.Visible;
                    _holderHeaderView.IvClear.Visibility = ViewStates.Gone;
                    _holderHeaderView.IvAliasErrorInfo.ContentDescription = $"{SharedResources.StringResource.more_info}{Library.SelveTor.Portable.SharedResources.AccessibilityResource.button}";
                    break;
            }
        }

        /// <summary>
        /// Taps do nothing while Loading or Editing. Complete switches to Editing, and Error
        /// re-runs the commit logic with the current edit text.
        /// </summary>
        private void UpdateAliasStateFromUserClick()
        {
            switch (_aliasNameState)
            {
                case AliasNameState.Loading:
                    break;
                case AliasNameState.Complete:
                    UpdateAliasNameState(AliasNameState.Editing);
                    break;
                case AliasNameState.Editing:
                    break;
                case AliasNameState.Error:
                    EditingAliasComplete();
                    break;
            }
        }

        /// <summary>
        /// Detaches the handlers attached at creation and binding, then clears the model's events
        /// and drops the model. Call this last, since a later bind would read a null model.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            if (HideKeyboardHandler != null) HideKeyboardHandler -= HideKeyboard_Handler;

            if (_headerHolder != null)
            {
                _headerHolder.RelativeLayoutAlias.Click -= HeaderHolderRelativeLayout_Click;
                _headerHolder.EditTextAlias.EditorAction -= HeaderHolderEditText_EditorAction;
                _headerHolder.EditTextAlias.FocusChange -= HeaderHolderEditText_FocusChange;
            }

            if (_loadingErrorHolder != null)
            {
                _loadingErrorHolder.button_loading_error.Click -= LoadingErrorHolderBtnLoadingError_Click;
            }

            if (_holderHeaderView != null)
            {
                _holderHeaderView.IvClear.Click -= HolderHeaderViewIVClear_CLick;
                _holderHeaderView.EditTextAlias.TextChanged -= HolderHeaderViewEditText_TextChanged;
            }

            // The events list is emptied before the model reference is released.
            _mailPieces?.Events?.Clear();
            _mailPieces = null;
        }
    }
}
