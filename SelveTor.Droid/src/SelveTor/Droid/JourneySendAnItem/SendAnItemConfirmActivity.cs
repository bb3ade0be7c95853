using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.WorldPay;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// The last check before paying: who the item goes to and from, and the price. Continue makes
    /// the transaction for the shipment (and a collection booked with it) and opens the payment
    /// page, or the result straight away when there is nothing to pay.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class SendAnItemConfirmActivity : SendAnItemBaseActivity, INetworkAndHttpClient<TransactionsResponseModel>
    {
        private CheckboxPrimary cbTerms;
        private ButtonPrimary buttonPay;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_ConfirmDetails;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_confirm);

            new CustomToolbar(this, StringResource.send_an_item);
            footer = new Footer(this, thisViewType);

            var progress = SendAnItemProgressModel.Instance;

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.confirm_final_details, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_recipient), $"{StringResource.recipient_details}\n{SendAnItemHelper.GetFormattedAddress(SendAnItemAddressType.Recipient, progress)}", FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_sender), $"{StringResource.sender_details}\n{SendAnItemHelper.GetFormattedAddress(SendAnItemAddressType.Sender, progress)}", FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_total), $"{progress.ShippingServiceDisplayName}\n{GetTotalPrice()}", FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            cbTerms = FindViewById<CheckboxPrimary>(Resource.Id.cb_terms);
            cbTerms.Text = $"{StringResource.i_confirm_i_have_read_and_}{StringResource.terms_and_conditions}";
            // buttonPay is assigned below. The lambda reads it only when the box changes, which is
            // after OnCreate has run.
            cbTerms.CheckedChange += (sender, e) => buttonPay.Enabled = cbTerms.Checked;

            buttonPay = FindViewById<ButtonPrimary>(Resource.Id.button_pay);
            buttonPay.Text = StringResource.continue_;
            // The button starts in step with the box, which also covers a box that is already
            // checked.
            buttonPay.Enabled = cbTerms.Checked;
            buttonPay.Click += PayClick;
        }

        /// <summary>
        /// The postage, with the price of a collection booked with the item.
        /// </summary>
        private static string GetTotalPrice()
        {
            // The total is converted to decimal so the collection price can be added exactly. For
            // example, 3.20 postage plus a 1.00 collection gives 4.20.
            var total = (decimal)SendAnItemProgressModel.Instance.TotalPrice;
            var collection = ConsumerCollectionProgressModel.Instance;
            // This is the same condition as in PayClick, so the price shown covers what the
            // transaction will charge.
            if (collection.IsComingFromSendAnItemJourney && collection.CollectionPendingPayment != null)
            {
                total += collection.GetCollectionTotalPrice();
            }

            // A total of zero or less is shown as free, not as a price.
            return total > 0 ? Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign(total) : StringResource.free;
        }

        private void PayClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_ConfirmDetails.ContinueToPayEvent);

            // Null means the shipment has not been made yet.
            var transaction = SendAnItemProgressModel.PaymentPendingTransactionModel;
            if (transaction == null)
            {
                // The shipment has not been made (or has changed since): the billing step makes it.
                TransitionHelper.StartActivity<SendAnItemStep7Activity>(this, thisViewType);
                return;
            }

            var collection = ConsumerCollectionProgressModel.Instance;
            // This is assigned on every click, so a collection id left from an earlier attempt is
            // replaced or cleared. When present, the collection is paid in the same transaction.
            transaction.CollectionIdentifiers = collection.IsComingFromSendAnItemJourney && collection.CollectionPendingPayment != null
                ? new List<string> { collection.CollectionPendingPayment.CollectionId }
                : null;

            // The client id is read from the key chain under this fixed name.
            var clientId = new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key;
            new HttpClientRequestTransactions(this, BaseHelper.CreateHttpHelperModel(this, clientId)).StartRequest_GetTransactions(transaction);
        }

        void INetworkAndHttpClient<TransactionsResponseModel>.Success(TransactionsResponseModel model)
        {
            // This is stored before the branch, so it is set whichever screen comes next.
            SendAnItemProgressModel.Instance.TransactionIdentifier = model.TransactionIdentifier;

            if (!string.IsNullOrEmpty(model.HostedPaymentUrl))
            {
                var intent = new Intent(this, typeof(SendAnItemWorldPayActivity));
                // The hosted payment URL goes through WorldPayHelper before it is opened.
                intent.PutExtra(SendAnItemWorldPayActivity.WorldPayUri, WorldPayHelper.GetWorldPayUrl(model.HostedPaymentUrl));
                TransitionHelper.StartActivity(this, intent, thisViewType);
            }
            else
            {
                // Nothing to pay: the order is complete as it is.
                var intent = new Intent(this, typeof(SendAnItemPaymentResultActivity));
                intent.PutExtra(SendAnItemPaymentResultActivity.KeySuccess, true);
                // The result screen opens with no footer.
                TransitionHelper.StartActivity(this, intent, FooterViewType.None);
            }
        }

        void INetworkAndHttpClient<TransactionsResponseModel>.FailedNetwork(NetworkError model)
        {
            // On failure the user stays here and can press Continue again.
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }
    }
}
