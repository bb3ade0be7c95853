/*
 * One method returning event data as a string-keyed dictionary of objects.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Torvarel
{
    public interface ITorvarelEventType
    {
        IDictionary<string, object> GetEventData();
    }
}
