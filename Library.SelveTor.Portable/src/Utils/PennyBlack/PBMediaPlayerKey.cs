/*
 * Returns a constant media player key string through a static accessor.
 */
namespace Library.SelveTor.Portable.Utils.PennyBlack
{
    public class PBMediaPlayerKey
    {
        //SNED mediaplayer key
        private const string PBPlayerKey = "YOUR_MEDIA_PLAYER_KEY";
        public static string GetKey()
        {
            return PBPlayerKey;
        }
    }
}
