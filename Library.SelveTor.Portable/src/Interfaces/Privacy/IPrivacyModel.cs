/*
 * Describes a private data holder with an expiry time in milliseconds and an expiry event.
 */
using System;

namespace Library.SelveTor.Portable.Interfaces.Privacy
{
    public interface IPrivacyModel
    {
        void ClearPrivateData();
        int ExpirationTimeMs();
        event EventHandler OnDataExpired;
    }
}
