/*
 * Lists two location kinds; PostOffice is zero and so the default.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum LocationCollectApiLocationType
    {
        PostOffice,
        EnquiryOffice
    }
}
