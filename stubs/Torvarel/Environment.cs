// Stand-in for the analytics SDK's C# wrapper (Torvarel): the environment a config publishes to.

namespace Torvarel
{
    public enum Environment
    {
        Prod
    }
}
