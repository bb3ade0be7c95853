/*
 * Guest track-an-item result page for the show-POD case; it changes only the tags and step of its
 * parent.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeAnonTrackAnItemResultShowPod : TorvarelViewTypeAnonTrackAnItemResult
{
    public override string[] Tags => new string[] { journeyName, "Result", "ShowPOD" };
    public override string PageApplicationStep => "Guest|Result|ShowPOD";
}
