/*
 * Three day parts; Morning is 0, so unset fields read Morning.
 */
namespace Library.SelveTor.Portable.Utils.Dates
{
    public enum TimeOfDay
    {
        Morning,
        Afternoon,
        Evening
    }
}
