/*
 * Carries the outcome of one HTTP call: either a body with success set, or an error message, an
 * optional error code, a status and the raw content. Properties have private setters, so results
 * are made by calling SetSuccessResult or SetFailResult on an empty instance. Each of these
 * returns a new object and leaves the one it was called on unchanged.
 */
using System.Net;

namespace Library.SelveTor.Portable.Network.HttpClientRequest;

public class ApiResponse<T>
{
    public T ResponseBody { get; private set; }

    public bool IsSuccess { get; private set; }

    public string ErrorMessage { get; private set; }

    public string ErrorCode { get; private set; }

    public int? HttpStatusCodeInt
    {
        get
        {
            if (HttpStatusCode != null)
            {
                return (int)HttpStatusCode;
            }
            return null;
        }
    }

    public string HttpStatusCodeString
    {
        get
        {
            if (HttpStatusCode != null)
            {
                // For example, a NotFound status gives "404 - NotFound".
                return $"{(int)HttpStatusCode} - {HttpStatusCode}";
            }
            return null;
        }
    }

    /// <summary>
    /// Kept private and nullable; callers read it through the two formatted properties, which both
    /// yield null when no status was given.
    /// </summary>
    private HttpStatusCode? HttpStatusCode { get; }

    public string ResponseContent { get; }

    public ApiResponse()
    {
        // Required for HttpClient GetOrPostAsync<ApiResponse<AzureRegisterDeviceResponseModel>>("", CancellationToken.None).
    }

    public ApiResponse<T> SetSuccessResult(T responseBody, HttpStatusCode? httpStatusCode = null)
    {
        return new ApiResponse<T>(responseBody, true, null, null, httpStatusCode);
    }

    public ApiResponse<T> SetFailResult(string errorMessage, string errorCode = null, HttpStatusCode? httpStatusCode = null,
        string responseContent = null)
    {
        // ResponseBody is set to default for T, so callers should check IsSuccess before reading
        // it.
        return new ApiResponse<T>(default, false, errorMessage, errorCode, httpStatusCode, responseContent);
    }

    private ApiResponse(T responseBody, bool isSuccess, string errorMessage, string errorCode, HttpStatusCode? httpStatusCode = null,
        string responseContent = null)
    {
        ResponseBody = responseBody;
        IsSuccess = isSuccess;
        ErrorMessage = errorMessage;
        ErrorCode = errorCode;
        HttpStatusCode = httpStatusCode;
        ResponseContent = responseContent;
    }
}
