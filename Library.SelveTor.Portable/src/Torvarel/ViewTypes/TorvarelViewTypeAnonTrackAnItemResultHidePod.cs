/*
 * Guest track-an-item result page for the hide-POD case; it changes only the tags and step of its
 * parent.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAnonTrackAnItemResultHidePod : TorvarelViewTypeAnonTrackAnItemResult
{
    public override string[] Tags => new string[] { journeyName, "Result", "HidePOD" };
    public override string PageApplicationStep => "Guest|Result|HidePOD";
}
