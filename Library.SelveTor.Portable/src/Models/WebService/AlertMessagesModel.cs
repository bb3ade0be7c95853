/*
 * Wraps the alert messages read from the JSON "messages" key; the list starts empty rather than
 * null.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.AlertMessages;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class AlertMessagesModel
    {
        [JsonProperty("messages")]
        public List<AlertMessage> AlertMessages { get; set; } = new List<AlertMessage>();
    }
}
