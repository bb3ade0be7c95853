/*
 * Shared base that gives both message centre pages the "MessageCentre" application name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public abstract class TorvarelViewTypeMessageCentreBase : TorvarelViewType
{
    public override string PageApplicationName => "MessageCentre";
}
