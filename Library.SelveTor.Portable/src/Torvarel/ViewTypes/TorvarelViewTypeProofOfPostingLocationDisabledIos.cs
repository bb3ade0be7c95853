/*
 * Describes the iOS page shown when location services are disabled during proof of posting, with
 * an enable event and a close event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeProofOfPostingLocationDisabledIos : TorvarelViewTypeProofOfPostingBase
{
    /// <summary>
    /// Overrides the base application name, like the Android page; the two differ only in step,
    /// tags and events.
    /// </summary>
    public override string PageApplicationName => "LocationServiceDisabled";
    public override string PageApplicationStep => "LocationServiceDisabled-iOS";
    public override string[] Tags => new string[] { "ePOP", "GetProofOfPosting", "LocationServicesDisabled", "iOS" };
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LocationServiceDisabledPage;

    public TorvarelEventType EnableEvent { get; }
    public TorvarelEventType CloseEvent { get; }

    public TorvarelViewTypeProofOfPostingLocationDisabledIos() : base()
    {
        EnableEvent = TorvarelEventType.BuildEvent(this, "Enable");
        CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
    }
}
