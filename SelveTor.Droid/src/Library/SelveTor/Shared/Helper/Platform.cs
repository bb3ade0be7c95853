/*
 * Identifies the mobile platform, numbered from 1 so zero has no name.
 */
namespace Library.SelveTor.Shared.Helper
{
    public enum Platform
    {
        Android = 1,
        iOS = 2
    }
}
