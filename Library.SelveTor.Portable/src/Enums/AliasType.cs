/*
 * Lists three alias kinds, Get, Put and Delete, numbered zero to two.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum AliasType
    {
        Get,
        Put,
        Delete
    }
}
