/*
 * Shows the order confirmation screen of the send-an-item flow. From it the user can open the
 * shipping label PDF, get a QR code, find a drop-off point, and book or view a collection. On
 * creation it copies identifiers and recipient details from the shared SendAnItemProgressModel
 * singleton, builds the option cards and the collection button, and then requests the transaction
 * status. Each web request is given the activity itself as its callback, and the explicit
 * interface implementations at the end receive the status, label or QR code response. The status
 * response sets shipmentStatus and shipmentIdentifier, which the label and QR requests depend on,
 * while the label and QR results are cached in fields so later taps reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.RecycleView.Adapter;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.JourneyMyHistory;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SendAnItemOrderConfirmationActivity : BaseActivity,
        Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<SendAnItemTransactionsIdentifierModel>,
        Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentLabelModel>,
        Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentQRCodeModel>
    {
        /// <summary>
        /// Guards OnCreate so the initial status request is started at most once for this instance.
        /// </summary>
        bool FirstLoad = true;
        private LinearLayout ll_root;
        private ButtonPrimary button_collection;
        private EventHandler collectionClickHandler;
        /// <summary>
        /// Client key read from the key chain in OnCreate; every request built in this class passes
        /// it to BaseHelper.CreateHttpHelperModel, so it must be set before any request starts.
        /// </summary>
        private string clientKeySendAnItem;

        /// <summary>
        /// Static, so the value is shared by all instances of this activity. If the progress model
        /// has an empty identifier, the value left by an earlier instance stays in use.
        /// </summary>
        static string shippingServiceIdentifier;
        private string transactionIdentifier;
        private string shipmentIdentifier;
        /// <summary>
        /// Status string such as "Completed" or "Processing". It starts from the progress model and
        /// is overwritten only when a transaction status response arrives; the label, QR and
        /// collection taps branch on it.
        /// </summary>
        private string shipmentStatus;
        /// <summary>
        /// Cache for the QR code returned by the QR request; once set, SaveQrCode shows the action
        /// dialog without another request.
        /// </summary>
        private string base64EncodedQrCode;
        private string recipientFirstName;
        private string recipientLastName;
        private string recipientPostcode;

        /// <summary>
        /// Cache for the label PDF; once filled, PrintLabel shows it again without a new request.
        /// </summary>
        private byte[] pdfLabelBinary;

        /// <summary>
        /// No view is tracked on render; OnResume tracks SendAnItem_OrderConfirmation explicitly
        /// instead.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            clientKeySendAnItem = new KeyChainHelper().GetKeyChainValue("Send an item").Key;

            SetContentView(Resource.Layout.activity_send_an_item_order_confirmation);

            new CustomToolbar(this, StringResource.send_an_item, StringResource.your_label, ShowTooltip);

            footer = new Footer(this, thisViewType);
            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_print_save), StringResource.print_your_label_or_save_,
                Library.SelveTor.Portable.Enums.FontSizeType.Body, Library.SelveTor.Portable.Enums.FontFaceType.Light, ColorHelper.DarkGreyHex6C6C6C);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_choose_options), StringResource.choose_options,
              Library.SelveTor.Portable.Enums.FontSizeType.Secondary, Library.SelveTor.Portable.Enums.FontFaceType.Medium, ColorHelper.DarkGreyHex6C6C6C);

            // These values come from the singleton progress model filled by earlier steps of the
            // journey; RecipientAddressDetails is dereferenced without a check.
            transactionIdentifier = SendAnItemProgressModel.Instance.TransactionIdentifier;
            shipmentIdentifier = SendAnItemProgressModel.Instance.ShipmentIdentifier;
            shipmentStatus = SendAnItemProgressModel.Instance.ShipmentStatus;
            recipientFirstName = SendAnItemProgressModel.Instance.RecipientAddressDetails.FirstName;
            recipientLastName = SendAnItemProgressModel.Instance.RecipientAddressDetails.LastName;
            recipientPostcode = SendAnItemProgressModel.Instance.RecipientAddressDetails.Postcode;

            // Only a non-empty identifier overwrites the static field, so an empty one keeps any
            // earlier value.
            if (!string.IsNullOrEmpty(SendAnItemProgressModel.Instance.ShippingServiceIdentifier))
            {
                shippingServiceIdentifier = SendAnItemProgressModel.Instance.ShippingServiceIdentifier;
            }

            ButtonPrimary buttonFindNearestDropOff = FindViewById<ButtonPrimary>(Resource.Id.button_find_nearest_drop_off);
            buttonFindNearestDropOff.Text = StringResource.find_nearest_drop_off;
            buttonFindNearestDropOff.Click += ButtonFindNearestDropOffClick;
            // The drop-off button is made Invisible rather than Gone when there is no shipping
            // service identifier, so it still takes its space in the layout.
            buttonFindNearestDropOff.Visibility = string.IsNullOrEmpty(shippingServiceIdentifier) ? ViewStates.Invisible : ViewStates.Visible;

            button_collection = FindViewById<ButtonPrimary>(Resource.Id.button_collection);

            // Cards and the collection button are set up before the status request starts, so the
            // screen is usable while that request is pending.
            InitCards();
            InitCollectionButton();

            if (FirstLoad)
            {
                FirstLoad = false;
                StartTransactionsIdentifier();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            TorvarelHelper.TrackView(Application, TorvarelViewType.SendAnItem_OrderConfirmation);
        }

        private void InitCollectionButton()
        {
            // The button is shown only when the progress model says the service is eligible for
            // collection; otherwise its layout visibility is left as it is until a status response
            // calls BookCollection or ViewCollection.
            if (SendAnItemProgressModel.Instance.ShippingServiceIsEligibleForCollection)
            {
                button_collection.Visibility = ViewStates.Visible;

                // The text reads "view collection details" only when the collection progress model
                // says the user came from this journey and a paid collection exists. A null
                // Instance makes both checks false, so the button reads "book a collection".
                if (ConsumerCollectionProgressModel.Instance?.IsComingFromSendAnItemJourney == true && ConsumerCollectionProgressModel.Instance?.PaidCollection != null)
                {
                    button_collection.Text = StringResource.view_collection_details;
                }
                else
                {
                    button_collection.Text = StringResource.book_a_collection;
                }

                // Placeholder handler until the status response arrives. A "Completed" status does
                // nothing here, because after a completed lookup BookCollection or ViewCollection
                // replaces this handler. "Processing" offers a retry, and any other status re-runs
                // the lookup.
                SetCollectionClick((a, c) =>
                {
                    switch (shipmentStatus)
                    {
                        case "Completed":
                            break;
                        case "Processing":
                            AlertDialog.Builder alert = AlertHelper.GetDialog(this, null, StringResource.your_payment_is_still_processing);
                            AlertHelper.SetPositiveButton(alert, StringResource.try_again, StartTransactionsIdentifier);
                            AlertHelper.SetNegativeButton(alert, StringResource.cancel, null);
                            AlertHelper.Show(this, alert);
                            break;
                        default:
                            StartTransactionsIdentifier();
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// Detaches the previous handler before attaching the new one, so each tap runs only the
        /// latest handler. Without this, the placeholder from InitCollectionButton and the book or
        /// view handler would both fire.
        /// </summary>
        private void SetCollectionClick(EventHandler handler)
        {
            if (collectionClickHandler != null)
            {
                button_collection.Click -= collectionClickHandler;
            }
            collectionClickHandler = handler;
            button_collection.Click += handler;
        }

        private void ButtonFindNearestDropOffClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderConfirmation.FindNearestDropOffEvent);

            Intent intent = new Intent(this, typeof(DropOffActivity));
            // Passes the static shipping service identifier and the fixed caller name
            // "SendActivity" to the drop-off screen.
            intent.PutExtra(DropOffActivity.ShippingServiceIdentifier, shippingServiceIdentifier);
            intent.PutExtra(DropOffActivity.CallingActivityName, "SendActivity");
            TransitionHelper.StartActivity(this, intent, thisViewType);
        }

        /// <summary>
        /// Rewires the collection button to start a booking for the given shipment, or hides it
        /// when the shipment is not eligible for collection.
        /// </summary>
        private void BookCollection(ShipmentResponseModel shipment)
        {
            if (shipment.ShippingServiceIsEligibleForCollection)
            {
                // The empty string stays only when there is no package. Otherwise the first
                // non-empty of TrackingNumber then IndiciaId is trimmed: TrackingNumber "" and
                // IndiciaId " AB12 " gives "AB12". If both are empty, FirstOrDefault yields null
                // and the value becomes null.
                var trackingNumberOrIndiciaId = "";
                var package = shipment.Packages?.FirstOrDefault();
                if (package != null)
                {
                    trackingNumberOrIndiciaId = new[]
                    {
                        package.TrackingNumber, package.IndiciaId
                    }.FirstOrDefault(x => !string.IsNullOrEmpty(x))?.Trim();
                }

                if (button_collection.Visibility == ViewStates.Gone)
                {
                    button_collection.Visibility = ViewStates.Visible;
                }
                button_collection.Text = StringResource.book_a_collection;
                SetCollectionClick((a, c) =>
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderConfirmation.ArrangeCollectionEvent);
                    // Resets the collection progress model before the collection journey starts
                    // and marks it as not coming from this journey. This is the flag
                    // InitCollectionButton reads to choose the button text.
                    ConsumerCollectionProgressModel.Pack();
                    ConsumerCollectionProgressModel.Instance.IsComingFromSendAnItemJourney = false;
                    Intent intent = new Intent(this, typeof(ConsumerCollectionsWeightActivity));
                    intent.PutExtra("TrackingNumberOrIndiciaId", trackingNumberOrIndiciaId);
                    TransitionHelper.StartActivity(this, intent, thisViewType);
                });
            }
            else
            {
                button_collection.Visibility = ViewStates.Gone;
            };
        }

        /// <summary>
        /// Rewires the collection button to open the first existing collection. A null or empty
        /// list leaves the button unchanged.
        /// </summary>
        private void ViewCollection(List<CollectionResponseModel> collections)
        {
            var collection = collections?.FirstOrDefault();
            if (collection != null)
            {
                // The id is read now and captured by the click handler, so later changes to the
                // list do not affect what the tap opens.
                var collectionId = collection.CollectionId;
                if (button_collection.Visibility == ViewStates.Gone)
                {
                    button_collection.Visibility = ViewStates.Visible;
                }
                button_collection.Text = StringResource.view_collection_details;
                SetCollectionClick((a, c) =>
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderConfirmation.ViewCollectionEvent);
                    Intent intent = new Intent(this, typeof(ConsumerCollectionsMyCollectionActivity));
                    intent.PutExtra("CollectionId", collectionId);
                    TransitionHelper.StartActivity(this, intent, thisViewType);
                });
            }
        }

        private void InitCards()
        {
            // Card order matters: the label card is index 0 and the QR card index 1, because the
            // removal below deletes by index.
            List<Card> cards = new List<Card>
            {
                new Card
                {
                    Description = StringResource.view_your_label_and_print_at_home,
                    Action = OnPrintLabelSelected
                },
                new Card
                {
                    Description = StringResource.get_your_qr_code_to_scan_,
                    Action = OnSaveQrCodeSelected
                }
            };

            // When SendAnItemHelper.HideQRCode is true for the current progress model, the QR card
            // at index 1 is dropped and only the label card is shown.
            if (SendAnItemHelper.HideQRCode(Library.SelveTor.Portable.Models.SendAnItem.SendAnItemProgressModel.Instance))
            {
                cards.RemoveAt(1);
            }

            RecyclerView recyclerView = FindViewById<RecyclerView>(Resource.Id.rv_shipping_option);
            SendActivityLabelCardViewAdapter adapter = new SendActivityLabelCardViewAdapter(cards);
            LinearLayoutManager layoutManager = new LinearLayoutManager(this);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetAdapter(adapter);
        }

        private void OnSaveQrCodeSelected()
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderConfirmation.SaveQrCodeEvent);
            SaveQrCode();
        }

        private void OnPrintLabelSelected()
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_OrderConfirmation.PrintYourLabelEvent);
            PrintLabel();
        }

        private void ShowTooltip()
        {
            TooltipDialog.Show(this, StringResource.your_label_will_expire_, StringResource.eg_if_you_buy_);
        }

        /// <summary>
        /// Each call builds a new request object with this activity as the callback. The response
        /// arrives in the matching Success or FailedNetwork implementation below.
        /// </summary>
        private void StartTransactionsIdentifier()
        {
            new HttpClientRequestSendAnItemTransactionsIdentifier(this, BaseHelper.CreateHttpHelperModel(this, clientKeySendAnItem))
                .StartTransactionsIdentifier(transactionIdentifier);
        }

        /// <summary>
        /// Uses shipmentIdentifier, which may have been replaced by the identifier from the latest
        /// completed status response.
        /// </summary>
        private void StartShipmentLabel()
        {
            new HttpClientRequestSendAnItemShipmentLabel(this, BaseHelper.CreateHttpHelperModel(this, clientKeySendAnItem))
                .StartShipmentLabel(shipmentIdentifier);
        }

        private void StartShipmentQrCode()
        {
            new HttpClientRequestSendAnItemShipmentQRCode(this, BaseHelper.CreateHttpHelperModel(this, clientKeySendAnItem))
                .StartShipmentQRCode(shipmentIdentifier);
        }

        /// <summary>
        /// Lets the user pick between saving and printing the cached QR code. QRCodeDialog gets
        /// false from the save button and true from the print button, along with the recipient name
        /// and postcode.
        /// </summary>
        private void DisplayChooseActionDialog()
        {
            AlertDialog.Builder alert = AlertHelper.GetDialog(this, null, StringResource.choose_an_action);
            AlertHelper.SetPositiveButton(alert, StringResource.save_to_camera_roll,
                () =>
                {
                    new QRCodeDialog(false, SupportFragmentManager, base64EncodedQrCode, recipientFirstName, recipientLastName, recipientPostcode);
                });
            AlertHelper.SetNegativeButton(alert, StringResource.print,
                () =>
                {
                    new QRCodeDialog(true, SupportFragmentManager, base64EncodedQrCode, recipientFirstName, recipientLastName, recipientPostcode);
                });
            AlertHelper.Show(this, alert, null, true);
        }

        public override void OnBackClicked()
        {
            TorvarelHelper.TrackBackButton();

            Intent intent = new Intent(this, typeof(SendAnItemStep1Activity));
            // NewTask with ClearTask clears the existing task, so back restarts the journey at
            // step 1 instead of returning through earlier screens.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            TransitionHelper.StartActivity(this, intent, thisViewType);
        }

        /// <summary>
        /// Uses the cached QR code when present. Otherwise it fetches the code only for a
        /// "Completed" status, offers a retry of the status lookup while "Processing", and re-runs
        /// the lookup for any other status. The user must tap again after a lookup to actually
        /// fetch the code.
        /// </summary>
        private void SaveQrCode()
        {
            if (!string.IsNullOrWhiteSpace(base64EncodedQrCode))
            {
                DisplayChooseActionDialog();
            }
            else
            {
                switch (shipmentStatus)
                {
                    case "Completed":
                        StartShipmentQrCode();
                        break;
                    case "Processing":
                        AlertDialog.Builder alert = AlertHelper.GetDialog(this, null, StringResource.your_payment_is_still_processing);
                        AlertHelper.SetPositiveButton(alert, StringResource.try_again, StartTransactionsIdentifier);
                        AlertHelper.SetNegativeButton(alert, StringResource.cancel, null);
                        AlertHelper.Show(this, alert);
                        break;
                    default:
                        StartTransactionsIdentifier();
                        break;
                }
            }
        }

        /// <summary>
        /// Same flow as SaveQrCode, but for the label PDF: the cached bytes are shown directly, and
        /// a "Completed" status triggers the label request.
        /// </summary>
        private void PrintLabel()
        {
            if (pdfLabelBinary != null)
            {
                PDFHelper.ShowPdf(this, pdfLabelBinary, "ShippingLabel.pdf");
            }
            else
            {
                switch (shipmentStatus)
                {
                    case "Completed":
                        StartShipmentLabel();
                        break;
                    case "Processing":
                        AlertDialog.Builder alert = AlertHelper.GetDialog(this, null, StringResource.your_payment_is_still_processing);
                        AlertHelper.SetPositiveButton(alert, StringResource.try_again, StartTransactionsIdentifier);
                        AlertHelper.SetNegativeButton(alert, StringResource.cancel, null);
                        AlertHelper.Show(this, alert);
                        break;
                    default:
                        StartTransactionsIdentifier();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the transaction status response, which is the only place shipmentStatus is
        /// updated after OnCreate.
        /// </summary>
        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<SendAnItemTransactionsIdentifierModel>.Success(SendAnItemTransactionsIdentifierModel model)
        {
            // The status is stored before validation, so even an empty or unknown status replaces
            // the previous one for later taps.
            shipmentStatus = model.Status;

            if (string.IsNullOrWhiteSpace(shipmentStatus))
            {
                AlertHelper.ShowOkDialog(this, string.Empty, StringResource.couldnt_find_the_order_status_);
            }
            else
            {
                switch (shipmentStatus)
                {
                    case "Completed":
                        // Only the first shipment is used. An empty list shows "no shipment",
                        // while a list whose first element is null falls through to the outer
                        // break without any dialog.
                        if (model.Shipments is { Count: > 0 })
                        {
                            var shipment = model.Shipments.FirstOrDefault();
                            if (shipment != null)
                            {
                                // Replaces the identifier used by the label and QR requests with
                                // the one from the server.
                                shipmentIdentifier = shipment.ShipmentIdentifier;

                                // Existing collections take precedence: the button switches to
                                // viewing the first collection, and only without collections does
                                // it offer to book one.
                                if (model.Collections.Any())
                                {
                                    ViewCollection(model.Collections);
                                }
                                else
                                {
                                    BookCollection(shipment);
                                }
                                break;
                            }
                        }
                        else
                        {
                            AlertHelper.ShowOkDialog(this, null, StringResource.no_shipment);
                            break;
                        }
                        break;
                    case "Invalid":
                        AlertHelper.ShowOkDialog(this, null, StringResource.invalid);
                        break;
                    case "Processing":
                        AlertHelper.ShowOkDialog(this, null, StringResource.processing);
                        break;
                    case "PaymentCancelled":
                        AlertHelper.ShowOkDialog(this, null, StringResource.payment_cancelled);
                        break;
                    default:
                        AlertHelper.ShowOkDialog(this, null, StringResource.couldnt_find_the_order_status_);
                        break;
                }
            }
        }

        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentLabelModel>.Success(
            Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentLabelModel model)
        {
            // Caches the PDF bytes before showing them, so PrintLabel can reuse them.
            pdfLabelBinary = model.PdfBinaryData;
            PDFHelper.ShowPdf(this, pdfLabelBinary, "ShippingLabel.pdf");
        }

        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentQRCodeModel>.Success(
            Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentQRCodeModel model)
        {
            // Only the first QR code of the response is kept and cached, then the save or print
            // choice is shown at once.
            base64EncodedQrCode = model.Base64EncodedQrCodes[0];
            DisplayChooseActionDialog();
        }

        /// <summary>
        /// A network failure only shows the error's title and message; the cached fields and status
        /// stay as they were, so the user can tap again to retry.
        /// </summary>
        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<SendAnItemTransactionsIdentifierModel>.FailedNetwork(NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }

        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentLabelModel>.FailedNetwork(
            NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }

        void Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<Library.SelveTor.Portable.Models.WebService.SendAnItemShipmentQRCodeModel>.FailedNetwork(
            NetworkError model)
        {
            AlertHelper.ShowOkDialog(this, model.Title, model.Message);
        }
    }
}
