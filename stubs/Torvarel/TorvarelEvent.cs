// Stand-in for the analytics SDK's C# wrapper (Torvarel): an event dispatch, its name and its data.

using System.Collections.Generic;

namespace Torvarel
{
    public class TorvarelEvent
    {
        public TorvarelEvent(string eventName, IDictionary<string, object> data)
        {
            EventName = eventName;
            Data = data;
        }

        public string EventName { get; }

        public IDictionary<string, object> Data { get; }
    }
}
