/*
 * Maps a response with a status string and a list of results that each hold one postcode.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class PostcodeIOModel
    {
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "result")]
        public List<ResultPC> Result { get; set; } = new List<ResultPC>();

        /// <summary>
        /// Nested, so code outside this class names it PostcodeIOModel.ResultPC.
        /// </summary>
        public class ResultPC
        {
            [JsonProperty(PropertyName = "postcode")]
            public string Postcode { get; set; } = string.Empty;
        }
    }
}
