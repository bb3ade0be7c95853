/*
 * Supplies the application name and the view data for all TrackAnItem pages. GetViewData takes the
 * base dictionary, and when a subclass turns IncludeProductData on, it merges in a
 * conversionProduct entry. That entry is read from the RedeliveryInflightProgressModel singleton
 * at call time, before the final null swap.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.RedeliveryInflight;
using Library.SelveTor.Portable.Models.RedeliveryInflight.Enum;
using Library.SelveTor.Portable.Models.RedeliveryInflight.SubModels;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class TorvarelViewTypeTrackAnItemBase : TorvarelViewType
	{
		public override string PageApplicationName => "TrackAnItem";

		public virtual bool IncludeProductData => false;

		public override Dictionary<string, object> GetViewData()
		{
			var ret = base.GetViewData();
			if (IncludeProductData)
			{
				// The value is a JSON string of a one-element array, e.g.
				// [{"productSKU":…,"productCategory":"Track and
				// Trace","productQuantity":"1","productAttributes":{…}}]. When Summary is null,
				// the ?. reads give null, and Newtonsoft writes those values as JSON null inside
				// the string.
				ret.MergeWith(new Dictionary<string, object>
				{
					{
						"conversionProduct", JsonConvert.SerializeObject(new[]
						{
							new Dictionary<string, object>
							{
								{"productSKU", RedeliveryInflightProgressModel.Instance.MailPieceId },
								{"productCategory", "Track and Trace" },
								{"productQuantity", "1" },
								{"productAttributes", new Dictionary<string, object>
								{
									{"carrierName",  RedeliveryInflightProgressModel.Instance.CarrierShortName},
									{"countryCode",  RedeliveryInflightProgressModel.Instance.Summary?.DestinationCountryCode },
									{"itemStatus",  RedeliveryInflightProgressModel.Instance.Summary?.LastEventName },
									{"itemStatusCode",  RedeliveryInflightProgressModel.Instance.Summary?.LastEventCode },
									{"itemStatusEDW",  RedeliveryInflightProgressModel.Instance.EstimatedDeliveryWindow },
									{"changeDeliveryOptions", "1" },
									{"originCountryCode", RedeliveryInflightProgressModel.Instance.Summary?.OriginCountryCode },
									{"serviceName",RedeliveryInflightProgressModel.Instance.Summary?.ProductName }
								}}
							}
						})
					}
				});
			}

			// Runs on both branches. By this point the conversionProduct value is already a
			// string, so any nulls serialized inside it stay as JSON null.
			return ret.SwapNullValuesWithEmptyString();
		}
	}
}
