// Stand-in for the analytics SDK's C# wrapper (Torvarel): the unit of a consent expiry.

namespace Torvarel
{
    public enum TimeUnit
    {
        Days
    }
}
