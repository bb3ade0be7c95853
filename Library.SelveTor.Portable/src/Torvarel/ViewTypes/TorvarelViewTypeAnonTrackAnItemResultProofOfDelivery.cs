/*
 * Describes the guest proof-of-delivery result page, using the Results template. It carries three
 * tags: the journey name, "Result" and "ProofOfDelivery".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemResultProofOfDelivery : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "Result", "ProofOfDelivery" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Results;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|ProofOfDelivery";
}
