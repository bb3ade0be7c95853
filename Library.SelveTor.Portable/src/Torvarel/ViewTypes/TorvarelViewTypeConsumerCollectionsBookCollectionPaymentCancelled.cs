/*
 * Describes the payment cancelled page, using the Information template and including product data.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionPaymentCancelled : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "PaymentCancelled";
    public override string[] Tags => new[] { "Collection", "BookCollection", "PaymentCancelled" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override bool IncludeProductData => true;

    /// <summary>
    /// A new error is built on every read from this view and PageApplicationName ("Collection")
    /// with code 2. The payment failure page uses code 1.
    /// </summary>
    public NetworkError ErrorPaymentCancelled => NetworkError.BuildErrorForSpecificView(
        this,
        PageApplicationName,
        2,
        StringResource.payment_cancelled,
        TorvarelErrorTypeCategory.SystemError);
}
