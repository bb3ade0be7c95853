/*
 * Callbacks for location tracking: when it starts, on each new location, and on denial with an
 * Intent to resolve it plus a title and message.
 */
using Android.Content;
using Android.Locations;

namespace SelveTor.Droid.Interface
{
    internal interface ILocationManager
    {
        void LocationUpdated(Location location);

        void LocationStarted();

        void LocationDenied(Intent resolveIntent, string title, string message);
    }
}
