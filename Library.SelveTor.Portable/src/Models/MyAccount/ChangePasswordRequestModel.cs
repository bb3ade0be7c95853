using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the change-password request (PUT account/change-password).
    /// </summary>
    public class ChangePasswordRequestModel
    {
        [JsonPropertyName("currentPassword")]
        public string CurrentPassword { get; set; }

        [JsonPropertyName("newPassword")]
        public string NewPassword { get; set; }
    }
}
