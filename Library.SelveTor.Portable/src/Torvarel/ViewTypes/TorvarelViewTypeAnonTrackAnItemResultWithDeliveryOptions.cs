/*
 * Describes the guest result page that offers delivery options. It uses the Results template and
 * reports its own step and tag under the Guest|TrackAnItem application.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemResultWithDeliveryOptions : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "ResultWithDeliveryOptions" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Results;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|ResultWithDeliveryOptions";
}
