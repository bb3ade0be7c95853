/*
 * Gives the proof-of-posting pages a shared application name and adds product details to their
 * view data when a page asks for them. GetViewData starts from the base dictionary. When a
 * subclass turns IncludeProductData on and the shared progress model marks the proof as new, it
 * merges in a conversionProduct entry built from that model's barcode data.
 * SwapNullValuesWithEmptyString is applied to the result on every call, whether or not product
 * data was added.
 */
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Torvarel.Extensions;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public abstract class TorvarelViewTypeProofOfPostingBase : TorvarelViewType
{
    public override string PageApplicationName => "ProofOfPosting";

    /// <summary>
    /// Off by default; among the view types here, only the pending and final certificate pages turn
    /// it on.
    /// </summary>
    protected virtual bool IncludeProductData => false;

    public override Dictionary<string, object> GetViewData()
    {
        Dictionary<string, object> viewData = base.GetViewData();

        // Both conditions must hold: a page that opts in still adds nothing unless the shared
        // model reports a new proof of postage.
        if (IncludeProductData && ProofsOfPostageProgressModel.Instance.IsNewProofOfPostage)
        {
            var model = ProofsOfPostageProgressModel.Instance;
            // The single conversionProduct value is a JSON string of a one-element array, not a
            // nested dictionary. productQuantity is always 1, and PricePaid fills both
            // productPrice and itemValue. Every BarcodeData lookup uses null-conditional access,
            // so a missing BarcodeData or ProductDetails gives null values instead of throwing.
            // The inner dictionaries pass through SwapNullValuesWithEmptyString before they are
            // serialized.
            var values = new Dictionary<string, object>()
            {
                {"conversionProduct", JsonHelper.Serialize(new []
                    { new Dictionary<string, object?>()
                        { {"productName", model.BarcodeData?.ProductDetails?.Name},
                            { "productSKU", model.BarcodeData?.Product},
                            { "productCategory", model.BarcodeData?.ProductDetails?.Category},
                            { "productQuantity", 1},
                            {"productPrice", model.BarcodeData?.PricePaid},
                            { "productAttributes",
                                new Dictionary<string, object?>(){
                                    { "format", model.BarcodeData?.FormatDescription},
                                    { "itemID", model.BarcodeData?.UniqueIdentifier},
                                    { "weight", model.BarcodeData?.ItemWeight},
                                    { "itemValue", model.BarcodeData?.PricePaid},
                                    { "destination", model.BarcodeData?.DestinationCountry},
                                    { "compensationValue", model.BarcodeData?.ProductDetails?.CompensationGroup?.Value},
                                    { "postBoxID", model.PostBoxId}
                                }.SwapNullValuesWithEmptyString()
                            }
                        }.SwapNullValuesWithEmptyString()
                    })
                }
            }.SwapNullValuesWithEmptyString();
            
            // Merges the product entry into the dictionary returned by the base call, which is
            // what this method returns.
            viewData.MergeWith(values);
        }
        
        // Runs on both paths, so pages without product data also get the swap applied to the base
        // view data.
        return viewData.SwapNullValuesWithEmptyString();
    }
}
