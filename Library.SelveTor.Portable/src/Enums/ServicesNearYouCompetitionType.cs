/*
 * Three competition kinds; Undefined is 0, so unset fields read Undefined.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum ServicesNearYouCompetitionType
    {
        Undefined,
        GoldenPin,
        SantasElf
    }
}
