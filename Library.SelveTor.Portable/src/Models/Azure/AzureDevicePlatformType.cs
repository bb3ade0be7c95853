/*
 * Four push platforms numbered explicitly from 1, so 0 matches none.
 */
namespace Library.SelveTor.Portable.Models.Azure
{
    public enum AzureDevicePlatformType
    {
        Gcm = 1,
        Apns = 2,
        fcmV1 = 3,
        Android = 4
    }
}
