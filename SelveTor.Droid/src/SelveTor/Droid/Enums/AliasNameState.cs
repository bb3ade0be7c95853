/*
 * States of an alias name: loading, editing, complete or error.
 */
namespace SelveTor.Droid.Enums
{
    public enum AliasNameState
    {
        Loading,
        Editing,
        Complete,
        Error
    }
}
