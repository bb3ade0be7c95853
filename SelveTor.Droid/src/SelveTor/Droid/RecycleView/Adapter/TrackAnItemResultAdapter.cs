/*
 * Drives a RecyclerView that shows one tracked mail piece. Position 0 is a header row with status,
 * product, alias, an options list, a proof-of-delivery thumbnail and a sender logo, and each later
 * position p shows the event at index p − 1 of the model's event list. The host pushes data in
 * through UpdateMailPiecesModel, DisplayDeliveryProofButton, SetAndLoadProofOfDeliveryImage and
 * the alias update methods, and most of these either notify the RecyclerView or update header
 * views directly. User actions on the header, the option rows and the error row reach the
 * IRecyclerViewButtonClick given to the constructor as integer ids. The alias editor is a small
 * state machine held in _aliasNameState and drawn by DisplayAlias on every header bind, and
 * FreeMemoryLeaks detaches the handlers this adapter subscribed and drops the model.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.TrackAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Platform;
using Org.Json;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Linq;
using MailPieces = Library.SelveTor.Portable.Models.WebService.MailPieces;
using ActivityLocal = Android.App.Activity;
using TorvarelViewType = Library.SelveTor.Portable.Torvarel.TorvarelViewType;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// Track an Item Result Adapter.
    /// </summary>
    public class TrackAnItemResultAdapter : RecyclerViewAdapterBase, IGenericListAdapter
    {
        /// <summary>
        ///  The View type list for the RecyclerView data source.
        /// </summary>
        public enum TrackAnItemResultOptions
        {
            /// <summary>
            /// Members are cast to int and passed to IRecyclerViewButtonClick.ButtonClick, so their
            /// implicit values 0 to 3 are the ids the host receives; reordering the members changes
            /// those ids.
            /// </summary>
            ProofOfDelivery,
            MoreInfo,
            HowWasYourDelivery,
            DeliveryOptions
        }

        /// <summary>
        /// Host callback that receives every forwarded action as an int id, sometimes with string
        /// arguments such as the mail piece id.
        /// </summary>
        private readonly IRecyclerViewButtonClick _iRecyclerViewButtonClick;
        /// <summary>
        /// Header holder from the most recent OnCreateViewHolder; the options list is rebuilt on it
        /// and its creation-time handlers are detached through it.
        /// </summary>
        private TrackAnItemResultHeaderViewHolder headerHolder;
        /// <summary>
        /// Model behind every row; it starts as a new MailPieces, is replaced by
        /// UpdateMailPiecesModel and is set to null by FreeMemoryLeaks.
        /// </summary>
        private MailPieces _mailPieces = new MailPieces();
        /// <summary>
        /// Current alias editing state; it changes only through UpdateAliasNameState, which also
        /// rebinds the header so DisplayAlias can draw it.
        /// </summary>
        private AliasNameState _aliasNameState;
        /// <summary>
        /// Blank means no events error; ItemCount and GetItemViewType both reduce the list to a
        /// single row when it is not blank.
        /// </summary>
        private readonly string _errorLoadingEventsMessage = string.Empty;
        /// <summary>
        /// Used by the error row only when the events error message is blank.
        /// </summary>
        private string _errorLoadingProofsMessage = string.Empty;
        /// <summary>
        /// Latest text typed in the alias field, kept current by the TextChanged handler and
        /// compared with _aliasNameString when editing ends.
        /// </summary>
        private string _newAliasStringText = string.Empty;
        private string _aliasErrorString = string.Empty;
        /// <summary>
        /// Last alias confirmed by the host through UpdateAliasNameString; it is shown in the
        /// Complete state and used to prefill the editor.
        /// </summary>
        private string _aliasNameString = string.Empty;
        private Action greenCredsAction;
        /// <summary>
        /// When false, the Loading state shows the generic your-item label without the progress bar
        /// instead of the pending alias.
        /// </summary>
        private bool _isAliasVisible;
        /// <summary>
        /// Adds the proof-of-delivery row to the options list; DisplayDeliveryProofButton sets it.
        /// </summary>
        private bool hasProofOfDelivery;
        /// <summary>
        /// Adds the change-delivery-options row; it is set during header bind when the model has a
        /// delivery change link.
        /// </summary>
        private bool _hasRedeliveryOptions;
        /// <summary>
        /// While true the list is a single spinner row; UpdateMailPiecesModel clears it.
        /// </summary>
        private bool _eventsIsLoading;
        private EventType _eventType;
        /// <summary>
        /// Header holder most recently bound; every header helper writes through this field, so
        /// those helpers must run after OnBindViewHolder assigns it.
        /// </summary>
        private TrackAnItemResultHeaderViewHolder _holderHeaderView;
        /// <summary>
        /// Raw proof-of-delivery image bytes, kept so the thumbnail can be redrawn each time the
        /// header is bound.
        /// </summary>
        private byte[] _imgPoDThumbnail;
        /// <summary>
        /// Error row holder, kept so its retry button's id can be forwarded and its click handler
        /// detached.
        /// </summary>
        private LoadingErrorViewHolder loadingErrorHolder;
        private string greenTextLink;
        /// <summary>
        /// Rows for the header's nested options list, rebuilt on every UpdateAndSetOptionsList
        /// call.
        /// </summary>
        private List<GenericListAdapterModel> list;
        private Action dogAwarenessClick;

        /// <summary>Gets the number of items.</summary>
        public override int ItemCount
        {
            // Example: not loading, no error and three events give 1 + 3 = 4 rows, with positions
            // 1 to 3 showing Events[0] to Events[2]. Here loading is checked before the error
            // message, whereas GetItemViewType checks the error first.
            get
            {
                if (_eventsIsLoading)
                {
                    return 1; // show spinner
                }
                if (!string.IsNullOrWhiteSpace(_errorLoadingEventsMessage))
                {
                    return 1; // show error message
                }
                return 1 + _mailPieces.Events.Count; // 1 for the mail piece header
            }
        }

        /// <summary>
        /// Stores the callbacks for the header's green credentials and dog awareness rows; each is
        /// invoked null-safely when its row is clicked.
        /// </summary>
        public TrackAnItemResultAdapter(ActivityLocal activity, IRecyclerViewButtonClick iRecyclerViewButtonClick, bool IsAliasVisible, Action greenCredsAction, Action dogAwarenessClick)
        {
            this.activity = activity;
            _iRecyclerViewButtonClick = iRecyclerViewButtonClick;
            _isAliasVisible = IsAliasVisible;
            this.greenCredsAction = greenCredsAction;
            this.dogAwarenessClick = dogAwarenessClick;
            // Attach handlers for events that happen in sub ViewHolders, but we need to handle here on main adapter. 
            HideKeyboardHandler += HideKeyboard_Handler;
        }

        /// <summary>
        /// Layout resource ids double as view type ids, so OnCreateViewHolder can inflate the
        /// viewType it receives directly. Only position 0 varies, between the error row, the
        /// spinner and the header in that priority, and every later position is an event row.
        /// </summary>
        public override int GetItemViewType(int position)
        {

            if (position == 0)
            {
                if (!string.IsNullOrWhiteSpace(_errorLoadingEventsMessage))
                {
                    return Resource.Layout.Loading_Error_Recycle_View_Holder; // show error message
                }
                if (_eventsIsLoading)
                {
                    return Resource.Layout.loading_spinner_recycle_view_holder;
                }
                return Resource.Layout.track_an_item_result_recycleview_holder_header;
            }
            return Resource.Layout.track_an_item_result_recycleview_holder_events;
        }

        /// <summary>
        /// Called when [create view holder].
        /// </summary>
        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflating with attachToRoot false leaves attaching the row to RecyclerView itself.
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            switch (viewType)
            {
                case Resource.Layout.track_an_item_result_recycleview_holder_header:
                    // Handlers are attached here rather than in OnBindViewHolder so each created
                    // header subscribes once, however often it is rebound.
                    headerHolder = new TrackAnItemResultHeaderViewHolder(view, HideKeyboardHandler, activity, _isAliasVisible);
                    // Attach handlers for events that happen in sub ViewHolders, but we need to handle here on main adapter. 
                    headerHolder.relative_layout_alias.Click += HeaderHolderRelativeLayout_Click;
                    headerHolder.edit_text_alias.EditorAction += HeaderHolderEditText_EditorAction;
                    headerHolder.edit_text_alias.FocusChange += HeaderHolderEditText_FocusChange;
                    headerHolder.iv_proof_of_delivery.Click += HeaderHolderIVProofOfDelivery_Click;

                    headerHolder.image_view_alias_error_info.Click += image_view_alias_error_info_Click; ;
                    headerHolder.iv_track_steps.Click += HeaderHolderImageStatus_Click; ;

                    // Nested scrolling is turned off for the options list, and it gets a vertical
                    // LinearLayoutManager and the grey divider decoration; its adapter is set
                    // later by UpdateAndSetOptionsList.
                    headerHolder.rv_options_list.NestedScrollingEnabled = false;
                    headerHolder.rv_options_list.AddItemDecoration(new DividerExceptLastItemDecorator(ResourcesHelper.GetDrawable(activity, Resource.Drawable.grey_divider_feedback)));
                    headerHolder.rv_options_list.SetLayoutManager(new LinearLayoutManager(activity));
                    _holderHeaderView = headerHolder;
                    // Track an Item Result Header.
                    return headerHolder;
                case Resource.Layout.loading_spinner_recycle_view_holder:
                    return new LoadingSpinnerViewHolder(view, HideKeyboardHandler, activity);
                case Resource.Layout.Loading_Error_Recycle_View_Holder:
                    loadingErrorHolder = new LoadingErrorViewHolder(view, activity);
                    // Attach handlers for events that happen in sub ViewHolders, but we need to handle here on main adapter. 
                    loadingErrorHolder.button_loading_error.Click += LoadignErrorHolderBtnLoadingError_Click;
                    return loadingErrorHolder;
                case Resource.Layout.track_an_item_result_recycleview_holder_events:
                    var eventsHolder = new TrackAnItemResultEventsViewHolder(view, HideKeyboardHandler, activity);
                    // Attach handlers for events that happen in sub ViewHolders, but we need to handle here on main adapter. 
                    eventsHolder.ll_root.Click += (a, c) =>
                    {
                        // The position is read when the tap happens rather than captured at
                        // creation, because the holder is reused for different rows and NoPosition
                        // can appear while adapter changes are pending.
                        var position = eventsHolder.BindingAdapterPosition;
                        if (position == RecyclerView.NoPosition)
                        {
                            // Return if eventHolder's ApapterPosition was invalid.
                            return;
                        }
                        // Position 0 is the header, so row p toggles Events[p - 1]; for example a
                        // tap on position 2 flips Events[1].IsOpen and rebinds only that row,
                        // which then shows or hides its secondary labels.
                        if (position > 0)
                        {
                            _mailPieces.Events[position - 1].IsOpen = !_mailPieces.Events[position - 1].IsOpen;
                            NotifyItemChanged(position);
                        }
                    };
                    // Track an Item Results Events.
                    return eventsHolder;
                // Any other view type yields no holder.
                default:
                    // Spinner.
                    return null;
            }
        }

        /// <summary>
        /// Called by RecyclerView to display the data at the specified position. 
        /// This method should update the contents of the AndroidX.RecyclerView.ViewHolder.itemView to reflect the item at the given position.
        /// Note that unlike Android.Widget.ListView, AndroidX.RecyclerView will not call this method again if the position of the item changes in the data set unless 
        /// the item itself is invalidated or the new position cannot be determined. For this reason, you should only use the position parameter while 
        /// acquiring the related data item inside this method and should not keep a copy of it. If you need the position of an item later on (e.g. in a click listener), 
        /// use AndroidX.RecyclerView.ViewHolder.AdapterPosition which will have the updated adapter position.
        /// Override onBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, Int32, System.Collections.Generic.List) instead if Adapter can handle efficient partial bind.
        /// </summary>
        /// <param name="viewHolder">The AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder which should be updated to represent the contents of 
        /// the item at the given position in the data set.</param>
        /// <param name="position">The position of the item within the adapter's data set.</param>
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, int position)
        {
            // Switches on the holder's view type rather than the position, so each row is drawn
            // for the layout it was created with.
            switch (viewHolder.ItemViewType)
            {
                case Resource.Layout.Loading_Error_Recycle_View_Holder:
                    if (viewHolder is LoadingErrorViewHolder loadingErrorViewHolder)
                    {
                        // The events error message takes precedence over the proofs error message;
                        // when both are blank the row's text and button are left as they were.
                        if (!string.IsNullOrWhiteSpace(_errorLoadingEventsMessage))
                        {
                            loadingErrorViewHolder.text_view_loading_error.Text = _errorLoadingEventsMessage;
                            loadingErrorViewHolder?.ShowButtonLoadingError();
                        }
                        else if (!string.IsNullOrWhiteSpace(_errorLoadingProofsMessage)){

                            loadingErrorViewHolder.text_view_loading_error.Text = _errorLoadingProofsMessage;
                            loadingErrorViewHolder?.ShowButtonLoadingError();
                        }

                    }
                    break;
                case Resource.Layout.track_an_item_result_recycleview_holder_header:
                    if (viewHolder is TrackAnItemResultHeaderViewHolder resultHeaderHolder)
                    {
                        // Re-captures the bound header, since RecyclerView may bind a different
                        // holder instance from the one created last.
                        _holderHeaderView = resultHeaderHolder;

                        // Set header
                        EventCode? eventCode = null;
                        try
                        {
                            // Finds the EventCode member whose name equals LastEventCode ignoring
                            // case, and the result is mapped to an EventType stored in _eventType;
                            // any exception during the lookup is swallowed.
                            eventCode = Enum.GetValues(typeof(EventCode)).Cast<EventCode>()
                                        .FirstOrDefault(x => x.ToString().Equals(_mailPieces.Summary.LastEventCode, StringComparison.OrdinalIgnoreCase));
                        }
                        catch (Exception ex) { /* eventCode is optional, leave it as null */ }
                        _eventType = eventCode == null ? EventType.Unknown : TrackingEventHelper.MapEventCodeToType(eventCode.Value);

                        var productName = Utilities.ReplaceUnicodeTrademarks(_mailPieces.Summary.ProductName);

                        //Because Tracking UK API does not return those productIds we need to hide it
                        if (TrackingApiEventCodes.untrackedItemProductId.Any(x => x == _mailPieces?.Summary?.ProductId))
                        {
                            // For product ids listed in untrackedItemProductId, the service label
                            // is shown on a light grey rounded background with the untracked
                            // service text.
                            _holderHeaderView.ll_tracking_service.Visibility = ViewStates.Visible;
                            _holderHeaderView.ll_tracking_service.SetBackgroundResource(Resource.Drawable.rounded_light_gray);
                            _holderHeaderView.tv_tracking_service.Text = StringResource.untracked_service;
                            _holderHeaderView.tv_tracking_service.SetTextColor(ColorHelper.BlackHex2A2A2D);
                        }

                        // When the screen was opened from the TORVEVIO flow, its document type
                        // replaces the service label text; this runs after the untracked check, so
                        // it wins when both apply.
                        if (TrackAnItemTorvevioActivity.isFromTorvevio)
                        {
                            _holderHeaderView.ll_tracking_service.Visibility = ViewStates.Visible;
                            _holderHeaderView.tv_tracking_service.Text = TrackAnItemTorvevioActivity.TorvevioDocumentType;
                            _holderHeaderView.tv_tracking_service.SetTextColor(ColorHelper.BlackHex2A2A2D);
                        }

                        // A non-blank window is stored on the shared
                        // RedeliveryInflightProgressModel instance and appended straight after the
                        // summary line below; a blank one leaves the stored value unchanged and
                        // adds nothing to the summary.
                        var estimatedDeliveryWindow = TrackingHelper.GetEstimatedDeliveryWindow(_mailPieces.Summary.LastEventName, _mailPieces.EstimatedDelivery);
                        if (!string.IsNullOrWhiteSpace(estimatedDeliveryWindow))
                        {
                            RedeliveryInflightProgressModel.Instance.SetEstimatedDeliveryWindow(estimatedDeliveryWindow);
                        }

                        _holderHeaderView.text_view_status_description.Text = _mailPieces.Summary.StatusDescription;
                        _holderHeaderView.text_view_product_name.Text = productName;
                        // The mail piece id is shown upper-cased.
                        _holderHeaderView.text_view_mail_piece_id.Text = _mailPieces.MailPieceId.ToUpper();
                        _holderHeaderView.text_view_status_summary.Text = _mailPieces?.Summary?.SummaryLine + estimatedDeliveryWindow;

                        // Picks the status illustration and badge from Summary.StatusCategory; it
                        // writes through _holderHeaderView, so it has to follow the assignment
                        // above.
                        GetDrawableResourceId();


                        // Dog awareness is hidden first and shown again further down only for the
                        // ready-for-delivery status, so a recycled header never keeps it from an
                        // earlier bind.
                        _holderHeaderView.ll_dog_awareness.Visibility = ViewStates.Gone;

                        // Redelivery options are looked for only while the item is not delivered;
                        // this has to run before UpdateAndSetOptionsList so the
                        // change-delivery-options row appears on the same bind.
                        if (!TrackingHelper.IsEventDelivered(_mailPieces?.Summary?.LastEventCode))
                        {
                            SetRedeliveryOption(resultHeaderHolder);
                        }

                        // Set for last event date_time
                        if (!string.IsNullOrWhiteSpace(_mailPieces?.Summary?.LastEventDateTime))
                        {
                            // Estimate Last Event Date Time in Track header - Current Status
                            _holderHeaderView.text_view_estimated_delivery_window.Visibility = ViewStates.Visible;
                            // Display today's date, when the items status is out for delivery or received by our depot.
                            _holderHeaderView.text_view_estimated_delivery_window.Text = FormatJsonModel.FormatDayDateHour2(_mailPieces?.Summary?.LastEventDateTime);
                        }
                        else
                        {
                            _holderHeaderView.text_view_estimated_delivery_window.Visibility = ViewStates.Gone;
                        }
                        // The clear button and text watcher are attached before DisplayAlias, so
                        // the text DisplayAlias writes into the editor in the Editing state also
                        // reaches _newAliasStringText.
                        _holderHeaderView.image_view_clear.Click += HolderHeaderViewIVClear_CLick;
                        _holderHeaderView.edit_text_alias.TextChanged += HolderHeaderViewEditText_TextChanged;

                        DisplayAlias(_holderHeaderView);
                        UpdateAndSetOptionsList();

                        // Removing before adding keeps a single click handler on the row however
                        // many times the header is rebound.
                        _holderHeaderView.ll_green_credentials.Click -= HolderHeaderViewGreenCredentials_CLick;
                        _holderHeaderView.ll_green_credentials.Click += HolderHeaderViewGreenCredentials_CLick;

                        // The background state list drawable's first two children are rounded
                        // after each layout pass to half the row's height, so a 48 px row gets 24
                        // px corners and a 47 px row gets 23 px through integer division; a fresh
                        // copy of the drawable is then set as the background.
                        if (ResourcesHelper.GetDrawable(activity, Resource.Drawable.shape_greencreds_init) is StateListDrawable ellipseDrawable)
                        {
                            if (ellipseDrawable.GetConstantState() is DrawableContainer.DrawableContainerState states)
                            {
                                Drawable[] children = states.GetChildren();

                                if (children != null && children.Length > 1)
                                {
                                    if (children[0] is GradientDrawable pressedState &&
                                        children[1] is GradientDrawable defaultState)
                                    {
                                        _holderHeaderView.ll_green_credentials.ViewTreeObserver.GlobalLayout += (sender, args) =>
                                        {
                                            if (pressedState != null && defaultState != null)
                                            {
                                                pressedState.SetCornerRadius(_holderHeaderView.ll_green_credentials.Height / 2);
                                                defaultState.SetCornerRadius(_holderHeaderView.ll_green_credentials.Height / 2);
                                                _holderHeaderView.ll_green_credentials.SetBackground(states.NewDrawable());
                                            }

                                        };
                                    }
                                }
                            }
                        }

                        // Compared ignoring case against the whole status description, so Ready
                        // For Delivery matches but any longer text does not.
                        const string leavingDelivery = "ready for delivery";
                        if (!string.IsNullOrWhiteSpace(_mailPieces?.Summary?.StatusDescription))
                        { 
                        if (_mailPieces?.Summary?.StatusDescription.Equals(leavingDelivery, StringComparison.OrdinalIgnoreCase) == true)
                        {
                            _holderHeaderView.ll_dog_awareness.Visibility = ViewStates.Visible;

                            _holderHeaderView.ll_dog_awareness.Click -= HolderHeaderViewDogAwareness_Click;
                            _holderHeaderView.ll_dog_awareness.Click += HolderHeaderViewDogAwareness_Click;

                            // Same half-height corner treatment as the green credentials row,
                            // applied to the dog awareness row.
                            if (ResourcesHelper.GetDrawable(activity, Resource.Drawable.shape_dogawareness_init) is StateListDrawable ellipseDrawable2)
                            {
                                if (ellipseDrawable2.GetConstantState() is DrawableContainer.DrawableContainerState states)
                                {
                                    Drawable[] children = states.GetChildren();

                                    if (children != null && children.Length > 1)
                                    {
                                        if (children[0] is GradientDrawable pressedState &&
                                            children[1] is GradientDrawable defaultState)
                                        {
                                            _holderHeaderView.ll_dog_awareness.ViewTreeObserver.GlobalLayout += (sender, args) =>
                                            {
                                                if (pressedState != null && defaultState != null)
                                                {
                                                    pressedState.SetCornerRadius(_holderHeaderView.ll_dog_awareness.Height / 2);
                                                    defaultState.SetCornerRadius(_holderHeaderView.ll_dog_awareness.Height / 2);
                                                    _holderHeaderView.ll_dog_awareness.SetBackground(states.NewDrawable());
                                                }

                                            };
                                        }
                                    }
                                }
                            }

                        }
                        }

                        // When the static flag is on, the logo load starts without being awaited,
                        // so the header finishes binding before the logo arrives.
                        if (TrackAnItemAdapter.SendersLogosEnabled)
                        {
                            GetSenderLogoAsync(resultHeaderHolder, _mailPieces);
                        }
                        else
                        {
                            _holderHeaderView.text_view_sender_name.Visibility = ViewStates.Gone;
                        }

                        // Redraws any stored proof-of-delivery thumbnail into the newly bound
                        // header.
                        LoadPoDThumbnail();
                    }
                    break;

                case Resource.Layout.track_an_item_result_recycleview_holder_events:

                    var eventsHolder = viewHolder as TrackAnItemResultEventsViewHolder;
                    if (eventsHolder != null)
                    {
                        // Position 0 belongs to the header, so it never indexes the events.
                        if (position < 1)
                        {
                            return;
                        }
                        var idx = position - 1;
                        var eventDetail = _mailPieces.Events[idx];

                        // The arrow is reset and tinted red on every bind, and the open state
                        // further down then picks its final image.
                        eventsHolder.iv_down_arrow.SetImageResource(Resource.Drawable.down_arrow_right);
                        eventsHolder.iv_down_arrow.SetColorFilter(ColorHelper.RedHexD40918);
                        eventsHolder.tv_event_name.Text = eventDetail.EventName;
                        eventsHolder.tv_event_date_time.Text = FormatJsonModel.FormatDayDateHour2(eventDetail.EventDateTime);
                        eventsHolder.tv_location.Text = eventDetail.LocationName;

                        // The first event gets a 20 dp bullet and no line above it, and the rest
                        // get a 12 dp grey circle; each size is converted to pixels for the layout
                        // parameters.
                        if (idx == 0)
                        {
                            eventsHolder.top_line.Visibility = ViewStates.Invisible;
                            eventsHolder.iv_status_image.SetImageResource(Resource.Drawable.track_an_item_bulletpoints);
                            eventsHolder.iv_status_image.LayoutParameters.Width = ConvertionHelper.DensityToPixels(activity, 20);
                            eventsHolder.iv_status_image.LayoutParameters.Height = ConvertionHelper.DensityToPixels(activity, 20);
                        }
                        else
                        {
                            eventsHolder.top_line.Visibility = ViewStates.Visible;
                            eventsHolder.iv_status_image.SetImageResource(Resource.Drawable.shape_circle_grey11);
                            eventsHolder.iv_status_image.LayoutParameters.Width = ConvertionHelper.DensityToPixels(activity, 12);
                            eventsHolder.iv_status_image.LayoutParameters.Height = ConvertionHelper.DensityToPixels(activity, 12);
                        }

                        // The last event has no divider or line below it, so with a single event
                        // the top, divider and bottom lines are all hidden.
                        if (idx == (_mailPieces.Events.Count - 1))
                        {
                            eventsHolder.divider_line.Visibility = ViewStates.Invisible;
                            eventsHolder.bottom_line.Visibility = ViewStates.Invisible;
                        }
                        else
                        {
                            eventsHolder.divider_line.Visibility = ViewStates.Visible;
                            eventsHolder.bottom_line.Visibility = ViewStates.Visible;
                        }

                        if (eventDetail.IsOpen)
                        {
                            // Make visible.
                            eventsHolder.ll_secondarylabels.Visibility = ViewStates.Visible;
                            eventsHolder.iv_down_arrow.SetImageResource(Resource.Drawable.down_arrow_up);
                        }
                        else
                        {
                            eventsHolder.ll_secondarylabels.Visibility = ViewStates.Gone;
                            eventsHolder.iv_down_arrow.SetImageResource(Resource.Drawable.down_arrow_right);
                        }
                        
                        //Set the top line height
                        TopLineHeightAdjustment(eventsHolder);
                    }
                    break;
            }
        }
        /// <summary>
        /// Sets the top connector line so it ends level with the middle of the event name, less
        /// half the status image. Example: a name at y 10 inside a right column at y 20, a name
        /// height of 40 and an image height of 24 give 10 + 20 + 20 − 12 = 38 px. Both heights are
        /// halved with integer division and the sum is truncated to int.
        /// </summary>
        private static void TopLineHeightAdjustment(TrackAnItemResultEventsViewHolder eventsHolder)
        {
            // The line height depends on the laid-out positions of the row, so it is computed in a
            // global layout callback. The listener removes itself after its first run.
            EventHandler handler = null;
            handler = (sender, args) =>
            {
                // The handler is removed only while the observer is alive, but the height is set
                // either way.
                var observer = eventsHolder.ItemView.ViewTreeObserver;
                if (observer.IsAlive)
                {
                    observer.GlobalLayout -= handler;
                }
                var linearLayoutRightY = eventsHolder.linear_layout_right.GetY();
                var textViewEventNameY = eventsHolder.tv_event_name.GetY();

                var statusImageHeightHalf = eventsHolder.iv_status_image.Height / 2;
                var textViewEventNameHeightHalf = eventsHolder.tv_event_name.Height / 2;
                int lineHeight = (int)(textViewEventNameY + linearLayoutRightY + textViewEventNameHeightHalf - statusImageHeightHalf);
                var rootParams = eventsHolder.top_line.LayoutParameters;
                rootParams.Height = lineHeight;
                eventsHolder.top_line.LayoutParameters = rootParams;
            };
            eventsHolder.ItemView.ViewTreeObserver.GlobalLayout += handler;
        }
        /// <summary>
        /// Chooses the header illustration and status badge from the lowercased
        /// Summary.StatusCategory. Cases are tried in order, so exact matches such as delivered
        /// come before the substring checks; for example Ready for collection contains ready for
        /// and gets the door icon. A category matching nothing, a null category or a null model
        /// hides the illustration.
        /// </summary>
        public void GetDrawableResourceId()
        {
            
            if (_mailPieces != null)
            {
                if (_mailPieces.Summary?.StatusCategory != null)
                {
                    const string packageDelivered = "delivered";
                    const string packageCollected = "collected";
                    const string readyForPickup = "ready for";
                    const string gotIt = "got it";
                    const string expectingIt = "expecting it";
                    const string leftAtDepot = "left";
                    // The guard cases test the original category ignoring case, which agrees with
                    // the lowercased switch value; the left check matches any category containing
                    // that word.
                    switch (_mailPieces.Summary?.StatusCategory?.ToLower())
                    {
                        case packageDelivered:
                            LoadImageWithId(Resource.Drawable.track_result_package_generic_icon, Resource.Drawable.rounded_delivered_header, deliveredOrCollected: true);
                            break;
                        case packageCollected:
                            LoadImageWithId(Resource.Drawable.track_result_package_generic_icon, Resource.Drawable.rounded_delivered_header, deliveredOrCollected: true);
                            break;
                        case string _ when _mailPieces.Summary?.StatusCategory?.Contains(readyForPickup, StringComparison.OrdinalIgnoreCase) == true:
                            LoadImageWithId(Resource.Drawable.track_result_door_off_aviator_icon);
                            break;
                        case "redelivery booked":
                            LoadImageWithId(Resource.Drawable.track_result_door_off_aviator_icon);
                            break;
                        case string _ when _mailPieces.Summary?.StatusCategory?.Contains(gotIt, StringComparison.OrdinalIgnoreCase) == true:
                            LoadImageWithId(Resource.Drawable.track_result_person_with_box);
                            break;
                        case "on its way":
                            LoadImageWithId(Resource.Drawable.track_result_received_at_sorting_office_icon);
                            break;
                        case string _ when _mailPieces.Summary?.StatusCategory?.Contains(expectingIt, StringComparison.OrdinalIgnoreCase) == true:
                            LoadImageWithId(Resource.Drawable.track_an_item_between_country_icon);
                            break;
                        // Cases that pass 0 as the image hide the illustration and show only the
                        // status badge.
                        case string _ when _mailPieces.Summary?.StatusCategory?.Contains(leftAtDepot, StringComparison.OrdinalIgnoreCase) == true:
                            LoadImageWithId(0, Resource.Drawable.rounded_alternativereminded);
                            break;
                        case "in customs":
                        case "delivery attempted":
                        case "pending":
                        case "fee to pay":
                        case "issue in customs":
                            LoadImageWithId(0, Resource.Drawable.rounded_customs);
                            break;
                        case "released from customs":
                        case "item redirected":
                        case "keepsafe":
                        case "request received":
                            LoadImageWithId(0, Resource.Drawable.rounded_incoming);
                            break;
                        case "returned to sender":
                        case "duplicate identified":
                        case "restricted or prohibited contents":
                        case "export cancelled":
                        case "forwarded to returns centre":
                            LoadImageWithId(0, Resource.Drawable.rounded_alternativepending);
                            break;
                        default:
                            _holderHeaderView.iv_track_steps.Visibility = ViewStates.Gone;
                            break;
                    }
                }
                else
                {
                    _holderHeaderView.iv_track_steps.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _holderHeaderView.iv_track_steps.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// A non-zero image id is loaded and the view's height is set from its aspect ratio: a
        /// drawable 200 wide and 100 high gives a ratio of 0.5 and a height of 200 × 0.5 = 100 px,
        /// drawn with FitXy. Image id 0 hides the image. A non-zero badge id goes to the delivered
        /// badge view when deliveredOrCollected is true and to the general badge view otherwise,
        /// hiding the other one; badge id 0 hides only the general badge.
        /// </summary>
        private void LoadImageWithId(int resourceId, int trackstatusid = 0, bool deliveredOrCollected = false)
        {
            if (resourceId != 0)
            {
                var drawable = ContextCompat.GetDrawable(activity, resourceId);
                if (drawable != null)
                {
                    _holderHeaderView.iv_track_steps.SetImageDrawable(drawable);

                    float aspectRatio = (float)drawable.IntrinsicHeight / (float)drawable.IntrinsicWidth;
                    _holderHeaderView.iv_track_steps.SetScaleType(ImageView.ScaleType.FitXy);

                    ViewGroup.LayoutParams lp = _holderHeaderView.iv_track_steps.LayoutParameters;
                    lp.Height = (int)(_holderHeaderView.iv_track_steps.Drawable.IntrinsicWidth * aspectRatio);
                    _holderHeaderView.iv_track_steps.LayoutParameters = lp;
                }
            }
            else
            {
                _holderHeaderView.iv_track_steps.Visibility = ViewStates.Gone;
            }
            if (trackstatusid != 0)
            {
                if (deliveredOrCollected)
                {
                    _holderHeaderView.iv_track_status_delivered.SetImageResource(trackstatusid);
                    _holderHeaderView.iv_track_status_delivered.Visibility = ViewStates.Visible;
                    _holderHeaderView.iv_track_status.Visibility = ViewStates.Gone;
                }
                else
                {
                    _holderHeaderView.iv_track_status.SetImageResource(trackstatusid);
                    _holderHeaderView.iv_track_status.Visibility = ViewStates.Visible;
                    _holderHeaderView.iv_track_status_delivered.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _holderHeaderView.iv_track_status.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Forwards to the green credentials action given to the constructor, if any.
        /// </summary>
        private void HolderHeaderViewGreenCredentials_CLick(object sender, EventArgs e)
        {
            greenCredsAction?.Invoke();
        }

        /// <summary>
        /// Keeps _newAliasStringText current for EditingAliasComplete and shows the clear button
        /// only while the text is not blank.
        /// </summary>
        private void HolderHeaderViewEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Ways to detect for consider 'Send'.
            _newAliasStringText = e.Text.ToString();
            if (string.IsNullOrWhiteSpace(_newAliasStringText))
            {
                _holderHeaderView.image_view_clear.Visibility = ViewStates.Gone;
            }
            else
            {
                _holderHeaderView.image_view_clear.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Emptying the field raises TextChanged, which hides the clear button and makes the
        /// pending alias empty.
        /// </summary>
        private void HolderHeaderViewIVClear_CLick(object sender, EventArgs e)
        {
            _holderHeaderView.edit_text_alias.Text = "";
        }

        /// <summary>
        /// Opened from the error info icon in the Error state, where taps on the alias row itself
        /// are ignored.
        /// </summary>
        private void image_view_alias_error_info_Click(object sender, EventArgs e)
        {
            TooltipDialog.Show(activity, StringResource.oops, StringResource.sorry_we_are_unable_to_update_);
        }

        private void HeaderHolderIVProofOfDelivery_Click(object sender, EventArgs e)
        {
            // Proof-of-delivery taps from the thumbnail and from the options list reach the host
            // with the same id.
            _iRecyclerViewButtonClick.ButtonClick((int)TrackAnItemResultOptions.ProofOfDelivery);
        }
        
        private void HeaderHolderEditText_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Torvarel tracking
            if (e.HasFocus)
            {
                // The analytics view and edit events are sent only when the field gains focus.
                TorvarelHelper.TrackView(activity.Application,TorvarelViewType.TrackAnItem_EditAlias);
                TorvarelHelper.TrackEvent(activity.Application,TorvarelViewType.TrackAnItem_EditAlias.EditEvent);
            }
        }

        private void HeaderHolderEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Any editor action, not only Done, ends editing and dismisses the keyboard.
            EditingAliasComplete();
            KeyboardHelper.DismissKeyboard(activity);
        }

        private void HeaderHolderRelativeLayout_Click(object sender, EventArgs e)
        {
            // Taps are ignored in the Error state; otherwise they advance the alias state, so
            // Complete becomes Editing.
            if (_aliasNameState != AliasNameState.Error)
            {
                UpdateAliasStateFromUserClick();
            }
        }

        private void HeaderHolderImageStatus_Click(object sender, EventArgs e)
        {
            // Forwards the layout id of the status illustration as the action id.
            _iRecyclerViewButtonClick.ButtonClick(Resource.Id.imageview_track_steps); // Uses same Id as iv_track_steps from resource layout.
        }

        private void LoadignErrorHolderBtnLoadingError_Click(object sender, EventArgs e)
        {
            // Forwards the retry button's view id, so the host receives it as a separate action
            // id.
            _iRecyclerViewButtonClick.ButtonClick(loadingErrorHolder.button_loading_error.Id);
        }

        /// <summary>
        /// Called when [list item clicked].
        /// </summary>
        /// <param name="position">The row position.</param>
        void IGenericListAdapter.RowClicked(int position, string title)
        {
            // Maps the row's title back to an action by comparing it with the same resource
            // strings UpdateAndSetOptionsList used. Every action except proof of delivery also
            // passes the mail piece id, and a title that matches none is ignored.
            if (title == StringResource.proof_of_delivery)
            {
                _iRecyclerViewButtonClick.ButtonClick((int)TrackAnItemResultOptions.ProofOfDelivery);
            }
            else if (title == StringResource.change_delivery_options)
            {
                _iRecyclerViewButtonClick.ButtonClick((int)TrackAnItemResultOptions.DeliveryOptions, new[] { _mailPieces.MailPieceId });
            }
            else if (title == StringResource.more_info)
            {
                _iRecyclerViewButtonClick.ButtonClick((int)TrackAnItemResultOptions.MoreInfo, new[] { _mailPieces.MailPieceId });
            }
            else if (title == StringResource.how_was_your_delivery)
            {
                _iRecyclerViewButtonClick.ButtonClick((int)TrackAnItemResultOptions.HowWasYourDelivery, new[] { _mailPieces.MailPieceId });
            }
        }

        // Event handlers triggered from subviews
        #region EventHandlersFromSubViewHolders       
        #region EventsHandlers

        // Event triggering when the keyboard is dismissed.
        // For the edit screen should update on Done.
        // For the display screen should do nothing.
        private void HideKeyboard_Handler(object sender, EventArgs e)
        {
            // Dismisses the keyboard, then finishes editing only if the alias is in the Editing
            // state.
            KeyboardHelper.DismissKeyboard(activity);
            KeyboardHiddenShouldUpdateAlias();
        }

        #endregion

        #endregion

        /// <summary>
        /// Updates tracking adapter option list
        /// </summary>
        private void UpdateAndSetOptionsList()
        {
            // Row order is fixed: proof of delivery if available, more info always, change
            // delivery options if a link was found, and how was your delivery once delivered.
            // Example: a delivered item with proof and no redelivery flag gives proof of delivery,
            // more info and how was your delivery.
            list = new List<GenericListAdapterModel>();


            if (hasProofOfDelivery)
            {
                list.Add(new GenericListAdapterModel() { Title = StringResource.proof_of_delivery, RightIconResourceId = Resource.Drawable.chevron_right_blue });
            }

            list.Add(new GenericListAdapterModel() { Title = StringResource.more_info, RightIconResourceId = Resource.Drawable.chevron_right_blue });

            if (_hasRedeliveryOptions)
            {
                list.Add(new GenericListAdapterModel() { Title = StringResource.change_delivery_options, RightIconResourceId = Resource.Drawable.chevron_right_blue });
            }
            if (TrackingHelper.IsEventDelivered(_mailPieces?.Summary?.LastEventCode))
            {
                list.Add(new GenericListAdapterModel() { Title = StringResource.how_was_your_delivery, RightIconResourceId = Resource.Drawable.chevron_right_blue });
            }

            // A new GenericListAdapter is set each time, with this adapter handling its row
            // clicks; if no header exists yet the rows are built but not shown until the next
            // header bind.
            headerHolder?.rv_options_list?.SetAdapter(new GenericListAdapter(activity, list, this));
        }


        /// <summary>
        /// Stores the bytes; with loadImage false the thumbnail appears only on the next header
        /// bind, which calls LoadPoDThumbnail.
        /// </summary>
        public void SetAndLoadProofOfDeliveryImage(byte[] imgData, bool loadImage = true)
        {
            _imgPoDThumbnail = imgData;
            if (loadImage)
            {
                LoadPoDThumbnail();
            }
        }

        private void LoadPoDThumbnail()
        {
            // Null or empty bytes leave the thumbnail as it is.
            if (_imgPoDThumbnail is {Length: > 0 })
            {
                try
                {
                    // Decodes with 250 and 250 passed to the helper, then draws the bitmap into a
                    // new bitmap of the same size and config as a rectangle with 50 px corners
                    // through a clamped BitmapShader, which rounds the corners.
                    var imgOriginal = ConvertionHelper.ConvertByteArrayToBitmap(_imgPoDThumbnail, 250, 250);
                    if (imgOriginal == null || _holderHeaderView == null)
                    {
                        return;
                    }

                    var imageRounded = Android.Graphics.Bitmap.CreateBitmap(imgOriginal.Width, imgOriginal.Height, imgOriginal.GetConfig());
                    if (imageRounded != null)
                    {
                        var canvas = new Android.Graphics.Canvas(imageRounded);
                        var paint = new Android.Graphics.Paint
                        {
                            AntiAlias = true
                        };
                        paint.SetShader(new Android.Graphics.BitmapShader(imgOriginal, Android.Graphics.Shader.TileMode.Clamp,
                            Android.Graphics.Shader.TileMode.Clamp));

                        canvas.DrawRoundRect(new Android.Graphics.RectF(0, 0, imgOriginal.Width, imgOriginal.Height), 50, 50,
                            paint);

                        // The view update is queued on the main thread, and the thumbnail view
                        // becomes visible only here.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            _holderHeaderView.iv_proof_of_delivery.SetImageBitmap(imageRounded);
                            _holderHeaderView.iv_proof_of_delivery.Visibility = ViewStates.Visible;
                        });

                    }

                }
                catch (Exception e2)
                {
                    // Failures are reported to analytics and the thumbnail stays unchanged.
                    MsAppCentreAnalyticsHelper.TrackException(GetType(), e2, "LoadPoDThumbnail");
                }
            }
        }

        /// <summary>
        /// Looks up logo details for the pre-advice sender through MonkeyCacheTrackAnItem and
        /// writes them to the holder passed in; with no sender name or no details the sender views
        /// are left as they are. A missing logo falls back to a built-in icon, and a blank returned
        /// name hides the name text.
        /// </summary>
        private async void GetSenderLogoAsync(TrackAnItemResultHeaderViewHolder viewHolder, MailPieces model)
        {
            var senderName = GetSenderName(model);

            if(string.IsNullOrEmpty(senderName))
                return;

            var senderLogoDetails = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.ImpersonateBrowserInstance, senderName);
            if (senderLogoDetails != null)
            {
                if(senderLogoDetails.SenderLogo != null)
                {
                    viewHolder.image_view_sender_logo.SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(senderLogoDetails.SenderLogo, 250, 250));
                }
                else
                {
                    viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.ic_singin);
                }

                viewHolder.text_view_sender_name.Text = senderLogoDetails.SenderName;
                viewHolder.text_view_sender_name.Visibility = string.IsNullOrWhiteSpace(senderLogoDetails.SenderName) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        /// <summary>
        /// Returns the pre-advice sender name, or an empty string when the model, its Preadvice or
        /// the name is null or empty.
        /// </summary>
        private string GetSenderName(MailPieces model)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(model?.Preadvice?.SenderName))
            {
                name = model.Preadvice?.SenderName;
            }
            return name;
        }

        /// <summary>
        /// Updates the view model.
        /// </summary>
        /// <param name="mailPiecesParam">The mail pieces parameter.</param>
        public void UpdateMailPiecesModel(MailPieces mailPiecesParam)
        {
            // Clears the loading flag even for null input, so the list leaves the spinner state,
            // while a null model keeps the previous one. Events are sorted by date before the
            // model is stored, and the full refresh rebinds the header and every event row.
            _eventsIsLoading = false;
            if (mailPiecesParam != null)
            {
                mailPiecesParam.Events = TrackingHelper.SortEventsByDate(mailPiecesParam.Events);
                _mailPieces = mailPiecesParam;
            }
            NotifyDataSetChanged();
        }

        public void DisplayDeliveryProofButton()
        {
            // Rebuilds the options list on the created header at once instead of waiting for a
            // rebind.
            hasProofOfDelivery = true;
            UpdateAndSetOptionsList();
        }


        private void SetRedeliveryOption(TrackAnItemResultHeaderViewHolder resultHeaderHolder)
        {

            // Sets the flag when the delivery change link has a non-blank Href; nothing in this
            // class sets it back to false.
            if (!string.IsNullOrWhiteSpace(_mailPieces.Links.DeliveryChangeOption.Href))
            {
                _hasRedeliveryOptions = true;
            }

        }

        #region EditAlias

        /// <summary>
        /// Updates AliasNameState and notifies item at index zero changed.
        /// </summary>
        /// <param name="aliasNameStateParam">The alias name state parameter.</param>
        private void UpdateAliasNameState(AliasNameState aliasNameStateParam)
        {
            // Every state change rebinds the header row on the UI thread so DisplayAlias draws the
            // new state, which lets callers run off the UI thread.
            _aliasNameState = aliasNameStateParam;
            activity.RunOnUiThread(() => NotifyItemChanged(0));
        }

        /// <summary>
        /// Updates the alias name string.
        /// </summary>
        /// <param name="aliasName">Name of the alias.</param>
        public void UpdateAliasNameString(string aliasName)
        {
            // Called by the host after a successful alias save; it moves to Complete with the new
            // text.
            _aliasNameString = aliasName;
            UpdateAliasNameState(AliasNameState.Complete);
        }

        /// <summary>
        /// Updates the alias name error.
        /// </summary>
        /// <param name="aliasError">The alias error.</param>
        public void UpdateAliasNameError(string aliasError)
        {
            // Called by the host when an alias save fails; the Error state shows this text with an
            // info icon.
            _aliasErrorString = aliasError;
            UpdateAliasNameState(AliasNameState.Error);
        }

        /// <summary>
        /// Editings the alias complete.
        /// </summary>
        private void EditingAliasComplete()
        {
            // Blank text asks the host to clear the alias and changed text asks it to save the new
            // one, and both move to Loading until UpdateAliasNameString or UpdateAliasNameError
            // answers. Unchanged text returns to Complete without a request. Example: with the
            // alias Gift, typing Gifts sends Gifts; the comparison is case-sensitive, so gift also
            // counts as a change.
            if (string.IsNullOrWhiteSpace(_newAliasStringText))
            {
                UpdateAliasNameState(AliasNameState.Loading);
                _iRecyclerViewButtonClick.ButtonClick(Resource.Id.action_edit_item_nickname, new[] { string.Empty });
            }
            else if (!_aliasNameString.Equals(_newAliasStringText))
            {
                UpdateAliasNameState(AliasNameState.Loading);
                _iRecyclerViewButtonClick.ButtonClick(Resource.Id.action_edit_item_nickname, new[] { _newAliasStringText });
            }
            else
            {
                UpdateAliasNameState(AliasNameState.Complete);
            }
        }

        /// <summary>
        /// Keyboards the hidden should update alias.
        /// </summary>
        private void KeyboardHiddenShouldUpdateAlias()
        {
            // AliasNameState is in Editing state, complete.
            if (_aliasNameState == AliasNameState.Editing)
            {
                EditingAliasComplete();
            }
        }

        /// <summary>
        /// Hides every alias view first and then shows only those the current state needs, so a
        /// recycled header never mixes views from two states.
        /// </summary>
        private void DisplayAlias(TrackAnItemResultHeaderViewHolder headerHolder)
        {
            headerHolder.edit_text_alias.ClearFocus();
            headerHolder.edit_text_alias.Visibility = ViewStates.Gone;
            headerHolder.text_view_alias_error.Visibility = ViewStates.Gone;
            headerHolder.text_view_alias.Visibility = ViewStates.Gone;
            headerHolder.image_view_edit_alias.Visibility = ViewStates.Gone;
            headerHolder.image_view_alias_error_info.Visibility = ViewStates.Gone;
            headerHolder.image_view_clear.Visibility = ViewStates.Gone;
            headerHolder.progress_bar_alias_loading.Visibility = ViewStates.Gone;
            switch (_aliasNameState)
            {
                case AliasNameState.Loading:
                    // With the alias visible, the pending text appears with a progress bar;
                    // otherwise the generic label appears without one.
                    if (_isAliasVisible)
                    {
                        headerHolder.text_view_alias.Text = _newAliasStringText;
                        headerHolder.text_view_alias.Visibility = ViewStates.Visible;
                        headerHolder.progress_bar_alias_loading.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        headerHolder.text_view_alias.Text = StringResource.your_item;
                        headerHolder.text_view_alias.Visibility = ViewStates.Visible;
                        headerHolder.progress_bar_alias_loading.Visibility = ViewStates.Gone;
                    }
                    break;
                case AliasNameState.Complete:
                    headerHolder.text_view_alias.Text = _aliasNameString;
                    headerHolder.text_view_alias.Visibility = ViewStates.Visible;
                    headerHolder.image_view_edit_alias.Visibility = ViewStates.Visible;
                    headerHolder.image_view_clear.Visibility = ViewStates.Gone;
                    // A blank alias is shown as the styled your-item text instead.
                    if (string.IsNullOrWhiteSpace(_aliasNameString))
                    {
                        FontHelper.SetStyle(activity, headerHolder.text_view_alias, StringResource.your_item , FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
                    }
                    break;
                case AliasNameState.Editing:
                    // Setting the text raises TextChanged, so _newAliasStringText starts equal to
                    // the current alias and ending the edit without changes returns to Complete;
                    // the cursor is then placed at the end.
                    headerHolder.edit_text_alias.Text = _aliasNameString;
                    headerHolder.edit_text_alias.Visibility = ViewStates.Visible;
                    KeyboardHelper.Show(activity, headerHolder.edit_text_alias);
                    headerHolder.edit_text_alias.SetSelection(headerHolder.edit_text_alias.Text.Length);
                    headerHolder.image_view_edit_alias.Visibility = ViewStates.Gone;
                    headerHolder.image_view_clear.Visibility = (string.IsNullOrEmpty(headerHolder.edit_text_alias.Text)) ? ViewStates.Gone : ViewStates.Visible;
                    headerHolder.image_view_clear.ContentDescription = StringResource.clear + AccessibilityResource.button;
                    break;
                case AliasNameState.Error:
                    headerHolder.text_view_alias_error.Text = _aliasErrorString;
                    headerHolder.text_view_alias_error.Visibility = ViewStates.Visible;
                    headerHolder.image_view_alias_error_info.Visibility = ViewStates.Visible;
                    headerHolder.image_view_clear.Visibility = ViewStates.Gone;
                    headerHolder.image_view_alias_error_info.ContentDescription = StringResource.more_info + AccessibilityResource.button;
                    break;
            }
        }

        /// <summary>
        /// Updates the alias state from user click.
        /// </summary>
        private void UpdateAliasStateFromUserClick()
        {
            // Only Complete and Error react: Complete opens the editor, and Error retries through
            // EditingAliasComplete with the last typed text.
            switch (_aliasNameState)
            {
                case AliasNameState.Loading:
                    break;
                case AliasNameState.Complete:
                    UpdateAliasNameState(AliasNameState.Editing);
                    break;
                case AliasNameState.Editing:
                    // There is nothing to happen here as you cannot tell which view top square has been clicked.
                    break;
                case AliasNameState.Error:
                    EditingAliasComplete();
                    break;
            }
        }
        #endregion

        public void FreeMemoryLeaks()
        {
            // Removes the handlers this adapter attached to the base class event and to the stored
            // holders, then clears the event list and drops the model.
            if (HideKeyboardHandler != null)
            {
                HideKeyboardHandler -= HideKeyboard_Handler;
            }
            if (headerHolder != null)
            {
                headerHolder.relative_layout_alias.Click -= HeaderHolderRelativeLayout_Click;
                headerHolder.edit_text_alias.EditorAction -= HeaderHolderEditText_EditorAction;
                headerHolder.edit_text_alias.FocusChange -= HeaderHolderEditText_FocusChange;
                headerHolder.iv_proof_of_delivery.Click -= HeaderHolderIVProofOfDelivery_Click;
            }

            if (loadingErrorHolder != null)
                loadingErrorHolder.button_loading_error.Click -= LoadignErrorHolderBtnLoadingError_Click;

            if (_holderHeaderView != null)
            {
                _holderHeaderView.image_view_clear.Click -= HolderHeaderViewIVClear_CLick;
                _holderHeaderView.edit_text_alias.TextChanged -= HolderHeaderViewEditText_TextChanged;
                _holderHeaderView.ll_green_credentials.Click -= HolderHeaderViewGreenCredentials_CLick;
                _holderHeaderView.ll_dog_awareness.Click -= HolderHeaderViewDogAwareness_Click;
            }
            _mailPieces?.Events?.Clear();
            _mailPieces = null;
        }

        /// <summary>
        /// Forwards to the dog awareness action given to the constructor, if any.
        /// </summary>
        private void HolderHeaderViewDogAwareness_Click(object sender, EventArgs e)
        {
            dogAwarenessClick?.Invoke();
        }
    }
}
