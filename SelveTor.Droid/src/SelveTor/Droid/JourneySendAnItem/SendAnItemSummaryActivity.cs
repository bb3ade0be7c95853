using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// The order so far, one card for each detail with a button back to the step that sets it.
    /// Confirm goes on to the first step still to be done, or to confirming the order.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemSummaryActivity : SendAnItemBaseActivity
    {
        private SendAnItemSummaryAdapter adapter;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_OrderSummary;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_summary);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // OnResume refills this adapter, so it must be built here, as OnCreate always runs
            // before OnResume.
            adapter = new SendAnItemSummaryAdapter(GetSummaryItems());
            recyclerView.SetAdapter(adapter);

            var buttonConfirm = FindViewById<ButtonPrimary>(Resource.Id.button_confirm);
            buttonConfirm.Text = StringResource.confirm_your_order;
            buttonConfirm.Click += ConfirmClick;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The cards are made again, as any step opened from here may have changed them.
            adapter.UpdateModelList(GetSummaryItems());
        }

        private List<SendAnItemSummaryItem> GetSummaryItems()
        {
            var viewType = TorvarelViewType.SendAnItem_OrderSummary;
            // The collection counts as booked only when it was started from this journey and still
            // awaits payment. Then its card reopens the address step to amend it; otherwise the
            // card opens the step that arranges a new one.
            var collectionBooked = ConsumerCollectionProgressModel.Instance.IsComingFromSendAnItemJourney && ConsumerCollectionProgressModel.Instance.CollectionPendingPayment != null;

            var collectionActions = collectionBooked
                ? Edit<ConsumerCollectionsAddressActivity>(viewType.ReturnToArrangeCollectionDetailsEvent, StringResource.amend)
                : Edit<SendAnItemConsumerCollectionsActivity>(viewType.ReturnToArrangeCollectionDetailsEvent, StringResource.arrange_collection);
            var serviceActions = Edit<SendAnItemStep4Activity>(viewType.ReturnToWhenShouldItArriveEvent);
            var recipientActions = Edit<SendAnItemStep5Activity>(viewType.ReturnToRecipientsDetailsEvent);

            // One action list goes to each card, in the order the helper takes them. The same
            // service list is passed three times and the recipient list twice, so those cards all
            // open the same step.
            return SendAnItemSummaryHelper.PopulateCards(
                collectionActions,
                Edit<SendAnItemStep1Activity>(viewType.ReturnToItemDetailsEvent),
                Edit<SendAnItemStep2Activity>(viewType.ReturnToWhatSizeIsYourItemEvent),
                serviceActions,
                serviceActions,
                serviceActions,
                recipientActions,
                recipientActions,
                Edit<SendAnItemStep6Activity>(viewType.ReturnToSendersDetailsEvent),
                Edit<SendAnItemStep7Activity>(viewType.ReturnToEnterBillingDetailsEvent));
        }

        /// <summary>
        /// One button that records the event and then opens step T from this screen. With no name
        /// given, the button reads as the edit label.
        /// </summary>
        private List<CardAction> Edit<T>(TorvarelEventType torvarelEvent, string name = null)
        {
            return new List<CardAction>
            {
                new CardAction
                {
                    Name = name ?? StringResource.edit,
                    Action = () =>
                    {
                        TorvarelHelper.TrackEvent(Application, torvarelEvent);
                        TransitionHelper.StartActivity<T>(this, thisViewType);
                    }
                }
            };
        }

        /// <summary>
        /// Confirm goes to the first step still to be done: recipient, then sender, then billing.
        /// </summary>
        private void ConfirmClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderSummary.ConfirmYourOrderEvent);

            var progress = SendAnItemProgressModel.Instance;
            if (!progress.RecipientCompleted)
            {
                TransitionHelper.StartActivity<SendAnItemStep5Activity>(this, thisViewType);
            }
            else if (!progress.SenderCompleted)
            {
                TransitionHelper.StartActivity<SendAnItemStep6Activity>(this, thisViewType);
            }
            else if (!progress.BillingCompleted || !SendAnItemStep7Activity.TransactionCreated || SendAnItemProgressModel.PaymentPendingTransactionModel == null)
            {
                // The shipment is made, or made again, at the billing step.
                TransitionHelper.StartActivity<SendAnItemStep7Activity>(this, thisViewType);
            }
            else
            {
                TransitionHelper.StartActivity<SendAnItemConfirmActivity>(this, thisViewType);
            }
        }
    }
}
