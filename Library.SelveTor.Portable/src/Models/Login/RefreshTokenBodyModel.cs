namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks the login endpoint for a new access token in exchange for the refresh token. No JSON
    /// names are set, the same as the login body, so keys follow the property names.
    /// </summary>
    public class RefreshTokenBodyModel
    {
        public string RefreshToken { get; set; }

        public string DeviceId { get; set; }

        public RefreshTokenBodyModel() { }

        public RefreshTokenBodyModel(string refreshToken, string deviceId)
        {
            RefreshToken = refreshToken;
            DeviceId = deviceId;
        }
    }
}
