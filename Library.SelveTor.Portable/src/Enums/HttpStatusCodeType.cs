namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Raw HTTP codes plus two local sentinels. Casting a response code maps straight onto these
    /// values.
    /// </summary>
    public enum HttpStatusCodeType
    {
        // If we get this code then we haven't attempted an api request yet on the local device
        NoStatus = 0,

        // If we get this code from an API request then we have problems with the local device's network connection
        NoNetwork = -1,

        // If we get this code then the request was cancelled by a certificate pinning failure
        CertificatePinningError = -2,

        // These are HTTP status codes that we will implemenet
        // Successful HTTP codes
        OK = 200,
        OK_200 = 200,
        Success_200 = 200,
        OKCreate = 201,
        Created_201 = 201,
        Created_OK_Request_201 = 201,
        NoContent_204 = 204,
        OKNoContent = 204,

        // Anything under 400 would be treated as a warning - but truthfully unless they have a different implementation
        // for 401 for example then we should take everything else as an error that could potentially be handled is another way

        //400 - Bad request
        BadRequest_400 = 400,

        // 401 - Unauthorised
        AuthorisationFailure_401 = 401,

        // 403 - Forbidden
        AccessForbidden_403 = 403,

        // 404 - Not found
        ResourceNotFound_404 = 404,

        // 405 - Method not allowed
        IncorrectHttpOperation_405 = 405,

        // 422 - (Unprocessible Entity)
        UnprocessableEntity = 422,

        // 429 - too many requests
        TooManyRequests_429 = 429,

        // Error HTTP status codes - in the server
        // 500 - Internal Server Error
        InternalServerError_500 = 500,

        // 502 - backend is having trouble handling the request
        BadGateway_502 = 502,

        // 503 - The server is currently unable to handle the request 
        ServiceUnavailable_503 = 503,

        //504 - The server did not receive a timely response from an upstream server
        GatewayTimeout_504 = 504
    }
}
