/*
 * Signed-in checker page for a barcode that is not found; it adds only a step and tags to the
 * scanner base, with no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeCounterfeitStampCheckerBarcodeNotFound : TorvarelViewTypeCounterfeitStampScannerBase
{
    public override string PageApplicationStep => "CounterfeitStamp-BarcodeNotFound";
    public override string[] Tags => new string[] { "OtherServices", "CounterfeitStampScanner", "StampChecker", "BarcodeNotFound" };
}
