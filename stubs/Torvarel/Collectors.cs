// Stand-in for the analytics SDK's C# wrapper (Torvarel): the data collectors a config asks for.

namespace Torvarel
{
    public enum Collectors
    {
        Lifecycle,
        AppData,
        Connectivity,
        DeviceData
    }
}
