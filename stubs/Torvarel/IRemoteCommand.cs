// Stand-in for the analytics SDK's C# wrapper (Torvarel): a command the tag-management server can send
// to the app.

namespace Torvarel
{
    public interface IRemoteCommand
    {
        string CommandName { get; }

        string Description { get; }
    }
}
