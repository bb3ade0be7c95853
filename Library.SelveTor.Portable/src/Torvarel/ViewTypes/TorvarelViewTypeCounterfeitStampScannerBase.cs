/*
 * Abstract base that fixes the application name and stamps template for the counterfeit stamp
 * pages; subclasses add the step, tags and events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public abstract class TorvarelViewTypeCounterfeitStampScannerBase : TorvarelViewType
{
    public override string PageApplicationName => "OtherServices";
    public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.StampsPage;
}
