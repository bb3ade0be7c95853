// Stand-in for the analytics SDK's C# wrapper (Torvarel): how much the SDK writes to the log.

namespace Torvarel
{
    public enum LogLevel
    {
        Silent
    }
}
