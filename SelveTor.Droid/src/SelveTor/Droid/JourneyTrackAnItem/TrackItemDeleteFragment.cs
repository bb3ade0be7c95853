/*
 * Shows a bottom sheet listing tracked mail pieces so the user can pick which ones to delete. The
 * adapter reports each change in selection count to onSelectionChanged, which updates the label,
 * the select-all text, the delete button's enabled state and the allSelected flag. Pressing delete
 * asks for confirmation when everything is selected and then runs DeleteCall. DeleteCall removes
 * stored items locally, soft-deletes the rest through NotificationsManager, and passes the ids
 * that need an API call to the activity callback as one comma-separated string before closing the
 * sheet.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Notification;
using SelveTor.Droid.RecycleView.Adapter;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Google.Android.Material.BottomSheet;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    public class TrackItemDeleteFragment : BottomSheetDialogFragment, TrackAnItemDeleteAdapter.OnDeleteListChangedListener
    {
        /// <summary>
        /// StartTrackingDelete receives comma-joined ids only when at least one selected item was
        /// in the summary response. TrackingDeleteComplete is called after every delete that had a
        /// non-empty selection.
        /// </summary>
        public interface ITrackAnItemActivityCallback
        {
            void StartTrackingDelete(string referenceNumber);
            void TrackingDeleteComplete();
        }

        private View _rootView;
        private TrackItemDeleteFragment deleteFragment;

        private ButtonNoBackground btn_close;
        private ButtonNoBackground btn_select_all;
        private LinearLayout grey_box_container;
        private TextviewPrimary text_select_items;
        private ButtonPrimary btn_delete;
        private LinearLayout ll_delete;

        private RecyclerView recycler_view_main;
        /// <summary>
        /// Used to look up each selected id in DeleteCall; its Count is also the threshold for
        /// treating the selection as "all".
        /// </summary>
        private List<MailPieces> _mailPieces;
        private readonly ITrackAnItemActivityCallback itemActivityCallback;
        /// <summary>
        /// Set only by onSelectionChanged. It decides whether pressing delete first shows the
        /// delete-all confirmation.
        /// </summary>
        private bool allSelected;
        /// <summary>
        /// Created lazily on the first stored item that DeleteCall needs to remove, then reused for
        /// the rest of that and later calls.
        /// </summary>
        private SqlNoTrackingAvailable? sqlNoTrackingAvailable;
        /// <summary>
        /// Entries for deleted items that were not in the summary response are removed from its
        /// MailPieces list during DeleteCall.
        /// </summary>
        private TrackingSummaryApiModel _trackingSummaryApiModel;

        /// <summary>
        /// Only stores the data. Views and the adapter are built later in OnCreateView.
        /// </summary>
        public TrackItemDeleteFragment(List<MailPieces> mailPieces, TrackingSummaryApiModel trackingSummaryApiModel, ITrackAnItemActivityCallback itemActivityCallback)
        {
            this._mailPieces = mailPieces;
            this._trackingSummaryApiModel = trackingSummaryApiModel;
            this.itemActivityCallback = itemActivityCallback;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _rootView = inflater.Inflate(Resource.Layout.fragment_delete_tracked_item_bottomsheet, container, false);

            btn_close = _rootView.FindViewById<ButtonNoBackground>(Resource.Id.btn_close);
            FontHelper.SetStyle(inflater.Context, btn_close, StringResource.close, FontSizeType.Small, FontFaceType.Medium, ColorHelper.RedHexD40918);
            btn_close.ContentDescription = AccessibilityResource.close;
            btn_close.Click += (a, c) => { Dismiss(); };

            grey_box_container = _rootView.FindViewById<LinearLayout>(Resource.Id.grey_box_container);
            grey_box_container.SetBackgroundColor(ColorHelper.RMGreyHexF0F0F0);

            text_select_items = _rootView.FindViewById<TextviewPrimary>(Resource.Id.text_select_items);
            FontHelper.SetStyle(inflater.Context, text_select_items, StringResource.Select_items_to_delete, FontSizeType.Small, FontFaceType.Bold, ColorHelper.BlackHex000000);

            recycler_view_main = _rootView.FindViewById<RecyclerView>(Resource.Id.recycler_view_main);
            recycler_view_main.SetLayoutManager(new LinearLayoutManager(inflater.Context));

            // The adapter gets the same list and reports selection changes back through
            // onSelectionChanged, which keeps the header and buttons in step.
            TrackAnItemDeleteAdapter recyclerAdapter = new TrackAnItemDeleteAdapter(Activity);
            recycler_view_main.SetAdapter(recyclerAdapter);
            recyclerAdapter.UpdateModelList(_mailPieces);
            recyclerAdapter.setOnDeleteListChangedListener(this);

            btn_select_all = _rootView.FindViewById<ButtonNoBackground>(Resource.Id.btn_select_all);
            FontHelper.SetStyle(inflater.Context, btn_select_all, StringResource.select_all, FontSizeType.Small, FontFaceType.Medium, ColorHelper.RedHexD40918);
            // Captured by the click handler and reused across clicks. SelectAllItems reads the
            // current button text and writes the new label into it through ref.
            var buttonText = string.Empty;
            btn_select_all.Click += (a, c) =>
            {
                recyclerAdapter.SelectAllItems(btn_select_all.Text, ref buttonText);
                btn_select_all.Text = buttonText;
            };

            ll_delete = _rootView.FindViewById<LinearLayout>(Resource.Id.ll_delete);
            ll_delete.SetBackgroundColor(ColorHelper.RMGreyHexF0F0F0);

            btn_delete = _rootView.FindViewById<ButtonPrimary>(Resource.Id.btn_delete);
            // Disabled until onSelectionChanged reports at least one selected item.
            btn_delete.Enabled = false;
            btn_delete.Text = StringResource.delete;
            btn_delete.Click += (a, c) =>
            {
                // Only a full selection asks for confirmation; a partial selection is deleted at
                // once.
                if (allSelected)
                {
                    TooltipDialog dialog = new TooltipDialog(RequireActivity(), StringResource.are_you_sure_you_want_to_delete_all_, string.Empty, null, null);
                    dialog.AddPositiveButton(RequireActivity(), StringResource.delete_all_capitals, () =>
                    {
                        DeleteCall(recyclerAdapter);
                    });
                    dialog.AddNegativeButton(RequireActivity(), StringResource.cancel);
                    dialog.Show();
                }
                else
                {
                    DeleteCall(recyclerAdapter);
                }
            };

            return _rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Opens the sheet fully expanded at 95% of screen height, so a 2340 px screen gives
            // (int)2223.0 = 2223 px. Turning off dragging stops the sheet from being swiped down
            // or collapsed.
            if (Dialog is BottomSheetDialog bottomSheetDialog)
            {
                var behavior = bottomSheetDialog.Behavior;
                behavior.State = BottomSheetBehavior.StateExpanded;
                var screenHeight = (int)(Resources.DisplayMetrics.HeightPixels * 0.95);
                var layoutParams = view.LayoutParameters;
                layoutParams.Height = screenHeight;
                view.LayoutParameters = layoutParams;
                behavior.Draggable = false;
            }
        }

        /// <summary>
        /// Does nothing and leaves the sheet open when the adapter's deleteList is null or empty.
        /// Each selected id is matched against _mailPieces by MailPieceId, and ids with no match
        /// are skipped. Each matched item takes one of three routes: stored items are deleted by
        /// SqlId, items not in the summary response are soft-deleted and dropped from the summary
        /// model, and all others are soft-deleted and queued for the callback.
        /// </summary>
        private void DeleteCall(TrackAnItemDeleteAdapter recyclerAdapter)
        {
            var mailpieceIdsToDelete = string.Empty;

            if (recyclerAdapter.deleteList is {} && recyclerAdapter.deleteList.Any())
            {
                foreach (var mailpieceId in recyclerAdapter.deleteList)
                {
                    var mailPieceIndex = _mailPieces?.FirstOrDefault(x => x.MailPieceId == mailpieceId);
                    if (mailPieceIndex is not null)
                    {
                        if (mailPieceIndex.IsSqlItem)
                        {
                            // SQL Items don't make API calls to stop tracking
                            if (sqlNoTrackingAvailable == null)
                            {
                                sqlNoTrackingAvailable = new SqlNoTrackingAvailable();
                            }
                            sqlNoTrackingAvailable.Delete(mailPieceIndex.SqlId);
                        }
                        else
                        {
                            // No id is collected here, so these items never reach
                            // StartTrackingDelete.
                            if (mailPieceIndex.NotInSummaryResponse)
                            {
                                // Don't make API call for items not in summary response
                                NotificationsManager.Instance.SoftDelete(mailpieceId);
                                // Remove mail piece from the current _trackingSummaryApiModel
                                var mailPiece = _trackingSummaryApiModel?.MailPieces?.SingleOrDefault(x =>
                                    x.MailPieceId is not null && x.MailPieceId.Equals(mailPieceIndex.MailPieceId));
                                if (mailPiece is not null)
                                {
                                    _trackingSummaryApiModel?.MailPieces?.Remove(mailPiece);
                                }
                            }
                            else
                            {
                                // Item in summary response - soft delete it locally
                                NotificationsManager.Instance.SoftDelete(mailpieceId);
                                // Each id is followed by a comma, so ids A and B build "A,B,",
                                // which the TrimEnd below turns into "A,B".
                                mailpieceIdsToDelete += mailPieceIndex.MailPieceId + ",";
                            }
                        }

                        // Delete 1st/2nd class items from SQL table
                        if (TrackingHelper.IsFirstOrSecondClass(mailPieceIndex))
                        {
                            if (sqlNoTrackingAvailable == null)
                            {
                                sqlNoTrackingAvailable = new SqlNoTrackingAvailable();
                            }
                            sqlNoTrackingAvailable.DeleteIfExists(mailPieceIndex.MailPieceId);
                        }
                    }
                }

                mailpieceIdsToDelete = mailpieceIdsToDelete.TrimEnd(',');

                // Skipped when every selected item was handled locally, which leaves the string
                // empty.
                if (!string.IsNullOrWhiteSpace(mailpieceIdsToDelete))
                {
                    itemActivityCallback?.StartTrackingDelete(mailpieceIdsToDelete);
                }

                // Runs even when no ids were sent, so the activity is told that deletion finished
                // whenever the selection was non-empty.
                itemActivityCallback?.TrackingDeleteComplete();
                Dismiss();
            }
        }

        public void ShowTrackItemDelete()
        {
            if (deleteFragment == null)
            {
                deleteFragment = new TrackItemDeleteFragment(_mailPieces,_trackingSummaryApiModel, itemActivityCallback);
            }
        }

        /// <summary>
        /// With 5 mail pieces, a count of 0 resets to the prompt and disables delete, a count of 3
        /// shows "3 selected", and a count of 5 shows the all-selected text with "deselect all".
        /// Calls made before OnCreateView has set text_select_items are ignored.
        /// </summary>
        public void onSelectionChanged(int selectedCount)
        {
            if (text_select_items is { })
            {
                if (selectedCount == 0)
                {
                    text_select_items.Text = StringResource.Select_items_to_delete;
                    allSelected = false;
                    btn_select_all.Text = StringResource.select_all;
                    btn_delete.Enabled = false;
                }
                else if (selectedCount >= _mailPieces.Count)
                {
                    text_select_items.Text = StringResource.all_selected;
                    allSelected = true;
                    btn_select_all.Text = StringResource.deselect_all;
                    btn_delete.Enabled = true;
                }
                else
                {
                    text_select_items.Text = selectedCount.ToString() + " " + StringResource.selected;
                    allSelected = false;
                    btn_select_all.Text = StringResource.select_all;
                    btn_delete.Enabled = true;
                }
            }
        }
    }
}
