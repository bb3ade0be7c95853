/*
 * Shared base for the send-an-item screens. It sets the page name "SendAnItem", holds the static
 * address-screen errors and extends the view data. Subclasses switch on extra data by overriding
 * IncludeProductData and IncludeTransactionData. GetViewData then reads the shared
 * SendAnItemProgressModel.Instance at call time, merges product fields, transaction fields or both
 * into the base dictionary, and returns the result of SwapNullValuesWithEmptyString.
 */
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemBase

    public abstract class TorvarelViewTypeSendAnItemBase : TorvarelViewType
    {
        public override string PageApplicationName => "SendAnItem";

        /// <summary>
        /// Field-validation errors of the address screens. They are static because they do not
        /// depend on which address screen shows them: SendAnItem001 and SendAnItem002.
        /// </summary>
        public static NetworkError ErrorInvalidPhone => NetworkError.BuildError("SendAnItem", 1, StringResource.error_please_enter_a_valid_phone_number);
        /// <summary>
        /// Static members cannot read the instance PageApplicationName, so both errors repeat the
        /// literal "SendAnItem". The literal matches the override above only as long as the two
        /// strings are kept equal.
        /// </summary>
        public static NetworkError ErrorInvalidEmail => NetworkError.BuildError("SendAnItem", 2, StringResource.error_invalid_email_address);

        /// <summary>
        /// Both flags default to false. A screen that overrides neither gets only the base view
        /// data, passed through SwapNullValuesWithEmptyString.
        /// </summary>
        public virtual bool IncludeProductData => false;
        public virtual bool IncludeTransactionData => false;

        public override Dictionary<string, object> GetViewData()
        {
            var viewData = base.GetViewData();
            // Product data is written twice. The first copy uses flat productAttributes* keys. The
            // second is transactionProduct, a JSON string of a one-element array holding the same
            // fields, with the attributes nested under productAttributes. In both copies productID
            // and productSKU carry ShippingServiceIdentifier and productQuantity is 1.
            if (IncludeProductData)
            {
                var instance = SendAnItemProgressModel.Instance;
                var additionalViewData = new Dictionary<string, object>
                {
                    {"productID", instance.ShippingServiceIdentifier},
                    {"productName", instance.ShippingServiceDisplayName},
                    {"productSKU", instance.ShippingServiceIdentifier},
                    {"productCategory", "Online Postage"},
                    {"productSubcategory", "N/A"},
                    {"productMerchandise", "N/A"},
                    {"productPrice", instance.TotalPrice},
                    {"productQuantity", 1},
                    {"productAttributesDestination", instance.CountryCode},
                    {"productAttributesCompensation", instance.CompensationAmount},
                    {"productAttributesFormat", instance.PackageFormatDisplayName},
                    {"productAttributesService", instance.ShippingServiceDisplayName},
                    {"productAttributesWeight", SendAnItemHelper.GetWeightKey(instance.Weight) ?? ""},
                    {"transactionProduct", JsonConvert.SerializeObject(new[]
                    {
                        new Dictionary<string, object>
                        {
                            {"productID", instance.ShippingServiceIdentifier},
                            {"productName", instance.ShippingServiceDisplayName},
                            {"productSKU", instance.ShippingServiceIdentifier},
                            {"productCategory", "Online Postage"},
                            {"productSubcategory", "N/A"},
                            {"productMerchandise", "N/A"},
                            {"productPrice", instance.TotalPrice},
                            {"productQuantity", 1},
                            {"productAttributes", new Dictionary<string, object>
                            {
                                {"Destination", instance.CountryCode},
                                {"Compensation", instance.CompensationAmount},
                                {"Format", instance.PackageFormatDisplayName},
                                {"Service", instance.ShippingServiceDisplayName},
                                {"Weight", SendAnItemHelper.GetWeightKey(instance.Weight) ?? ""}
                            }}
                        }}
                    )}
                };
                // In both copies the weight falls back to "" when GetWeightKey returns null.
                // MergeWith performs the merge into viewData, so it decides which side wins if a
                // key is already present.
                viewData.MergeWith(additionalViewData);
            }
            // This block is independent of the product block. When both flags are true, as on the
            // order-confirmation screen, the product keys are merged first and these second; the
            // two blocks share no key. Currency "GBP", payment type, transaction type and delivery
            // 0.0 are fixed, while ID, total and tax come from the progress model.
            if (IncludeTransactionData)
            {
                var instance = SendAnItemProgressModel.Instance;
                var additionalViewData = new Dictionary<string, object>
                {
                    {"transactionID", instance.TransactionIdentifier},
                    {"transactionTotal", instance.TotalPrice},
                    {"transactionTax", instance.Vat},
                    {"transactionPaymentType", "Credit or Debit Card"},
                    {"transactionCurrency", "GBP"},
                    {"transactionType", "Pay by Card"},
                    {"transactionDelivery", 0.0}
                };
                viewData.MergeWith(additionalViewData);
            }
            return viewData.SwapNullValuesWithEmptyString();
        }
    }

    #endregion TorvarelViewTypeSendAnItemBase

}
