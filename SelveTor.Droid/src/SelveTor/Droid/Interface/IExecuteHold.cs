/*
 * Carries a settable hold action and a settable release event handler.
 */
using System;

namespace SelveTor.Droid.Interface
{
    public interface IExecuteHold
    {
        Action HoldAction { get; set; }

        EventHandler ReleaseHandler { get; set; }
    }
}
