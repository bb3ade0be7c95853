/*
 * Wraps a NavigationEvent in a Java object for LiveData. The setter is private, so the event is
 * fixed once the object is constructed.
 */
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class NavigationEventLiveData : Object
    {
        public NavigationEvent NavigationEvent { get; private set; }

        public NavigationEventLiveData(NavigationEvent navigationEvent)
        {
            NavigationEvent = navigationEvent;
        }
    }
}
