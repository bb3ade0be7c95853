// Stand-in for Microsoft.AppCenter.Crashes (Microsoft.AppCenter.Crashes.Crashes): crash reporting, which sends
// nothing anywhere. No member is called in this project; the class gives the namespace that the code imports.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
