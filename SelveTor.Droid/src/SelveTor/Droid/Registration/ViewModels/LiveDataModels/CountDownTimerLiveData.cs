/*
 * Holds the remaining time as a Java object for LiveData. It is a double, so fractional seconds
 * are kept rather than rounded.
 */
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class CountDownTimerLiveData : Object
    {
        public double SecondsLeft { get;  }

        public CountDownTimerLiveData(double secondsLeft)
        {
            SecondsLeft = secondsLeft;
        }
    }
}
