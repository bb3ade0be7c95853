using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.PostcodeAnywhere
{
    /// <summary>
    /// The retrieve reply when extra fields are asked for: an object holding the addresses in
    /// Items, instead of the bare array of the plain call. Items starts empty.
    /// </summary>
    public class PostcodeAnywhereRetrieveModelExtended
    {
        public List<PostcodeAnywhereRetrieveModel> Items { get; set; } = new List<PostcodeAnywhereRetrieveModel>();
    }
}
