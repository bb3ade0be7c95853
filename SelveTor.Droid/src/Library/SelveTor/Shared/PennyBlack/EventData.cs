/*
 * Mutable struct pairing an event title with string key-value data; Data is null by default.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Shared.PennyBlack
{
    public struct EventData
    {
        public string Title;
        public Dictionary<string, string> Data;
    }
}
