/*
 * Describes the guest result page that shows a signature. It uses the Results template and reports
 * its own step and tag under the Guest|TrackAnItem application.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemResultWithSignature : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "ResultWithSignature" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Results;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|ResultWithSignature";
}
