using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the delete-account request, sent with the DELETE: the password confirms it.
    /// </summary>
    public class DeleteAccountRequestModel
    {
        [JsonPropertyName("password")]
        public string Password { get; set; }
    }
}
