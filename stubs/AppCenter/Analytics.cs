// Stand-in for Microsoft.AppCenter.Analytics (Microsoft.AppCenter.Analytics.Analytics): event tracking that keeps
// nothing remote. Each event is written to the debug trace of the process and goes no further.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var details = properties == null || properties.Count == 0
                ? string.Empty
                : " " + string.Join(", ", properties.Select(x => x.Key + "=" + x.Value));

            Debug.WriteLine("[Analytics] " + name + details);
        }
    }
}
