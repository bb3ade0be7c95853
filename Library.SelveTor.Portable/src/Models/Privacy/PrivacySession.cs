/*
 * Pairs a privacy model with the local time after which the session manager clears its private
 * data.
 */
using System;
using Library.SelveTor.Portable.Interfaces.Privacy;

namespace Library.SelveTor.Portable.Models.Privacy
{
    public class PrivacySession
    {
        public IPrivacyModel PrivacyModel { get; set; }
        public DateTime ExpirationTime { get; set; }
    }
}
