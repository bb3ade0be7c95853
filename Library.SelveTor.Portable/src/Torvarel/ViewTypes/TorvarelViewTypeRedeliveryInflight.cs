/*
 * View types for changing an in-flight delivery. They share the application name
 * "ChangeDeliveryOption" and one GetViewData override. That override reads the shared
 * RedeliveryInflightProgressModel.Instance and adds a JSON "conversionProduct" entry, plus
 * conversion fields when enabled. Four virtual flags let each screen choose how much product data
 * to include and whether this view completes a conversion. The thank-you screens turn conversion
 * on, which also resets the progress model after its data has been read.
 */
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class TorvarelViewTypeRedeliveryInflightBase : TorvarelViewType
	{
		public override string PageApplicationName => "ChangeDeliveryOption";

		/// <summary>
		/// Master switch for the product block. The selection and attributes flags follow it unless
		/// a subclass overrides them.
		/// </summary>
		public virtual bool IncludeProductData => true;

		public virtual bool IncludeProductDataSelection => IncludeProductData;

		public virtual bool IncludeProductDataAttributes => IncludeProductData;

		/// <summary>
		/// Off by default; only the thank-you screens turn it on.
		/// </summary>
		public virtual bool IncludeConversionData => false;

        public override Dictionary<string, object> GetViewData()
        {
            // The base data comes first, and the redelivery entries are merged into it.
            var javascript = base.GetViewData();

			if (IncludeProductData)
			{
				// The model is a shared instance, so every view reads the same in-progress
				// redelivery state.
				var redeliveryProgress = RedeliveryInflightProgressModel.Instance;

				var product = new Dictionary<string, object>
				{
					{ "productSKU", redeliveryProgress.MailPieceId },
					{ "productCategory", "Inflight Redelivery" },
					{ "productQuantity", "1" },
				};
				// When selection is off, these values are null and are removed by the null filter
				// at the array build, so the keys do not appear at all.
				product.Add("productID", IncludeProductDataSelection ? redeliveryProgress.OptionType : null);
				product.Add("productSubcategory", IncludeProductDataSelection ? redeliveryProgress.InflightOptionGroupPrefix : null);

				// This stays null when attributes are off, so the productAttributes key is dropped
				// later by the same null filter.
				Dictionary<string, object> productAttributes = null;
				if (IncludeProductDataAttributes)
				{
					// Entries whose value is null are removed. An unset DeliveryDate becomes an
					// empty string rather than null, so the deliveryDate key survives. On the
					// already-submitted screen, selection is off, so serviceName is null and
					// dropped, leaving lastOptionRequest and deliveryDate.
					productAttributes = new Dictionary<string, object>
					{
						{ "serviceName", IncludeProductDataSelection ? redeliveryProgress?.Summary?.ProductName : null },
						{ "lastOptionRequest", redeliveryProgress.LastOption },
						{ "deliveryDate", (redeliveryProgress.DeliveryDate != default(DateTime)) ? redeliveryProgress.DeliveryDate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) : string.Empty },
					}.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value);
				}
				product.Add("productAttributes", productAttributes);

				// Null values are removed here, and the one-element array is serialised to a JSON
				// string. On PostcodeCheck or DisplayOptions, for example, productID,
				// productSubcategory and productAttributes are dropped, leaving only productSKU,
				// productCategory and productQuantity, provided MailPieceId is not null.
				var conversionProduct = new[]
				{
					product.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value)
				};

				javascript.MergeWith(new Dictionary<string, object>
				{
					 { "conversionProduct", JsonConvert.SerializeObject(conversionProduct) },
				});
			}

			if (IncludeConversionData)
			{
				// This runs after the product block has already read the same model in this call.
				var redeliveryProgress = RedeliveryInflightProgressModel.Instance;

				javascript.MergeWith(new Dictionary<string, object>
				{
					{ "conversionDate", DateTime.Now.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture) },
					{ "conversionType", "Delivery Change" },
					{ "conversionId", redeliveryProgress.MailPieceId },
				});

				// Reset comes after both blocks have read the model. Product and conversion data
				// in this call therefore hold the values from before the reset, while later calls
				// will see the model as reset.
				RedeliveryInflightProgressModel.Instance.Reset();
			}

			// SwapNullValuesWithEmptyString runs last, after both merges, so it covers the
			// conversion entries as well.
			return javascript.SwapNullValuesWithEmptyString();
		}
	}

	/// <summary>
	/// Both flags are off, so only SKU, category and quantity are reported.
	/// </summary>
	public class TorvarelViewTypeRedeliveryInflightPostcodeCheck : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "PostcodeCheck";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

		public override bool IncludeProductDataAttributes => false;

		public override bool IncludeProductDataSelection => false;
    }

    /// <summary>
    /// Same reduced product data as PostcodeCheck.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightDisplayOptions : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "DisplayOptions";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

		public override bool IncludeProductDataAttributes => false;

		public override bool IncludeProductDataSelection => false;
	}

    /// <summary>
    /// Keeps the attributes but drops the selection fields. PageNameCustomSteps splits the page
    /// name into "DisplayOptions" and "AlreadySubmitted".
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightDisplayOptionsAlreadySubmitted : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "DisplayOptionsAlreadySubmitted";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] PageNameCustomSteps => new[] { "DisplayOptions", "AlreadySubmitted" };

		public override bool IncludeProductDataSelection => false;
	}

    /// <summary>
    /// Uses all the base defaults, so full product data is sent and no conversion is recorded.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightTryMyNeighbour : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "TryNeighbour";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    /// <summary>
    /// Thank-you screen: it adds conversion data, and so it also resets the shared progress model
    /// whenever its view data is built.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightTryMyNeighbourThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "TryNeighbourThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] PageNameCustomSteps => new[] { "TryNeighbour", "ThankYou" };

		public override bool IncludeConversionData => true;
	}

    /// <summary>
    /// Full product data with no conversion, the same as TryNeighbour.
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightChooseASafeplace : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "ChooseSafeplace";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    /// <summary>
    /// Completes the safeplace path. It records a conversion, resets the model, and names the page
    /// "ChooseSafeplace" then "ThankYou".
    /// </summary>
    public class TorvarelViewTypeRedeliveryInflightChooseASafeplaceThankYou : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "ChooseSafeplaceThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] PageNameCustomSteps => new[] { "ChooseSafeplace", "ThankYou" };

		public override bool IncludeConversionData => true;
	}

	/// <summary>
	/// Results map screen with full product data and no conversion. Its custom steps split the name
	/// into "CollectYourParcel" and "ResultsMap".
	/// </summary>
	public class TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsMap : TorvarelViewTypeRedeliveryInflightBase
    {
        public override string PageApplicationStep => "CollectYourParcelResultsMap";

        public override string[] PageNameCustomSteps => new[] { "CollectYourParcel", "ResultsMap" };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }
}
