/*
 * Live tracking result page; it sets only the step, template and tags, and takes its application
 * name from the track-an-item base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeTrackAnItemResultLiveTracking : TorvarelViewTypeTrackAnItemBase
{
    public override string PageApplicationStep => "Live Tracking";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LiveTrackingPage;
    public override string[] Tags => new string[] { "TrackAnItem", "Result", "Live Tracking" };
}
