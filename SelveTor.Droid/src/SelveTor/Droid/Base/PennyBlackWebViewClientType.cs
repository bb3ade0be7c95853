/*
 * Kinds of PennyBlack web view client; Undefined is the default value.
 */
namespace SelveTor.Droid.Base
{
    public enum PennyBlackWebViewClientType
    {
        Undefined,
        SelveTorShop,
        StampUpgrade
    }
}
