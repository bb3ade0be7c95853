/*
 * Builds the ordered list of cards for a send-an-item summary screen from state held in the shared
 * SendAnItemProgressModel singleton, and from ConsumerCollectionProgressModel for the collection
 * card. PopulateCards receives one action list per card and runs a private step for each card in a
 * fixed order. Each step reads the singletons and appends at most one SendAnItemSummaryItem to the
 * shared list. The weight, size and signature cards are always added, while the others depend on
 * progress flags or non-empty values, so the list length and positions vary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils
{
    public class SendAnItemSummaryHelper
    {
        /// <summary>
        /// Each action list is assigned as-is to the Actions of the card it belongs to. A card that
        /// is skipped simply drops its list. A null list is passed through as a null Actions value.
        /// </summary>
        public static List<SendAnItemSummaryItem> PopulateCards(List<CardAction> collectionActions,
                                                                List<CardAction> itemWeightActions,
                                                                List<CardAction> itemSizeActions,
                                                                List<CardAction> signatureActions,
                                                                List<CardAction> compensationActions,
                                                                List<CardAction> shippingServiceActions,
                                                                List<CardAction> recipientAddressActions,
                                                                List<CardAction> recipientNotificationsActions,
                                                                List<CardAction> senderAddressActions,
                                                                List<CardAction> senderBillingAddressActions)
        {
            List<SendAnItemSummaryItem> summaryItems = new List<SendAnItemSummaryItem>();


            // The call order sets the card order on screen: parcel details first, then the
            // shipping service, then recipient, notification, sender and billing cards.
            AddCollectionDetails(summaryItems, collectionActions);
            AddItemWeightDetails(summaryItems, itemWeightActions);
            AddItemSizeDetails(summaryItems, itemSizeActions);
            AddSignatureDetails(summaryItems, signatureActions);
            AddCompensationDetails(summaryItems, compensationActions);
            AddShippingServiceDetails(summaryItems, shippingServiceActions);

            AddRecipientAddressDetails(summaryItems, recipientAddressActions);
            AddRecipientNotificationDetails(summaryItems, recipientNotificationsActions);
            AddSenderAddressDetails(summaryItems, senderAddressActions);
            AddSenderBillingAddressDetails(summaryItems, senderBillingAddressActions);

            return summaryItems;
        }

        static void AddCollectionDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // No collection card at all when the chosen shipping service can't be collected, so
            // the actions for it are ignored.
            if (!SendAnItemProgressModel.Instance.ShippingServiceIsEligibleForCollection) return;

            // Stays empty if the collection model instance is null, in which case the card is
            // still added with no description.
            var collectionSummary = "";

            var consumerCollectionProgress = ConsumerCollectionProgressModel.Instance;
            if (consumerCollectionProgress != null)
            {
                // A booked collection is shown only when both conditions hold. Otherwise the card
                // prompts the user to book one.
                if (consumerCollectionProgress.IsComingFromSendAnItemJourney &&
                    consumerCollectionProgress.CollectionPendingPayment != null)
                { 
                    var price = consumerCollectionProgress.CollectionPendingPayment.Items.Sum(x => x.ItemPrice);
                    // A positive total is prefixed with a pound sign using default number
                    // formatting. A zero or negative total shows the localized free text instead.
                    var priceFormatted = price > 0 ? $"£{price}" : StringResource.free;
                    // Three lines: the collection id, the date as a two-digit day and full month
                    // name with no year (5 March gives "05 March"), then the price text.
                    collectionSummary = $"{consumerCollectionProgress.CollectionPendingPayment.CollectionId}\n" +
                                        $"{consumerCollectionProgress.CollectionPendingPayment.CollectionDateTime:dd MMMM}\n" +
                                        $"{priceFormatted}";
                }

                else
                {
                    collectionSummary = $"{StringResource.no_collection_booked}\n" +
                                        $"{StringResource.select_to_book_a_collection}";
                }
            }

            summaryItems.Add(new SendAnItemSummaryItem()
            {
                Title = StringResource.collection,
                Description = collectionSummary,
                Actions = actions,
            });
        }

        static void AddItemWeightDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // Unlike most cards, the helper-derived weight key is the title, and the fixed
            // localized text is the description.
            summaryItems.Add(new SendAnItemSummaryItem()
            {
                Title = SendAnItemHelper.GetWeightKey(SendAnItemProgressModel.Instance.Weight),
                Description = StringResource.the_weight_of_the_parcel,
                Actions = actions
            });
        }

        static void AddItemSizeDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // The package format display name is used both as the title and as the input from
            // which the helper builds the maximum-dimension message.
            summaryItems.Add(new SendAnItemSummaryItem()
            {
                Title = SendAnItemProgressModel.Instance.PackageFormatDisplayName,
                Description = SendAnItemHelper.GetPackageMaxDimensionMessage(SendAnItemProgressModel.Instance.PackageFormatDisplayName),
                Actions = actions
            });
        }

        static void AddSignatureDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {

            // Always added, showing localized yes or no from the SignedFor flag.
            summaryItems.Add(new SendAnItemSummaryItem()
            {
                Title = StringResource.requires_signature,
                Description = SendAnItemProgressModel.Instance.SignedFor ? StringResource.yes : StringResource.no,
                Actions = actions
            });
        }

        static void AddCompensationDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // Added only when an amount string is present, and that string is shown unchanged as
            // the description.
            if (!string.IsNullOrEmpty(SendAnItemProgressModel.Instance.CompensationUpToAmount))
            {
                summaryItems.Add(new SendAnItemSummaryItem()
                {
                    Title = StringResource.compensation_amount,
                    Description = SendAnItemProgressModel.Instance.CompensationUpToAmount,
                    Actions = actions
                });
            }
        }

        static void AddShippingServiceDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // A whitespace-only identifier is treated the same as a missing one and skips the
            // card.
            if (string.IsNullOrWhiteSpace(SendAnItemProgressModel.Instance.ShippingServiceIdentifier)) return;

            // The same helper is called twice: with true it returns the service title, and with
            // false the descriptive message.
            summaryItems.Add(new SendAnItemSummaryItem()
            {
                Title = SendAnItemHelper.GetShippingServiceDisplayTitleOrMessage(SendAnItemProgressModel.Instance.ShippingServiceIdentifier, true),
                Description = SendAnItemHelper.GetShippingServiceDisplayTitleOrMessage(SendAnItemProgressModel.Instance.ShippingServiceIdentifier, false),
                Actions = actions,
            });
        }

        static void AddRecipientAddressDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // The recipient card appears only once the recipient step is marked complete. The
            // address text is formatted by the helper for the Recipient type.
            if (SendAnItemProgressModel.Instance.RecipientCompleted)
            {
                summaryItems.Add(new SendAnItemSummaryItem()
                {
                    Title = StringResource.recipient_details,
                    Description = SendAnItemHelper.GetFormattedAddress(SendAnItemAddressType.Recipient, SendAnItemProgressModel.Instance),
                    Actions = actions
                });
            }
        }

        static void AddRecipientNotificationDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // Notifications are shown only for a completed recipient on a service that is signed
            // for, tracked or special delivery. A plain untracked service gets no notification
            // card even with contact details entered.
            if (SendAnItemProgressModel.Instance.RecipientCompleted && (SendAnItemProgressModel.Instance.SignedFor ||
                                                                        SendAnItemProgressModel.Instance.Tracked ||
                                                                        SendAnItemProgressModel.Instance.SpecialDelivery))
            {
                var stringBuilder = new StringBuilder();

                // The description has two lines, email then SMS, each falling back to the
                // localized not-supplied text when blank or whitespace.
                stringBuilder.Append(StringResource.email_address).Append(": ");
                if (!string.IsNullOrWhiteSpace(SendAnItemProgressModel.Instance.RecipientAddressDetails.Email))
                {
                    stringBuilder.Append(SendAnItemProgressModel.Instance.RecipientAddressDetails.Email).Append("\n");
                }

                else 
                {
                    stringBuilder.Append(StringResource.not_supplied).Append("\n");
                }

                stringBuilder.Append(StringResource.sms).Append(":  ");
                // Same fallback as the email line, written as a single conditional. No trailing
                // newline is added, since this is the last line.
                stringBuilder.Append(!string.IsNullOrWhiteSpace(SendAnItemProgressModel.Instance.RecipientAddressDetails.PhoneNumber )? SendAnItemProgressModel.Instance.RecipientAddressDetails.PhoneNumber :StringResource.not_supplied);


                    summaryItems.Add(new SendAnItemSummaryItem()
                {
                    Title = StringResource.recipient_notification,
                    Description = stringBuilder.ToString(),
                    Actions = actions
                });
            }
        }

        static void AddSenderAddressDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // The sender card is added only after the sender step is complete, using the Sender
            // address formatting.
            if (SendAnItemProgressModel.Instance.SenderCompleted)
            {
                summaryItems.Add(new SendAnItemSummaryItem()
                {
                    Title = StringResource.sender_details,
                    Description = SendAnItemHelper.GetFormattedAddress(SendAnItemAddressType.Sender, SendAnItemProgressModel.Instance),
                    Actions = actions
                });
            }
        }

        static void AddSenderBillingAddressDetails(List<SendAnItemSummaryItem> summaryItems, List<CardAction> actions)
        {
            // The billing card is added only after the billing step is complete, using the Billing
            // address formatting.
            if (SendAnItemProgressModel.Instance.BillingCompleted)
            {
                summaryItems.Add(new SendAnItemSummaryItem()
                {
                    Title = StringResource.billing_details,
                    Description = SendAnItemHelper.GetFormattedAddress(SendAnItemAddressType.Billing, SendAnItemProgressModel.Instance),
                    Actions = actions
                });
            }
        }
    }

    /// <summary>
    /// One summary card. Description may hold several lines separated by newline characters, and
    /// Actions is the list handed to PopulateCards for that card.
    /// </summary>
    public class SendAnItemSummaryItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public List<CardAction> Actions { get; set; }
    }
}
