/*
 * Wraps an ApiCallStatus in a Java object so status changes can go through LiveData.
 * SearcheableAddress posts one for each status event its service raises.
 */
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;
using Library.SelveTor.Portable.Network.HelperNetwork;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class ApiStatusLiveData : Object
    {
        public ApiCallStatus ApiStatus { get;  }
        public ApiStatusLiveData(ApiCallStatus apiStatus)
        {
            ApiStatus = apiStatus;
        }
    }
}
