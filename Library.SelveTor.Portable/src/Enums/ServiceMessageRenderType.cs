/*
 * Eight render styles for a service message; Null is 0, the default.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum ServiceMessageRenderType
    {
        Null,
        Primary,
        Secondary,
        Tertiary,
        Normal,
        LinkFilled,
        LinkOutlined,
        LinkUnderlined
    }
}
