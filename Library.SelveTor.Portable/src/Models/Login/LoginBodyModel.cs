using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// The e-mail and password login request, with the device it is made from. Like its base, it
    /// sets no JSON names, so keys follow the property names.
    /// </summary>
    public class LoginBodyModel : LoginRequestModel
    {
        public string DeviceId { get; set; }

        public LoginBodyModel() { }

        public LoginBodyModel(string email, string password, string deviceId)
        {
            Email = email;
            Password = password;
            DeviceId = deviceId;
        }
    }
}
