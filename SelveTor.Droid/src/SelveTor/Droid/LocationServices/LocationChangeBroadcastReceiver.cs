/*
 * Raises LocationChangedEvent with empty arguments for every broadcast received, so subscribers
 * learn only that a location change occurred.
 */
using Android.App;
using Android.Content;
using System;

namespace SelveTor.Droid.LocationServices;

[BroadcastReceiver(Enabled = true, Exported = false)]
public class LocationChangeBroadcastReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        LocationChangedEvent?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler LocationChangedEvent;
}
