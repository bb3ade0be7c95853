/*
 * Describes the guest track-an-item alias overlay for analytics. It reports the same application
 * name as the search page, but with an Information template and its own step and tag.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemAliasOverlay : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "AliasOverlay" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|AliasOverlay";
}
