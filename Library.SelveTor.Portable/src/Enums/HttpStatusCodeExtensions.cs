/*
 * Maps a framework HttpStatusCode to HttpStatusCodeType by its numeric value, and uses NoStatus
 * for any value the enum lacks.
 */
using System;
using System.Net;

namespace Library.SelveTor.Portable.Enums;

public static class HttpStatusCodeExtensions
{
    public static HttpStatusCodeType ToHttpStatusCodeType(this HttpStatusCode httpStatusCode)
    {
        var statusCodeNumber = (int)httpStatusCode;
        // The check uses the int value, so 418 gives NoStatus unless some member equals 418.
        if (Enum.IsDefined(typeof(HttpStatusCodeType), statusCodeNumber))
        {
            return (HttpStatusCodeType)statusCodeNumber;
        }

        return HttpStatusCodeType.NoStatus;
    }
}
