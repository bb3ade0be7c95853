using System;

namespace Library.SelveTor.Shared.Encryption.Anon
{
    /// <summary>
    /// An anonymous access token as kept in the keychain, with the time it stops being valid.
    /// </summary>
    public class AnonToken
    {
        public string Value { get; set; }

        public DateTime ExpirationTime { get; set; }
    }
}
