/*
 * Shows a postcode search area as the first row. Below it the list holds either address matches
 * (capture mode) or one retrieved address (retrieve mode). Each UpdateModel overload switches the
 * mode, empties the other model, asks for TalkBack focus on the first result and rebuilds the
 * list. A search starts from the find button or the keyboard action: the postcode text is
 * filtered, written back into the input and sent to IRecyclerViewButtonClick. While selection is
 * allowed, tapping a result passes its Id to IAddressFind; when it is not, a long press copies the
 * address instead.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class FindPostcodeAddressAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Optional; when null, row taps do nothing.
        /// </summary>
        private readonly IAddressFind? iPostcodeAnywhere;
        private readonly IRecyclerViewButtonClick iRecyclerViewButtonClick;

        /// <summary>
        /// Only one of captureModel and retrieveModel is in use at a time, chosen by isCapture, and
        /// UpdateModel replaces the unused one with an empty instance.
        /// </summary>
        private AddressFindCaptureModel captureModel;
        private AddressModel retrieveModel;

        /// <summary>
        /// Created by OnCreateViewHolder for row 0 and null until then, so the pass-through methods
        /// below do nothing before the list is first laid out.
        /// </summary>
        private FindPostcodeAddressContentAreaViewHolder? contentAreaViewHolder;

        private bool isCapture = true;

        /// <summary>
        /// Number of rows above the results, subtracted from adapter positions to index
        /// captureModel.Items, e.g. position 3 maps to Items[2].
        /// </summary>
        private readonly int HeaderRow = 1;

        /// <summary>
        /// Set by UpdateModel and cleared once the first result row is bound, so focus moves once
        /// per update and not on every scroll rebind.
        /// </summary>
        private bool sendFocusToFirstItem;

        /// <summary>
        /// Set by AllowSelection: when true a tap selects the row and the arrow shows; when false
        /// taps are ignored and a long press copies the address.
        /// </summary>
        private bool isAllowedSelection = true;

        private readonly bool isTitleVisible = false;
        private readonly string? pageTitle;

        public FindPostcodeAddressAdapter(
            Activity activity,
            IRecyclerViewButtonClick iRecyclerViewButtonClick,
            IAddressFind? iPostcodeAnywhere,
            bool IsTitleVisible = false,
            string? pageTitle = null)
        {
            // activity is declared in the base adapter and is used here for the view holders, text
            // styling, the clipboard and toasts.
            this.activity = activity;
            this.iRecyclerViewButtonClick = iRecyclerViewButtonClick;
            this.iPostcodeAnywhere = iPostcodeAnywhere;
            this.isTitleVisible = IsTitleVisible;
            this.pageTitle = pageTitle;

            captureModel = new AddressFindCaptureModel();
            retrieveModel = new AddressModel();
        }

        public override int ItemCount
        {
            get
            {
                // Capture mode shows every match plus the header, e.g. 5 matches give 6 rows;
                // retrieve mode always shows the header plus exactly one address row, even when
                // its label is null.
                if (isCapture)
                {
                    return captureModel.Items.Count + HeaderRow;
                }
                else
                {
                    return 1 + HeaderRow;
                }
            }
        }

        /// <summary>
        /// The view type is the layout resource id itself, so OnCreateViewHolder can inflate it
        /// directly.
        /// </summary>
        public override int GetItemViewType(int position) => position == 0
                                                            ? Resource.Layout.row_title
                                                            : Resource.Layout.row_address;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                    !.Inflate(viewType, parent, attachToRoot: false);
            switch (viewType)
            {
                case Resource.Layout.row_title:
                    // Replaces any earlier header holder, so the search handlers and the
                    // pass-through methods act on the most recently created header.
                    contentAreaViewHolder = new FindPostcodeAddressContentAreaViewHolder(itemView, HideKeyboardHandler, activity, pageTitle);

                    contentAreaViewHolder.PostCode.Input.EditorAction += EtSearchbarEditorAction;
                    contentAreaViewHolder.PostCode.SetCursorColor(ColorHelper.RedHexD40918);

                    contentAreaViewHolder.btn_find_address.Click += (BtnFindAddressClick);

                    // Title visibility is fixed at construction and applied once for each header
                    // holder created.
                    if (isTitleVisible)
                    {
                        contentAreaViewHolder.PageTitle.Visibility = ViewStates.Visible;
                    } else
                    {
                        contentAreaViewHolder.PageTitle.Visibility = ViewStates.Gone;
                    }

                    return contentAreaViewHolder;

                case Resource.Layout.row_address:
                    var resultsViewHolder = new FindPostcodeAddressResultsViewHolder(activity, itemView);

                    // Reads LayoutPosition when tapped instead of capturing a position now,
                    // because a recycled holder shows a different row later.
                    resultsViewHolder.ll_selector_card.Click += (a, c) =>
                    {
                        if (isAllowedSelection)
                        {
                            if (isCapture)
                            {
                                iPostcodeAnywhere?
                                    .RowSelectedCapture(captureModel
                                                        .Items[resultsViewHolder.LayoutPosition - HeaderRow]
                                                        .Id);
                            }
                            else
                            {
                                iPostcodeAnywhere?
                                    .RowSelectedRetrieve(retrieveModel.Id);
                            }

                        }
                    };

                    resultsViewHolder.ll_selector_card.LongClick += (a, c) =>
                    {
                        if (!isAllowedSelection)
                        {
                            CopyTextToClipBoard(resultsViewHolder);
                        }
                    };

                    return resultsViewHolder;

                default:
                    return null!;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // Row 0 is the header, which is filled by its own holder and needs no binding here.
            if (viewHolder.ItemViewType == Resource.Layout.row_address
                && viewHolder is FindPostcodeAddressResultsViewHolder resultsHolder)
            {
                if (isCapture)
                {
                    // The screen reader text is the address, then the word for button, then
                    // "position of count"; because the header is row 0, position is already
                    // 1-based among the matches, so the first of 4 reads as 1 of 4.
                    resultsHolder.tv_address_1.Text = captureModel.Items[position - HeaderRow].GetAddressHeader();
                    resultsHolder.tv_address_1.ContentDescription = resultsHolder.tv_address_1.Text +
                        TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.button) +
                        position.ToString() +
                        TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.of) +
                        captureModel.Items.Count.ToString();
                    resultsHolder.tv_address_1.Gravity = GravityFlags.Left;

                    resultsHolder.tv_address_2.Visibility = ViewStates.Visible;
                    resultsHolder.tv_address_2.Text = captureModel.Items[position - HeaderRow].GetAddressDetails();
                    resultsHolder.tv_address_2.ContentDescription = resultsHolder.tv_address_2.Text +
                        TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.button) +
                        position.ToString() +
                        TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.of) +
                        captureModel.Items.Count.ToString();
                    resultsHolder.tv_address_2.Gravity = GravityFlags.Left;
                }
                else
                {
                    // In retrieve mode the single row shows the whole label, and FontHelper
                    // receives the full text together with its first line, split on newlines.
                    if (retrieveModel.Label != null)
                    {
                        var separator = '\n';
                        string[] words = retrieveModel.Label.Split(separator);

                        if (words.Length > 0)
                        {
                            FontHelper.SetStyle(activity, resultsHolder.tv_address_1, retrieveModel.Label, FontSizeType.Level05,
                                    FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, words[0], string.Empty);
                        }
                        else
                        {
                            FontHelper.SetStyle(activity, resultsHolder.tv_address_1, retrieveModel.Label, FontSizeType.Level05,
                                    FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, retrieveModel.Label, string.Empty);
                        }

                        // The second line is hidden and the text centred, while capture rows set
                        // both back to visible and left, so a recycled holder is reset in either
                        // mode.
                        resultsHolder.tv_address_2.Visibility = ViewStates.Gone;
                        resultsHolder.tv_address_1.ContentDescription = resultsHolder.tv_address_1.Text;
                        resultsHolder.tv_address_1.Gravity = GravityFlags.Center;
                    }
                }

                // AllowSelection does not refresh the list, so the arrow changes only on the next
                // bind, while the click handlers read the flag at once.
                if (isAllowedSelection)
                    resultsHolder.iv_arrow.Visibility = ViewStates.Visible;
                else
                    resultsHolder.iv_arrow.Visibility = ViewStates.Gone;

                // Position 1 is the first result row under the header.
                if (position == 1 && sendFocusToFirstItem)
                {
                    sendFocusToFirstItem = false;
                    TalkBackHelper.SendFocus(resultsHolder.ll_selector_card);
                }
            }
        }

        private void CopyTextToClipBoard(FindPostcodeAddressResultsViewHolder resultsHolder)
        {
            var clipboard = (Android.Content.ClipboardManager)activity.GetSystemService(Context.ClipboardService)!;
            // The first argument is the clip's label; only tv_address_1 is copied, so in capture
            // mode the details line is not included.
            var clip = ClipData.NewPlainText("Android Clipboard", resultsHolder.tv_address_1.Text);
            clipboard.PrimaryClip = clip;

            Toast.MakeText(activity, StringResource.address_copied_to_clipboard, ToastLength.Short)?.Show();
        }

        public void UpdateModel(AddressFindCaptureModel captureModel)
        {
            // Emptying the retrieve model here, and the capture model in the other overload, keeps
            // the unused model from holding old results.
            retrieveModel = new AddressModel();
            isCapture = true;

            sendFocusToFirstItem = true;
            this.captureModel = captureModel;
            // A full refresh is used because switching mode changes both the row count and the row
            // content.
            NotifyDataSetChanged();
        }

        public void UpdateModel(AddressModel retrieveModel)
        {
            captureModel = new AddressFindCaptureModel();
            isCapture = false;

            sendFocusToFirstItem = true;
            this.retrieveModel = retrieveModel;
            NotifyDataSetChanged();
        }

        public void DisplaySearchLimit(bool updateSearchCounter) => contentAreaViewHolder?.DisplaySearchLimit(updateSearchCounter);

        public void ShowResultsText() => contentAreaViewHolder?.ShowResultsText();

        public void HideResultText() => contentAreaViewHolder?.HideResultsText();

        public void AllowSelection(bool isAllowedSelection) => this.isAllowedSelection = isAllowedSelection;

        private void FindAddress()
        {
            // The null-forgiving operator holds because FindAddress is reached only from handlers
            // attached to a header holder. The filtered text is written into the input before
            // PostCode.Value is read again for the request.
            contentAreaViewHolder!.PostCode.Input.Text =
                FindAddressPostcodeHelper.FilterAddressOfInvalidCharacters(
                contentAreaViewHolder.PostCode.Value);
            // The search bar's view Id tells the listener where the request came from, and the
            // postcode is the only argument.
            iRecyclerViewButtonClick
                .ButtonClick(contentAreaViewHolder.et_searchbar.Id,
                new[] { contentAreaViewHolder.PostCode.Value });
        }

        internal View? GetSearchbar() => contentAreaViewHolder?.et_searchbar;

        internal View? GetLimitMessageTextView() => contentAreaViewHolder?.tv_limit_message;

        private void BtnFindAddressClick(object sender, EventArgs e) => FindAddress();

        private void EtSearchbarEditorAction(object sender, TextView.EditorActionEventArgs e) => FindAddress();
    }
}
