/*
 * Holds one time as display text and as a TimeSpan, both set once in the constructor and then
 * read-only.
 */
namespace Library.SelveTor.Portable.Utils
{
    public class TimeStringAndSpan
    {
        public TimeStringAndSpan(string timeString, System.TimeSpan timeSpan)
        {
            TimeString = timeString;
            TimeSpan = timeSpan;
        }

        public System.TimeSpan TimeSpan { get; }

        public string TimeString { get; }
    }
}
