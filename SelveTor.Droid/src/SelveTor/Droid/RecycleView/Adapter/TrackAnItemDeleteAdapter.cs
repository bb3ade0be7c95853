/*
 * Shows the tracked mail pieces as a checkbox list for choosing which ones to delete.
 * UpdateModelList supplies the rows. Each bind fills a recycled holder with status, name, delivery
 * estimate and service text, then starts a cached sender lookup that writes back only if the
 * holder still shows the same item. Selection is kept in deleteList as mail piece ids. Checkbox
 * changes add or remove ids and report the new count to the registered listener, while
 * SelectAllItems fills or clears the list in one step and rebinds every row to match.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Fragments;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using static Android.Graphics.ColorSpace;
using AView = Android.Views.View;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class TrackAnItemDeleteAdapter : RecyclerViewAdapterBase
    {
        #region Fields

        /// <summary>
        /// Rows in display order. This is null until UpdateModelList runs, and ItemCount reads its
        /// Count directly, so a list must be supplied before the RecyclerView queries the adapter.
        /// </summary>
        List<MailPieces> list;
        /// <summary>
        /// Header holder set from outside the adapter; while it is null, ShowRecentlyTrackedTitle
        /// does nothing.
        /// </summary>
        public TrackAnItemHeaderViewHolder headerHolder;
        /// <summary>
        /// Mail piece ids of the rows ticked for deletion, matched against the tv_MailpieceID text.
        /// The Contains checks in the checkbox handler and the Clear before refilling in
        /// SelectAllItems keep each id in it at most once.
        /// </summary>
        public List<string> deleteList = new List<string>();
        public bool sendFocusToFirstItem = false;

        /// <summary>
        /// Callback for whoever shows the selection total. The checkbox handler passes it
        /// deleteList.Count after each change; SelectAllItems does not call it directly.
        /// </summary>
        public interface OnDeleteListChangedListener
        {
            void onSelectionChanged(int selectedCount);
        }

        OnDeleteListChangedListener onDeleteListChangedListener;
        private string errorLoadingMessage = string.Empty;
        LoadingErrorViewHolder loadingErrorHolder;
        AView view;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the activity in the field inherited from RecyclerViewAdapterBase, which binding
        /// uses for colours and dimensions.
        /// </summary>
        public TrackAnItemDeleteAdapter(Activity activity)
        {
            this.activity = activity;
        }

        #endregion

        public override int ItemCount => list.Count;

        /// <summary>
        /// Every row uses the same layout. The layout resource id doubles as the view type, so
        /// OnCreateViewHolder can inflate it straight from viewType.
        /// </summary>
        public override int GetItemViewType(int position)
        {

            return Resource.Layout.track_an_item_recently_tracked_item;
        }

        /// <summary>
        /// Inflates the row and switches it into delete mode once per holder: checkbox shown, arrow
        /// hidden, delete divider shown, and track divider invisible so that it still takes its
        /// space.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            var height = view.Height;

            // Shows the header's swipe info each time a holder is created; this has no effect
            // until headerHolder is set.
            ShowRecentlyTrackedTitle(true);

            var recentHolder = new TrackAnItemRecentlyTrackedViewHolder(view, activity);
            recentHolder.ll_checkbox.Visibility = ViewStates.Visible;
            recentHolder.iv_arrow.Visibility = ViewStates.Gone;
            recentHolder.viewDividerDelete.Visibility = ViewStates.Visible;
            recentHolder.viewDividerTrack.Visibility = ViewStates.Invisible;

            return recentHolder;
        }

        /// <summary>
        /// Binding runs for every recycled holder, so each branch below sets the views it touches
        /// both ways (shown or hidden) to clear what the previous item left behind.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var recentlyHolder = viewHolder as TrackAnItemRecentlyTrackedViewHolder;
            if (recentlyHolder != null)
            {
                var model = list[position];

                string stringStatus;

                // && binds tighter than ||, so the fallback message is used for SQL items, or when
                // status description, last event time and status category are all blank. Example:
                // IsSqlItem false, both summary fields empty and StatusCategory "Delivered" make
                // this false, and the else branch shows "Delivered".
                if (model.IsSqlItem || (string.IsNullOrWhiteSpace(model?.Summary?.StatusDescription) && string.IsNullOrWhiteSpace(model?.Summary?.LastEventDateTime)) && string.IsNullOrWhiteSpace(model?.StatusCategory))
                {
                    stringStatus = StringResource.unable_to_confirm_the_status_of_your__item;
                }
                else
                {
                    // StatusCategory wins over the summary description. This test is
                    // IsNullOrEmpty, so a whitespace-only category that reached this branch is
                    // still used.
                    if (!string.IsNullOrEmpty(model.StatusCategory))
                    {
                        stringStatus = Utilities.ReplaceUnicodeTrademarks(model.StatusCategory);
                    }
                    else
                    {
                        stringStatus = Utilities.ReplaceUnicodeTrademarks(model.Summary.StatusDescription);
                    }
                }

                // The id field is the key for the rest of the row. The checkbox handler reads it
                // to update deleteList, and GetSenderLogoAsync compares it to spot a recycled
                // holder, so it must be set before either runs.
                recentlyHolder.tv_MailpieceID.Text = model.MailPieceId;

                // A non-blank alias is shown as the visible name; otherwise the mail piece id is
                // used.
                if (string.IsNullOrWhiteSpace(model.Alias))
                    recentlyHolder.text_view_id_or_name.Text = model.MailPieceId;
                else
                    recentlyHolder.text_view_id_or_name.Text = model.Alias;

                // Items not yet opened get the white "newly added" badge and a grey name; visited
                // items hide the badge and use the blue name.
                if (!model.HasBeenVisited)
                {
                    recentlyHolder.ll_newly_added.Visibility = ViewStates.Visible;
                    recentlyHolder.ll_newly_added.SetBackgroundResource(Resource.Drawable.background_track_an_item_recently_tracked_newly_added);
                    recentlyHolder.tv_newly_added.Text = StringResource.newly_added;
                    recentlyHolder.tv_newly_added.SetTextColor(ResourcesHelper.GetColor(activity, Resource.Color.white));
                    recentlyHolder.text_view_id_or_name.SetTextColor(ResourcesHelper.GetColor(activity, Resource.Color.shade_gray));
                }
                else
                {
                    recentlyHolder.text_view_id_or_name.SetTextColor(ResourcesHelper.GetColor(activity, Resource.Color.sub_header_blue));
                    recentlyHolder.ll_newly_added.Visibility = ViewStates.Gone;
                }

                // Delivered items, or those TrackingHelper reports as having no estimate, hide the
                // estimate line; otherwise the text is built from EstimatedDelivery.
                if (TrackingHelper.IsDeliveredOrHasNoEdw(model))
                {
                    recentlyHolder.text_view_delivery_estimate.Visibility = ViewStates.Gone;
                }
                else
                {
                    recentlyHolder.text_view_delivery_estimate.Visibility = ViewStates.Visible;
                    recentlyHolder.text_view_delivery_estimate.Text = TrackingHelper.RefreshItemHistoryEDW(model?.EstimatedDelivery);
                }

                // Resets the logo to the default droplet and hides the sender name before the
                // async lookup, so a recycled holder does not show the previous item's sender
                // while the lookup runs.
                recentlyHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                recentlyHolder.text_view_sender_name.Visibility = ViewStates.Gone;

                // The margins are 0 on the left and the 16dp dimension resource on top, right and
                // bottom; the params object is rebuilt on each bind.
                var paddingtb = (int)ResourcesHelper.GetDimension(activity, Resource.Dimension.margin_16dp);
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                layoutParams.SetMargins(0, paddingtb, paddingtb, paddingtb);

                recentlyHolder.layout_tracking_details.LayoutParameters = layoutParams;

                // Not awaited, so the logo is filled in later. If the holder is rebound to another
                // item before the lookup ends, the result is discarded.
                GetSenderLogoAsync(recentlyHolder, model);

                #region Item Click LIstners

                // Restores the tick from deleteList rather than from the holder, since a recycled
                // holder may last have shown a different item with a different selection.
                if (deleteList.Contains(recentlyHolder.tv_MailpieceID.Text))
                {
                    recentlyHolder.checkbox.Checked = true;
                }
                else
                {
                    recentlyHolder.checkbox.Checked = false;
                }
                // The handler reads tv_MailpieceID when it fires, so it acts on whichever item the
                // holder shows at that moment. Adding and removing are guarded by Contains, so a
                // repeated event leaves deleteList unchanged, but the listener still gets the
                // count. Example: with ids A and B ticked, unticking B removes it and reports 1.
                recentlyHolder.checkbox.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs e)
                {
                    if (e.IsChecked)
                    {
                        if (!deleteList.Contains(recentlyHolder.tv_MailpieceID.Text))
                        {
                            deleteList.Add(recentlyHolder.tv_MailpieceID.Text);
                            recentlyHolder.checkbox.Checked = true;
                            recentlyHolder.checkbox.SetEnableTintColor(true);
                        }
                    }
                    else
                    {
                        if (deleteList.Contains(recentlyHolder.tv_MailpieceID.Text))
                        {
                            deleteList.Remove(recentlyHolder.tv_MailpieceID.Text);
                            recentlyHolder.checkbox.Checked = false;
                            recentlyHolder.checkbox.SetEnableTintColor(false);
                        }
                    }

                    // The listener is optional. Without one, the count is only available through
                    // GetSelectedCount.
                    if (onDeleteListChangedListener != null)
                    {
                        int count = deleteList.Count;
                        onDeleteListChangedListener.onSelectionChanged(count);
                    }

                };
                #endregion


                // First or second class items show the untracked badge and a fixed service label
                // and hide the status line. Other items show their product name when present, plus
                // the bold status worked out above.
                if (TrackingHelper.IsFirstOrSecondClass(model))
                {
                    recentlyHolder.ll_untracked_service.Visibility = ViewStates.Visible;
                    recentlyHolder.ll_untracked_service.SetBackgroundResource(Resource.Drawable.background_track_an_item_recently_tracked_untracked);
                    recentlyHolder.tv_tracking_service.Visibility = ViewStates.Visible;

                    FontHelper.SetStyle(activity, recentlyHolder.tv_untracked_service, StringResource.untracked_service, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
                    FontHelper.SetStyle(activity, recentlyHolder.tv_tracking_service, StringResource.first_or_second_class_item, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

                    recentlyHolder.text_event_status.Visibility = ViewStates.Gone;
                }
                else
                {
                    recentlyHolder.ll_untracked_service.Visibility = ViewStates.Gone;
                    var productName = model?.Summary?.ProductName;
                    if (!string.IsNullOrWhiteSpace(productName))
                    {
                        recentlyHolder.tv_tracking_service.Visibility = ViewStates.Visible;
                        FontHelper.SetStyle(activity, recentlyHolder.tv_tracking_service, productName, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
                    }
                    else
                    {
                        recentlyHolder.tv_tracking_service.Visibility = ViewStates.Gone;
                    }
                    FontHelper.SetStyle(activity, recentlyHolder.text_event_status, stringStatus, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);
                    recentlyHolder.text_event_status.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Returns the preadvice sender name, or an empty string when the model, its preadvice or
        /// the name is null or empty, so callers only need an emptiness check.
        /// </summary>
        string GetSenderName(MailPieces model)
        {
            var senderName = string.Empty;
            if (!string.IsNullOrEmpty(model?.Preadvice?.SenderName))
            {
                senderName = model.Preadvice.SenderName;
            }
            return senderName;
        }
        /// <summary>
        /// Without a sender name, it clears and hides the name and keeps the droplet set during
        /// binding. Otherwise it awaits the cached sender details for that name.
        /// </summary>
        async void GetSenderLogoAsync(TrackAnItemRecentlyTrackedViewHolder viewHolder, MailPieces model)
        {
            var senderName = GetSenderName(model);

            if (string.IsNullOrEmpty(senderName))
            {
                viewHolder.text_view_sender_name.Text = string.Empty;
                viewHolder.text_view_sender_name.Visibility = ViewStates.Gone;
                return;
            }
            var senderDetails = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.ImpersonateBrowserInstance, senderName);
            // The holder may have been rebound during the await. Comparing the id it now shows
            // with this model's id drops results that would land on the wrong row.
            if (viewHolder.tv_MailpieceID.Text != model.MailPieceId)
            {
                return;
            }
            if (senderDetails != null)
            {   
                if (senderDetails.SenderLogo != null)
                {
                    Bitmap bitmap = null;
                    // A logo whose conversion throws, or which converts to null, falls back to the
                    // droplet. The bytes are converted with 250 and 250 as the size arguments.
                    try
                    {
                        bitmap = ConvertionHelper.ConvertByteArrayToBitmap(senderDetails.SenderLogo, 250, 250);
                    }
                    catch (Exception ex)
                    {
                        viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                    }

                    if (bitmap != null)
                    {
                        viewHolder.image_view_sender_logo.SetImageBitmap(bitmap);
                    }
                    else
                    {
                        viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                    }
                }
                else
                {
                    viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                }
                // The sender name is shown only when the lookup returned a non-blank name;
                // otherwise it is emptied and hidden.
                viewHolder.text_view_sender_name.Text = string.IsNullOrWhiteSpace(senderDetails.SenderName) ? string.Empty : senderDetails.SenderName;
                viewHolder.text_view_sender_name.Visibility = string.IsNullOrWhiteSpace(senderDetails.SenderName) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
        

        /// <summary>
        /// Replaces any earlier listener; passing null stops the count callbacks because of the
        /// null check in the checkbox handler.
        /// </summary>
        public void setOnDeleteListChangedListener(OnDeleteListChangedListener listener)
        {
            onDeleteListChangedListener = listener;
        }

        /// <summary>
        /// Shows or hides the header's swipe info wrapper, using Invisible rather than Gone so the
        /// header keeps its height. With an empty (not null) list, it also hides the first
        /// sub-header.
        /// </summary>
        void ShowRecentlyTrackedTitle(bool show)
        {
            if (headerHolder == null)
            {
                return;
            }
            headerHolder.ll_swipe_info_wrapper.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
            if (list?.Count == 0)
            {
                var tv_sub_header1 = headerHolder.ll_swipe_info_wrapper.FindViewById<TextviewPrimary>(Resource.Id.tv_sub_header_1);
                tv_sub_header1.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Keeps a reference to the caller's list, not a copy, then rebinds all rows. Ids already
        /// in deleteList stay ticked if they appear in the new list.
        /// </summary>
        public void UpdateModelList(List<MailPieces> list)
        {
            errorLoadingMessage = string.Empty;
            this.list = list;
            NotifyDataSetChanged();
        }

        public int GetSelectedCount()
        {
            return deleteList.Count;
        }

        /// <summary>
        /// Toggles select-all by comparing the caller's button text. When it equals the
        /// deselect_all string, every id is removed; otherwise deleteList is rebuilt from every
        /// row's id. buttonText receives the label for the next tap and is also returned. Example:
        /// three rows and btnString equal to select_all give three ids and return deselect_all.
        /// </summary>
        public string SelectAllItems(string btnString, ref string buttonText)
        {
            if (btnString == StringResource.deselect_all)
            {
                deleteList.Clear();
                buttonText = StringResource.select_all;
                NotifyDataSetChanged();
            }
            else
            {
                // Clearing first keeps ids unique when some rows were already ticked.
                deleteList.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    deleteList.Add(list[i].MailPieceId);
                }
                buttonText = StringResource.deselect_all;
                // Rebinding updates every checkbox from deleteList; callers can read the new total
                // through GetSelectedCount.
                NotifyDataSetChanged();
            }
            return buttonText;
        }

    }
}
