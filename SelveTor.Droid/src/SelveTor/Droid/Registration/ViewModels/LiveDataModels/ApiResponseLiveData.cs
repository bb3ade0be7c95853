/*
 * Immutable Java object that carries the outcome of an API call: a success flag, plus an optional
 * error message and error code. It derives from Java.Lang.Object so it can be set as a LiveData
 * value.
 */
using AndroidX.Lifecycle;
using Java.Lang;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.Registration.ViewModels.LiveDataModels
{
    public class ApiResponseLiveData : Object
    {
        public bool IsSuccess { get;  }
        public string ErrorMessage { get;  }
        public string ErrorCode { get;  }

        public ApiResponseLiveData(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }
        public ApiResponseLiveData(bool isSuccess, string errorMessage) : this(isSuccess)
        {
            ErrorMessage = errorMessage;
        }
        /// <summary>
        /// Chains through the shorter constructors. ErrorCode is set only here, so it stays null
        /// when either shorter constructor is used.
        /// </summary>
        public ApiResponseLiveData(bool isSuccess, string errorMessage, string errorCode) : this(isSuccess, errorMessage)
        {
            ErrorMessage = errorMessage;
            ErrorCode = errorCode;
        }
    }
}
