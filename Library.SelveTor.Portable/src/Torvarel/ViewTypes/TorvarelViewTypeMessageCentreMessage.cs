/*
 * Describes a single message page. Its tags come from the name and step, giving "MessageCentre"
 * and "Message".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeMessageCentreMessage : TorvarelViewTypeMessageCentreBase
{
    public override string PageApplicationStep => "Message";
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.MessageCentreMessagePage;
    public override string[] Tags => new[] { PageApplicationName, PageApplicationStep };
}
