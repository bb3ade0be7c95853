/*
 * Five stamp check outcomes; Unknown is 0, the value of unset fields.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum StampValidateResult
    {
        Unknown,
        GenuineStamp,
        InvalidStampFormat,
        PrintedStamp,
        CounterfeitStamp
    }
}
