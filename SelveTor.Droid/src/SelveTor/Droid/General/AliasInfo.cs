/*
 * Holds a MailPieceId together with an Alias; both are settable strings.
 */
namespace SelveTor.Droid.General;

public class AliasInfo
{
    public string MailPieceId { get; set; }
    public string Alias { get; set; }
}
