/*
 * Event data carrying an optional integer status for an app-update install.
 */
using System;

namespace SelveTor.Droid.AppUpdates
{
    public class UpdateInstallStatusEvent : EventArgs
    {
        public int? Value { get; set; }
    }
}
