/*
 * Sends Microsoft App Center analytics events whose properties describe where and why they were
 * raised. Each public method goes through TrackEvent, which adds only non-blank values, plus
 * optional time-of-day and exception details, and can prefix the event name with the class and
 * method. The status-code, unauthorised and exception wrappers pass on the caller name captured by
 * CallerMemberName, so the recorded method is the one that called the wrapper. The registration
 * helpers classify an API response as success, success carrying an error message, failure or
 * undefined, log a matching event and return that classification.
 */
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Utils.Dates;
using Microsoft.AppCenter.Analytics;
using System.Runtime.CompilerServices;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.Registration;

namespace Library.SelveTor.Portable.Utils;

public static class MsAppCentreAnalyticsHelper
{
    #region TrackEvent

    public static void TrackEvent(
        Type classType,
        string description,
        Exception exception = null,
        bool includeTimeOfDay = true,
        bool prefixDescriptionWithClassAndMethod = false,
        string httpStatusCode = null,
        string responseBody = null,
        [CallerMemberName] string methodName = null)
    {
        // A property is added only when its value is non-blank, so an event may carry any subset
        // of them; each key is added at most once, so Add never meets a duplicate.
        var eventProperties = new Dictionary<string, string>();

        if (!string.IsNullOrWhiteSpace(classType?.Name))
        {
            eventProperties.Add("ClassName", classType.Name);
        }

        if (!string.IsNullOrWhiteSpace(methodName))
        {
            eventProperties.Add("MethodName", methodName);
        }

        if (!string.IsNullOrWhiteSpace(httpStatusCode))
        {
            eventProperties.Add("HttpStatusCode", httpStatusCode);
        }

        if (!string.IsNullOrWhiteSpace(responseBody))
        {
            eventProperties.Add("ResponseBody", responseBody);
        }

        if (includeTimeOfDay)
        {
            eventProperties.Add("TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange());
        }

        if (exception != null)
        {
            if (!string.IsNullOrWhiteSpace(exception.GetType()?.Name))
            {
                eventProperties.Add("ExceptionType", exception.GetType()?.Name);
            }

            if (!string.IsNullOrWhiteSpace(exception.Message))
            {
                eventProperties.Add("ExceptionMessage", exception.Message);
            }

            if (!string.IsNullOrWhiteSpace(exception.StackTrace))
            {
                eventProperties.Add("ExceptionStackTrace", exception.StackTrace);
            }

            // Walks down from the first inner exception while a further inner one exists, for at
            // most 10 steps. The reported "deepest" exception is therefore at most eleven levels
            // below the top one, and it is the top's own inner exception when the chain is one
            // long. With no inner exception, nothing is added.
            var loopCounter = 0;
            var nextInnerException = exception.InnerException;
            while (nextInnerException?.InnerException != null && loopCounter < 10)
            {
                nextInnerException = nextInnerException?.InnerException;
                loopCounter++;
            }

            if (!string.IsNullOrWhiteSpace(nextInnerException?.GetType()?.Name))
            {
                eventProperties.Add("DeepestInnerExceptionType", nextInnerException?.GetType()?.Name);
            }

            if (!string.IsNullOrWhiteSpace(nextInnerException?.Message))
            {
                eventProperties.Add("DeepestInnerExceptionMessage", nextInnerException?.Message);
            }
        }

        // An empty dictionary is sent as null, so the event carries no properties at all.
        if (!eventProperties.Any())
        {
            eventProperties = null;
        }

        // Example: class PaymentService, method Pay and description Exception give "PaymentService
        // - Pay - Exception"; blank parts are dropped together with their separator.
        if (prefixDescriptionWithClassAndMethod)
        {
            description = string.Join(" - ",
                new[]
                    {
                        classType?.Name,
                        methodName,
                        description
                    }
                    .Where(x => !string.IsNullOrWhiteSpace(x)));

        }

        Analytics.TrackEvent(description, eventProperties);
    }

    /// <summary>
    /// Logs an event named with the class and method followed by NonSuccessStatusCode, carrying the
    /// status code and response body as properties.
    /// </summary>
    public static void TrackEventNonSuccessStatusCode(Type classType, string httpStatusCode, string responseBody, [CallerMemberName] string methodName = null)
    {
        TrackEvent(
            classType, 
            "NonSuccessStatusCode",
            prefixDescriptionWithClassAndMethod: true,
            httpStatusCode: httpStatusCode,
            responseBody: responseBody,
            methodName: methodName);
    }

    public static void TrackEventSuccessStatusCode(Type classType, string httpStatusCode, [CallerMemberName] string methodName = null)
    {
        TrackEvent(
            classType, 
            "SuccessStatusCode",
            prefixDescriptionWithClassAndMethod: true,
            httpStatusCode: httpStatusCode,
            methodName: methodName);
    }

    public static void TrackEventSuccessStatusCodeFailedToDeserialize(Type classType, string responseBody, [CallerMemberName] string methodName = null)
    {
        TrackEvent(
            classType, 
            "SuccessStatusCode - Failed to deserialize",
            prefixDescriptionWithClassAndMethod: true,
            responseBody: responseBody,
            methodName: methodName);
    }

    public static void TrackEventUnauthorised(Type classType, UnauthorisedException ex, [CallerMemberName] string methodName = null)
    {
        TrackEvent(
            classType, 
            "Unauthorised",
            exception: ex,
            prefixDescriptionWithClassAndMethod: true,
            methodName: methodName);
    }
    #endregion


    #region TrackEventRegistration
    /// <summary>
    /// Returns Undefined without logging when the response is null. A successful response whose
    /// content contains "error" or "user not created", in any letter case, is logged and returned
    /// as SuccessWithErrorMessage; other successes return Success, and anything else returns
    /// Failure. Event names are the endpoint plus the outcome, with no class or method prefix, and
    /// the MethodName property is the fixed text TrackEventRegistration.
    /// </summary>
    private static TrackEventRegistrationResult TrackEventRegistration(
        Type classType,
        string endpointName,
        ApiResponse<RegistrationResponse> registrationResponse,
        [CallerMemberName] string methodName = null)
    {
        if (registrationResponse != null)
        {
            if (registrationResponse.IsSuccess)
            {
                // Seen the API return an Error message with a Success (200) response
                if (!string.IsNullOrWhiteSpace(registrationResponse.ResponseContent) && (
                        registrationResponse.ResponseContent.IndexOf("error",
                            StringComparison.OrdinalIgnoreCase) >= 0
                        || registrationResponse.ResponseContent.IndexOf("user not created",
                            StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    TrackEvent(
                        classType, 
                        endpointName + " - Success With Error Message",
                        httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(),
                        responseBody: registrationResponse.ResponseContent, 
                        methodName: "TrackEventRegistration");

                    return TrackEventRegistrationResult.SuccessWithErrorMessage;
                }

                TrackEvent(
                    classType, 
                    endpointName + " - Success",
                    httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(),
                    responseBody: registrationResponse.ResponseContent, 
                    methodName: "TrackEventRegistration");

                return TrackEventRegistrationResult.Success;
            }

            TrackEvent(
                classType, 
                endpointName + " - Failure",
                httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(),
                responseBody: registrationResponse.ResponseContent, 
                methodName: "TrackEventRegistration");   
                    
            return TrackEventRegistrationResult.Failure;
        }

        return TrackEventRegistrationResult.Undefined;
    }

    /// <summary>
    /// Labels the event with the create-user endpoint path, giving for example
    /// "registration/create-user - Success".
    /// </summary>
    public static TrackEventRegistrationResult TrackEventRegistrationCreateUser(
        Type classType,
        ApiResponse<RegistrationResponse> registrationResponse,
        [CallerMemberName] string methodName = null)
    {
        return TrackEventRegistration(classType, "registration/create-user", registrationResponse, methodName);
    }

    public static TrackEventRegistrationResult TrackEventRegistrationVerifyEmailConfirm(Type classType,
        ApiResponse<RegistrationResponse> registrationResponse,
        [CallerMemberName] string methodName = null)
    {
        return TrackEventRegistration(classType, "registration/verify-email/confirm", registrationResponse, methodName);
    }

    public static TrackEventRegistrationResult TrackEventRegistrationComplete(Type classType,
        ApiResponse<RegistrationResponse> registrationResponse,
        [CallerMemberName] string methodName = null)
    {
        return TrackEventRegistration(classType, "registration/complete", registrationResponse, methodName);
    }
    #endregion

    /// <summary>
    /// The event name is the class and method followed by Exception, with the exception's type,
    /// message, stack trace and deepest inner exception as properties.
    /// </summary>
    public static void TrackException(Type classType, Exception ex, [CallerMemberName] string methodName = null)
    {
        TrackEvent(classType, "Exception", ex, prefixDescriptionWithClassAndMethod: true, methodName: methodName);
    }
}
