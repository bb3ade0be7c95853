/*
 * An attribute carrying one string, set by its constructor and exposed through Value.
 */
using System;

namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    public class Description : Attribute
    {
        public string Value { get; set; }

        public Description(string value)
        {
            this.Value = value;
        }
    }
}
