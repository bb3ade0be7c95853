// Stand-in for the analytics SDK's C# wrapper (Torvarel): a view (screen) dispatch, its name and its data.

using System.Collections.Generic;

namespace Torvarel
{
    public class TorvarelView
    {
        public TorvarelView(string viewName, IDictionary<string, object> data)
        {
            ViewName = viewName;
            Data = data;
        }

        public string ViewName { get; }

        public IDictionary<string, object> Data { get; }
    }
}
