/*
 * Describes the payment failure page, using the Information template and including product data.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;
#nullable enable
public class TorvarelViewTypeConsumerCollectionsBookCollectionPaymentFailure : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "PaymentFailure";
    public override string[] Tags => new[] { "Collection", "BookCollection", "PaymentFailure" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override bool IncludeProductData => true;
    
    /// <summary>
    /// A new error is built on every read from this view and PageApplicationName ("Collection")
    /// with code 1. The payment cancelled page uses code 2.
    /// </summary>
    public NetworkError ErrorPaymentFailure => NetworkError.BuildErrorForSpecificView(
        this,
        PageApplicationName,
        1,
        StringResource.payment_refused,
        TorvarelErrorTypeCategory.SystemError);
}
