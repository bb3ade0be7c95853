/*
 * Base for the consumer collection pages, which all report under the Collection application name.
 * GetViewData starts from the parent's dictionary, then adds extra data in two optional steps. The
 * first merges a serialized product list built from the items in the shared
 * ConsumerCollectionProgressModel.Instance. The second merges payment totals, but only when the
 * page asks for them and the shared SendTransactionDataToTorvarel flag is set; the flag is then
 * cleared. Null values are swapped for empty strings before the dictionary is returned.
 */
using System.Linq;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public abstract class TorvarelViewTypeConsumerCollectionsBase : TorvarelViewType
{
    public override string PageApplicationName => "Collection";

    /// <summary>
    /// Both switches default to false, so a page adds nothing beyond the base view data unless it
    /// overrides one of them.
    /// </summary>
    public virtual bool IncludeProductData => false;
    public virtual bool IncludeTransactionData => false;

    public override System.Collections.Generic.Dictionary<string, object> GetViewData()
    {
        var baseDictionary = base.GetViewData();

        // Because of the null-conditional chain, a missing model, request model or item list gives
        // null here rather than an exception. That null is still serialized under
        // transactionProduct. The lambda reads collectionsModel.CountryCode, which is reached only
        // when the chain produced items. Each item becomes one entry, so two basket items give a
        // two-entry list, each with SKU COL1 and that item's price, format, weight band and
        // barcode.
        if (IncludeProductData)
        {
            var collectionsModel = ConsumerCollectionProgressModel.Instance;
            var consumerCollectionTransactionProductInfo = collectionsModel?.ConsumerCollectionsRequestModel?.Items
                ?.Select(x => GetTransactionProductEntry(
                    "Courier Collection",
                    "COL1",
                    "Collection Service",
                    price: x.ItemPrice,
                    collectionsModel.CountryCode,
                    packageFormat: x.PackageFormatIdentifier,
                    weightBand: ConsumerCollectionsHelper.GetWeightKey(x.WeightInGrams),
                    uniqueItemIdentifier: x.ItemBarcodeId
                ));

            var addProductData = new System.Collections.Generic.Dictionary<string, object>
            {
                {
                    "transactionProduct", JsonHelper.Serialize(consumerCollectionTransactionProductInfo)
                }
            };

            // The product block is merged before the transaction block, so both can land in the
            // same dictionary when a page enables both.
            baseDictionary.MergeWith(addProductData);
        }

        // Unlike the product step, this step reads Instance without a null check. It also needs
        // the shared flag to be true, not just the page override.
        if (IncludeTransactionData && ConsumerCollectionProgressModel.Instance.SendTransactionDataToTorvarel)
        {
            var collectionsModel = ConsumerCollectionProgressModel.Instance;
            var addTransactionData = GetTransactionData(
                collectionsModel.TransactionIdentifier,
                collectionsModel.GetCollectionTotalPrice());

            baseDictionary.MergeWith(addTransactionData);

            // The flag is cleared after merging, so a later GetViewData call on any collection
            // page leaves the transaction fields out until something sets the flag again.
            ConsumerCollectionProgressModel.Instance.SendTransactionDataToTorvarel = false;
        }

        // The swap runs on the merged result, so nulls coming from the base data or from either
        // added block reach the caller as empty strings.
        return baseDictionary.SwapNullValuesWithEmptyString();
    }

    /// <summary>
    /// One basket item as a transaction product, in the shape the send-an-item pages use.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, object?> GetTransactionProductEntry(string productName, string productSku,
        string productCategory, decimal price, string? destination, string? packageFormat, string? weightBand, string? uniqueItemIdentifier)
    {
        // Quantity is fixed at 1 per item. Both the nested attributes dictionary and the outer
        // entry pass through SwapNullValuesWithEmptyString, so a null destination, format, weight
        // band or item ID is sent as an empty string.
        return new System.Collections.Generic.Dictionary<string, object?>
        {
            {"productName", productName},
            {"productSKU", productSku},
            {"productCategory", productCategory},
            {"productPrice", price},
            {"productQuantity", 1},
            {"productAttributes", new System.Collections.Generic.Dictionary<string, object?>
            {
                {"Destination", destination},
                {"Format", packageFormat},
                {"Weight", weightBand},
                {"ItemID", uniqueItemIdentifier}
            }.SwapNullValuesWithEmptyString()}
        }.SwapNullValuesWithEmptyString();
    }

    /// <summary>
    /// Payment type, currency and transaction type are fixed strings. A null identifier becomes an
    /// empty string, and the total is whatever the caller passes, here GetCollectionTotalPrice.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, object> GetTransactionData(string? transactionIdentifier, decimal transactionTotal)
    {
        return new System.Collections.Generic.Dictionary<string, object>
        {
            {"transactionID", transactionIdentifier ?? string.Empty},
            {"transactionTotal", transactionTotal},
            {"transactionPaymentType", "Credit or Debit Card"},
            {"transactionCurrency", "GBP"},
            {"transactionType", "Pay by Card"}
        };
    }
}
