// Stand-in for the analytics SDK's C# wrapper (Torvarel): the dispatchers a config asks for.

namespace Torvarel
{
    public enum Dispatchers
    {
        TagManagement,
        RemoteCommands,
        Collect
    }
}
