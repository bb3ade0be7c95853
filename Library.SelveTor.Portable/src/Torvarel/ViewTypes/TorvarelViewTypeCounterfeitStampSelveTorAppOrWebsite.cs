/*
 * Page reached from the scanner's app-or-website link; it adds only a step and tags to the scanner
 * base, with no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampSelveTorAppOrWebsite : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "RMShop-PostageAndPackaging";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "SelveTorAppOrWebsite", "RMShop", "PostageAndPackaging" };
}
