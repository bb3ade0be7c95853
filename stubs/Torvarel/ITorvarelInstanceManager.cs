// Stand-in for the analytics SDK's C# wrapper (Torvarel): creates tag manager instances from a config.

namespace Torvarel
{
    public interface ITorvarelInstanceManager
    {
        ITorvarel CreateInstance(TorvarelConfig config);
    }
}
