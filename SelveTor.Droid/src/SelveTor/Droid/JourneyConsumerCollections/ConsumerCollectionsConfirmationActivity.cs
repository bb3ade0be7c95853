/*
 * Shows the summary of a paid consumer collection and lets the user amend it or cancel it for a
 * refund. The screen is filled from the inherited ProgressModelInstance: order details, one row
 * group per item, the booked slot and the address. When the status is Collected or Cancelled, or
 * the cut-off has passed, the action buttons are hidden. While the status is Pending or
 * Processing, a tapped action is pushed onto ActionStack and a details request is sent; its
 * Success callback stores the new status and, once the collection is no longer pending, pops and
 * reruns that action. Cancelling asks for confirmation, then sends a cancel request whose Success
 * callback updates the status label and hides the buttons.
 */
using Android.OS;
using Android.Text;
using AndroidX.AppCompat.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Activities;
using SelveTor.Droid.AppReview;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using AlertHelper = SelveTor.Droid.HelperUI.AlertHelper;
using StringResource = Library.SelveTor.Portable.SharedResources.StringResource;
using View = Android.Views.View;
using Android.App;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace SelveTor.Droid.JourneyConsumerCollections;

/// <summary>
/// Locked to portrait; the soft keyboard starts hidden and the window resizes around it.
/// </summary>
[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.StateHidden | Android.Views.SoftInput.AdjustResize)]
public class ConsumerCollectionsConfirmationActivity : ConsumerCollectionsBaseActivity
                                                        , INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>
                                                        , INetworkAndHttpClient<ConsumerCollectionsResponseModel>
{
    protected override int ContentViewId => Resource.Layout.activity_consumer_collections_Confirmation;
    /// <summary>
    /// Turns the base class's navigate-away warning off for this screen.
    /// </summary>
    protected override bool DisplayWarningOnNavigateAway => false;
    /// <summary>
    /// The view type that is tracked when this screen renders.
    /// </summary>
    public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsYourCollectionOrderSummary;

    //Action stack
    private Stack<Action> ActionStack = new Stack<Action>();
    /// <summary>
    /// Parent of both the Amend and Cancel buttons, so hiding it removes both together.
    /// </summary>
    LinearLayout llActionButtonsWrapper;
    /// <summary>
    /// Cut-off notice; it is styled in OnCreate, but SetActionButtonsVisibility decides whether it
    /// becomes visible.
    /// </summary>
    TextviewPrimary tvCutoffTimeInfo;
    /// <summary>
    /// Written by both Success callbacks with the raw status string, not the formatted one used in
    /// OnCreate.
    /// </summary>
    TextviewPrimary collectionStatus;

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        // The toolbar's tooltip callback opens ShowTooltip.
        new CustomToolbar(this, StringResource.your_collection, string.Empty, ShowTooltip);

        // Order details
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_collection_date), StringResource.collection_details, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_collection_total_price), ConsumerCollectionsHelper.GetDisplayPrice(ProgressModelInstance.GetCollectionTotalPrice()), FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_collection_total_items), ProgressModelInstance.GetCollectionSize(), FontSizeType.Medium, FontFaceType.Light, ColorHelper.WhiteHexFFFFFF);
        // Upper-cased for display only; the stored id itself is left unchanged.
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_collection_referenceId), ProgressModelInstance.PaidCollection.CollectionId.ToUpper(), FontSizeType.Medium, FontFaceType.Light, ColorHelper.WhiteHexFFFFFF);

        collectionStatus = FindViewById<TextviewPrimary>(Resource.Id.tv_collection_status);
        // Only this first render passes the status through the display formatter.
        FontHelper.SetStyle(this, collectionStatus, ConsumerCollectionsHelper.GetFormattedCollectionStatus(ProgressModelInstance.PaidCollection.CollectionStatus), FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

        // Your items will be text
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_your_items_will_be_), StringResource.your_items_will_be_, FontSizeType.Regular, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_make_sure_your_item_is_packaged_securely), StringResource.make_sure_your_item_is_packaged_securely_and_, FontSizeType.Regular, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);

        // Item rows are added to ll_items in the same order as the request model's Items list.
        AddCollectionItems();

        // Your Booked collection slot
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_your_booked_collection_slot), StringResource.your_booked_collection_slot, FontSizeType.Large, FontFaceType.Regular, ColorHelper.GreenHex47831E);
        tvCutoffTimeInfo = FindViewById<TextviewPrimary>(Resource.Id.tv_cutoff_time_info);
        FontHelper.SetStyle(this, tvCutoffTimeInfo, StringResource.sorry_you_cannot_amend_or_cancel_, FontSizeType.Medium, FontFaceType.Light, ColorHelper.BlackHex2A2A2D);

        var collectionDateTime = FindViewById<TextviewPrimary>(Resource.Id.tv_date);
        // Styled with empty text first; the text is then replaced with HTML so that only the label
        // is bold.
        FontHelper.SetStyle(this, collectionDateTime, string.Empty, FontSizeType.Medium, FontFaceType.Light, ColorHelper.BlackHex2A2A2D);
        //Display collection date
        collectionDateTime.TextFormatted = Android.Text.Html.FromHtml($"<b> {StringResource.time}:  </b> {ProgressModelInstance.ConsumerCollectionsRequestModel.CollectionDateTime:dddd dd MMMM}", FromHtmlOptions.ModeLegacy);

        //Address
        var textViewAddress = FindViewById<TextviewPrimary>(Resource.Id.tv_address);
        FontHelper.SetStyle(this, textViewAddress, string.Empty, FontSizeType.Medium, FontFaceType.Light, ColorHelper.BlackHex2A2A2D);
        textViewAddress.Text = ProgressModelInstance.AddressLabel;

        //Action buttons
        llActionButtonsWrapper = FindViewById<LinearLayout>(Resource.Id.ll_action_buttons_wrapper);
        var btnAmend = FindViewById<ButtonSecondary>(Resource.Id.btn_amend);
        btnAmend.Text = StringResource.amend;
        btnAmend.Click += (a, c) =>
        {
            // The event is tracked before AmendCollection runs, so it is recorded even when the
            // amend is blocked or deferred.
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsYourCollectionOrderSummary.AmendYourCollectionEvent);
            AmendCollection();
        };

        var btnCancel = FindViewById<ButtonSecondary>(Resource.Id.btn_cancel);
        btnCancel.Text = StringResource.cancel_and_refund;
        btnCancel.Click += (a, c) =>
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ConsumerCollectionsYourCollectionOrderSummary.CancelAndRefundEvent);
            CancelAndRefund();
        };

        //Show/Hide action buttons
        SetActionButtonsVisibility();

        // Reports a completed story to the review manager each time OnCreate runs.
        AppReviewManager.Instance.StoryCompleted(this);
    }

    /// <summary>
    /// Tooltip whose text carries a "find out more" hyperlink to the consumer collections URL.
    /// </summary>
    private void ShowTooltip()
    {
        TooltipDialog.Show(this,
            null,
            StringResource.you_can_only_amend_,
            HyperlinkHelper.Create(
                StringResource.you_can_only_amend_,
                StringResource.find_out_more,
                ConsumerCollectionsUrl.GetConsumerCollectionsUrl()));
    }

    /// <summary>
    /// Adds three text views per item: the numbered name, the price, and the barcode. The counter
    /// is 1-based. With 3 items, the barcode text of items 1 and 2 ends in " \n", which leaves a
    /// blank line before the next item, while item 3's has no trailing break.
    /// </summary>
    private void AddCollectionItems()
    {
        int counter = 0;
        foreach (var item in ProgressModelInstance.ConsumerCollectionsRequestModel.Items)
        {
            counter++;
            var s = item?.ItemBarcodeId?.ToUpper() + " \n";
            //item name (eg small letter)
            var itemNameTextView = new TextviewPrimary(this);
            FontHelper.SetStyle(this, itemNameTextView, $"{counter}: {item.CollectionTypeDescription}", FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            //Item price (eg £1.50)
            var itemPriceTextView = new TextviewPrimary(this);
            // A price of zero or less shows the "free" text instead of a formatted amount.
            FontHelper.SetStyle(this, itemPriceTextView, item.ItemPrice > 0 ? ConsumerCollectionsHelper.GetDisplayPrice(item?.ItemPrice) : StringResource.free, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            //Barcode Id
            var barcodeIdTextView = new TextviewPrimary(this);
            FontHelper.SetStyle(this, barcodeIdTextView, counter < ProgressModelInstance.ConsumerCollectionsRequestModel.Items.Count ? s : item.ItemBarcodeId?.ToUpper(), FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            // TalkBack reads the barcode out digit by digit rather than as a single number.
            barcodeIdTextView.ContentDescription = TalkBackHelper.ReadNumbersByOne(item.ItemBarcodeId);

            //Add items views to parent view
            var llParent = FindViewById<LinearLayout>(Resource.Id.ll_items);
            llParent.AddView(itemNameTextView);
            llParent.AddView(itemPriceTextView);
            llParent.AddView(barcodeIdTextView);
        }
    }

    /// <summary>
    /// Opens the terms and conditions screen, passing the "book a collection" title under the
    /// "tv_title" extra.
    /// </summary>
    protected override void ShowCollectionTnC()
    {
        var intent = new Intent(this, typeof(ConsumerCollectionsTermsAndConditionsActivity));
        intent.PutExtra("tv_title", Library.SelveTor.Portable.SharedResources.StringResource.book_a_collection);
        StartActivity(intent);
    }

    /// <summary>
    /// Terminal statuses are checked first and return early, so the cut-off notice is never shown
    /// for a Collected or Cancelled collection. For any other status, reaching the cut-off hides
    /// the buttons and shows the notice.
    /// </summary>
    private void SetActionButtonsVisibility()
    {
        if (ProgressModelInstance.PaidCollection.CollectionStatus == "Collected" || ProgressModelInstance.PaidCollection.CollectionStatus == "Cancelled")
        {
            HideActionButtons();
            return;
        }

        if (ProgressModelInstance.HasReachedCollectionCutOffTime())
        {
            HideActionButtons();
            tvCutoffTimeInfo.Visibility = Android.Views.ViewStates.Visible;
        }
    }

    private void HideActionButtons()
    {
        llActionButtonsWrapper.Visibility = Android.Views.ViewStates.Gone;
    }

    /// <summary>
    /// A pending collection is not cancelled right away: this call is stacked and rerun after a
    /// refresh. Otherwise a dialog opens whose Confirm button calls CancelCollection; the negative
    /// button has no callback.
    /// </summary>
    private void CancelAndRefund()
    {
        if (IsCollectionPending())
        {
            ActionStack.Push(() => CancelAndRefund());
            RefreshDetails();
            return;
        }

        var alert = AlertHelper.GetDialog(this, StringResource.you_are_cancelling_your_collection, StringResource.If_you_cancel_this_collection);
        AlertHelper.SetPositiveButton(alert, StringResource.confirm, CancelCollection);
        AlertHelper.SetNegativeButton(alert, StringResource.cancel);
        AlertHelper.Show(this, alert);
    }

    /// <summary>
    /// The cut-off is checked before the pending state, so once the cut-off has passed no refresh
    /// request is sent at all.
    /// </summary>
    private void AmendCollection()
    {
        if (ProgressModelInstance.HasReachedCollectionCutOffTime())
        {
            DisplayCutOffTimeWarning();
            return;
        }

        if (IsCollectionPending())
        {
            ActionStack.Push(() => AmendCollection());
            RefreshDetails();
            return;
        }

        //Open Address page for editing
        TransitionHelper.StartActivity<ConsumerCollectionsAddressActivity>(this, thisViewType, TransitionAnimationType.None);
    }

    /// <summary>
    /// Fetches the current details for the collection id, trimmed, using the key from the "Consumer
    /// Collections" keychain entry. The reply arrives in the ConsumerCollectionsResponseModel
    /// Success or FailedNetwork callback.
    /// </summary>
    private void RefreshDetails()
    {
        var keyChainValue = new KeyChainHelper().GetKeyChainValue("Consumer Collections");
        var model = BaseHelper.CreateHttpHelperModel(this, keyChainValue.Key);
        new HttpClientRequestConsumerCollectionsDetails(this, model).StartRequest_GetById(ProgressModelInstance.PaidCollection.CollectionId.Trim());
    }

    /// <summary>
    /// Exact, case-sensitive comparison against "Pending" and "Processing".
    /// </summary>
    private bool IsCollectionPending()
    {
        return ProgressModelInstance.PaidCollection.CollectionStatus == "Pending"
            || ProgressModelInstance.PaidCollection.CollectionStatus == "Processing";
    }

    /// <summary>
    /// The cut-off is checked again when the user confirms, since time passes while the dialog is
    /// open.
    /// </summary>
    private void CancelCollection()
    {
        if (ProgressModelInstance.HasReachedCollectionCutOffTime())
        {
            DisplayCutOffTimeWarning();
            return;
        }

        var keyChainValue = new KeyChainHelper().GetKeyChainValue("Consumer Collections");
        var model = BaseHelper.CreateHttpHelperModel(this, keyChainValue.Key);
        new HttpClientRequestConsumerCollectionsCancel(this, model).StartRequest_CancelCollection(ProgressModelInstance.PaidCollection.CollectionId);
    }

    private void DisplayCutOffTimeWarning()
    {
        // Pressing OK also hides the action buttons, so the blocked actions cannot be tried again.
        AlertHelper.ShowOkDialog(this, string.Empty, StringResource.sorry_you_cannot_amend_or_cancel_, HideActionButtons);
    }

    /// <summary>
    /// Goes back normally if the user came from the My Collection screen. Otherwise it starts the
    /// main consumer collections screen as clear-single-top.
    /// </summary>
    public override void OnBackClicked()
    {
        if (LastCallerName == nameof(ConsumerCollectionsMyCollectionActivity))
            base.OnBackClicked();
        else
            TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsActivity>(this, thisViewType, TransitionAnimationType.None);
    }

    /// <summary>
    /// Cancel succeeded. The status label and buttons change only after the user dismisses the
    /// confirmation dialog.
    /// </summary>
    void INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>.Success(ConsumerCollectionsCancelResponseModel model)
    {
        AlertHelper.ShowOkDialog(this, StringResource.your_collection_has_been_cancelled, StringResource.if_you_have_paid_a_collection_fee_, () =>
        {
            collectionStatus.Text = model.Status;
            HideActionButtons();
        });

        // The confirmation view is tracked at once, without waiting for the dialog to be
        // dismissed.
        TorvarelHelper.TrackView(Application, TorvarelViewType.ConsumerCollectionsYourCollectionOrderDetailsConfirmCancellation);
    }

    /// <summary>
    /// A failed cancel shows the error's own title and message, and the screen is left as it was.
    /// </summary>
    void INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>.FailedNetwork(NetworkError model)
        => AlertHelper.ShowOkDialog(this, model.Title, model.Message);

    /// <summary>
    /// The new status is stored in the model before IsCollectionPending runs, because that check
    /// reads the model and not the response.
    /// </summary>
    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.Success(ConsumerCollectionsResponseModel model)
    {
        ProgressModelInstance.PaidCollection.CollectionStatus = model.CollectionStatus;
        collectionStatus.Text = model.CollectionStatus;

        // Still pending: the deferred action stays on ActionStack, and the next tap pushes another
        // one.
        if (IsCollectionPending())
        {
            AlertHelper.ShowOkDialog(this, string.Empty, StringResource.your_order_is_still_processing_please_, () => { });
            return;
        }

        // Once the collection is no longer pending, the collection is prepared for editing and the
        // most recent deferred action is rerun. For example, a tap on Cancel while the status was
        // "Processing" that now returns "Booked" runs CancelAndRefund again, which this time opens
        // the confirmation dialog.
        ConsumerCollectionProgressModel.Instance.PrepareCollectionEdit(model);
        ActionStack.Pop()?.Invoke();
    }

    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.FailedNetwork(NetworkError model)
    {
        // A failed details request shows the same "still processing" message, and any stacked
        // action remains.
        AlertHelper.ShowOkDialog(this, string.Empty, StringResource.your_order_is_still_processing_please_, () => { });
    }
}
