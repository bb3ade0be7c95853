/*
 * Immutable Java object holding a single bool, so a plain flag can travel as a LiveData value.
 */
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class BooleanLiveData : Object
    {
        public bool Value { get;  }
        public BooleanLiveData(bool value)
        {
            Value = value;
        }
    }
}
