/*
 * Builds the analytics view data for redelivery pages. It starts from the base view data and, when
 * enabled, merges in a serialized product entry and conversion fields, both read from the shared
 * RedeliveryInflightProgressModel.Instance. Subclasses shape the output only through the four
 * virtual flags. Selection and attribute data default to following IncludeProductData, and
 * conversion data stays off unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public abstract class TorvarelViewTypeRedeliveryInflightTopLevelBase : TorvarelViewType
    {
        /// <summary>
        /// Used for both the delivery date and the conversion date, with the invariant culture so
        /// the calendar and digits don't follow the device culture.
        /// </summary>
        private const string dateFormat = "dd-MM-yyyy";

        public virtual bool IncludeProductData { get { return true; } }
        /// <summary>
        /// These two flags default to IncludeProductData, so overriding only that flag switches all
        /// three together. They have an effect only while IncludeProductData is true, because
        /// otherwise the whole product block is skipped.
        /// </summary>
        public virtual bool IncludeProductDataSelection { get { return IncludeProductData; } }
        public virtual bool IncludeProductDataAttributes { get { return IncludeProductData; } }

        public virtual bool IncludeConversionData
        {
            get { return false; }
        }

        public override Dictionary<string, object> GetViewData()
        {
            var data = base.GetViewData();

            if (IncludeProductData)
            {
                var progressModel = RedeliveryInflightProgressModel.Instance;

                // conversionProduct holds a JSON string of a one-element array. The Where filters
                // drop null values before serializing, so with selection off there are no
                // productID, productSubcategory or serviceName keys, and with attributes off there
                // is no productAttributes key, rather than keys holding null. An unset
                // DeliveryDate, the DateTime default, becomes an empty string, which is kept.
                var productArrayData = new Dictionary<string, object>
                {
                    ["conversionProduct"] = JsonHelper.Serialize(new Dictionary<string, object>[] {
                        new Dictionary<string, object>()
                        {
                            { "productSKU", progressModel.MailPieceId },
                            { "productCategory", "Inflight Redelivery" },
                            { "productQuantity", "1" },
                            { "productID", IncludeProductDataSelection ? progressModel.OptionType : null },
                            { "productSubcategory", IncludeProductDataSelection ? progressModel.InflightOptionGroupPrefix ?? null : null },
							{ "productAttributes", !IncludeProductDataAttributes ? null :
								new Dictionary<string, object>()
                                {
                                    { "serviceName", !IncludeProductDataSelection ? null : progressModel?.Summary?.ProductName },
									{ "lastOptionRequest", progressModel.LastOption },
									{ "deliveryDate", progressModel.DeliveryDate != default ? progressModel.DeliveryDate.ToString(dateFormat, CultureInfo.InvariantCulture) : string.Empty }
								}
								.Where(x => x.Value != null)
								.ToDictionary(x => x.Key, x => x.Value)
								.SwapNullValuesWithEmptyString()
							}
                        }.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value).SwapNullValuesWithEmptyString()
                    })
                };
                var productData = productArrayData.SwapNullValuesWithEmptyString();
                data.MergeWith(productData);
            }

            // The conversion date is the current local time on the device, in the same
            // day-month-year form; it is not the delivery date.
            if (IncludeConversionData)
            {
                var progressModel = RedeliveryInflightProgressModel.Instance;
                var conversionData = new Dictionary<string, object>
                {
                    ["conversionDate"] = DateTime.Now.ToString(dateFormat, CultureInfo.InvariantCulture),
                    ["conversionType"] = "Delivery Change",
                    ["conversionId"] = progressModel.MailPieceId
                };

                data.MergeWith(conversionData.SwapNullValuesWithEmptyString());
            }
            return data.SwapNullValuesWithEmptyString();
        }
    }
}
