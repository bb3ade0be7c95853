/*
 * Describes the Android page shown when location services are disabled during proof of posting,
 * with a single OK event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingLocationDisabledAndroid : TorvarelViewTypeProofOfPostingBase
{
    /// <summary>
    /// Overrides the base application name, so this page reports LocationServiceDisabled rather
    /// than ProofOfPosting.
    /// </summary>
    public override string PageApplicationName => "LocationServiceDisabled";
    public override string PageApplicationStep => "LocationServiceDisabled-Android";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "LocationServicesDisabled", "Android" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LocationServiceDisabledPage;

    public TorvarelEventType OkEvent { get; }

    public TorvarelViewTypeProofOfPostingLocationDisabledAndroid() : base()
    {
        OkEvent = TorvarelEventType.BuildEvent(this, "Ok");
    }
}
