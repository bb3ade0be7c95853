/*
 * Converts a stamp validation failure into a NetworkError under the "StampValidate" journey. It
 * starts from a general error with number 10, which is kept unless the error code parses as a
 * number. A numeric code with a 400 status picks by code: 1733 is a system validation error, and
 * 1734 and 1735 are service messages, each with an empty message string. Every other numeric code
 * or status gets the general error with number 4.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Torvarel.Errors;

public abstract class TorvarelStampValidateError
{
    private const string journey = "StampValidate";

    public class Network
    {
        public static NetworkError GetNetworkErrorModel(HttpStatusCodeType? httpStatusCode = null, string? errorCode = null)
        {
            NetworkError result = NetworkError.BuildErrorGeneral(journey, 10, errorCode);

            // "E1734" parses as 1734. A null or non-numeric code keeps number 10, even for a 400
            // status.
            if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out int errorCodeValue))
            {
                switch (httpStatusCode)
                {
                    case HttpStatusCodeType.BadRequest_400:
                        switch (errorCodeValue)
                        {
                            case 1733:
                                result = NetworkError.BuildError(journey, 1, string.Empty, TorvarelErrorTypeCategory.SystemValidation, errorCode);
                                break;

                            case 1734:
                                result = NetworkError.BuildError(journey, 2, string.Empty, TorvarelErrorTypeCategory.ServiceMessage, errorCode);
                                break;

                            case 1735:
                                result = NetworkError.BuildError(journey, 3, string.Empty, TorvarelErrorTypeCategory.ServiceMessage, errorCode);
                                break;

                            default:
                                result = NetworkError.BuildErrorGeneral(journey, 4, errorCode);
                                break;
                        }
                        break;

                    default:
                        result = NetworkError.BuildErrorGeneral(journey, 4, errorCode);
                        break;
                }
            }

            return result;
        }
    }
}
