/*
 * Holds CaptureItem results; Items starts as an empty list, not null.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.AddressFind
{
    public class AddressFindCaptureModel
    {
        public List<CaptureItem> Items { get; set; } = new List<CaptureItem>();
    }
}
