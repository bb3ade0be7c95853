/*
 * Builds the NetworkError values for the address finder journey. The Client errors are fixed and
 * are built again on each property read. Network.GetNetworkErrorModel turns a service error code
 * string into an error. It lowercases the string, strips leading 'e' characters and parses the
 * rest as an int. Codes 0 and 2–21 map to general errors, while codes 1001–1007 depend on which
 * find web service made the call. Anything that is unparsed, unmatched or left unhandled for that
 * service ends as general error 12.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.Errors
{
    public abstract class TorvarelAddressFinderError
    {
        #region Private Constants

        /// <summary>
        /// Passed as the journey to every BuildError call in this class, so all these errors share
        /// one journey tag.
        /// </summary>
        private const string journey = "AddressFinder";

        #endregion

        #region 1000-1999 Client Side Errors

        public class Client
        {
            #region General 1000-1849

            #region Address Finder 1000-1499

            /// <summary>
            /// An expression-bodied property, so each read builds a new NetworkError. No category
            /// is passed, so BuildError's own default applies.
            /// </summary>
            public static NetworkError RequiredAddress => NetworkError
                .BuildError(journey, 1, StringResource.error_that_address_or_postcode_doesnt_look_right);

            /// <summary>
            /// Unlike RequiredAddress, this one is tagged as a service message.
            /// </summary>
            public static NetworkError AddressLookupLimitReached => NetworkError
                .BuildError(journey, 2, StringResource.error_address_lookup_limit_reached, TorvarelErrorTypeCategory.ServiceMessage);

            #endregion
            #endregion
        }
        #endregion

        #region 2000-2999 Network Errors

        public class Network
        {
            #region Public Constants

            /// <summary>
            /// Used as the case label for code 0 in GetNetworkErrorModel, so changing it moves
            /// which parsed code reaches general error 13.
            /// </summary>
            public const int
                NoCaptureItemsApiErrorCode = 0;
            #endregion

            #region Public Methods

            /// <summary>
            /// Provides a NetworkError of a known type depending on the error code, and whether it has been called from Capture.Find
            /// or Interactive.Find Web Service.
            /// </summary>
            public static NetworkError GetNetworkErrorModel(string errorCode = null, bool? isCaptureFindWebservice = null)
            {
                // A null errorCode makes TryParse fail, which skips to the general error 12 at the
                // end. ToLower lets "E1001" and "e1001" both reduce to "1001", and TrimStart
                // removes every leading 'e', not just one.
                if (int.TryParse(errorCode?.ToLower().TrimStart('e'), out var errorCodeConverted))
                {
                    switch (errorCodeConverted)
                    {
                        #region General (NoCapture = 0)
                        // Code 0 gives general error 13. There is no case for 1, so code 1 falls
                        // to the default and gives 12.
                        case NoCaptureItemsApiErrorCode:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(13, errorCode);
                        // From here each code n gives general error n + 12, so 2 gives 14 and 21
                        // gives 33. The original errorCode string, with its prefix, is passed
                        // along unchanged.
                        case 2:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(14, errorCode);
                        case 3: 
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(15, errorCode);
                        case 4:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(16, errorCode);
                        case 5:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(17, errorCode);
                        case 6:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(18, errorCode);
                        case 7:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(19, errorCode);
                        case 8:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(20, errorCode);
                        case 9:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(21, errorCode);
                        case 10:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(22, errorCode);
                        case 11:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(23, errorCode);
                        case 12:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(24, errorCode);
                        case 13:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(25, errorCode);
                        case 14:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(26, errorCode);
                        case 15:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(27, errorCode);
                        case 16:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(28, errorCode);
                        case 17:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(29, errorCode);
                        case 18:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(30, errorCode);
                        case 19:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(31, errorCode);
                        case 20:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(32, errorCode);
                        case 21:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(33, errorCode);

                        #endregion

                        #region INTERACTIVE (NoCapture != 0)
                        // The nullable flag is compared with true and false explicitly. A null
                        // flag matches neither, breaks, and reaches the general error 12 at the
                        // end. With true, 1001 gives invalid-address error 3; with false it gives
                        // general error 10.
                        case 1001:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(3, errorCode); 
                            if ((isCaptureFindWebservice == false)) return NetworkError.BuildErrorPostcodeAnywhereGeneral(10, errorCode);
                            break;
                        case 1002:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(4, errorCode);
                            if ((isCaptureFindWebservice == false)) return NetworkError.BuildErrorPostcodeAnywhereGeneral(11, errorCode);
                            break;
                        // Codes 1003 to 1007 are handled only when the flag is true. False or null
                        // breaks out to general error 12.
                        case 1003:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(5, errorCode); 
                            break;
                        case 1004:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(6, errorCode);
                            break;
                        case 1005:
                            // Code 1005 builds a general error with id 7, not an invalid-address
                            // error like its neighbours.
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereGeneral(7, errorCode); 
                            break;
                        case 1006:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(8, errorCode);
                            break;
                        case 1007:
                            if ((isCaptureFindWebservice == true)) return NetworkError.BuildErrorPostcodeAnywhereInvalidAddress(9, errorCode);
                            break;
                        #endregion
                        // Any other parsed number, such as 1 or 22, gives general error 12.
                        default:
                            return NetworkError.BuildErrorPostcodeAnywhereGeneral(12, errorCode);
                    }

                }

                // Reached when the code is null or not numeric, or when a 1001–1007 case breaks
                // without returning.
                return NetworkError.BuildErrorPostcodeAnywhereGeneral(12, errorCode);
            }

            #endregion
        }
        #endregion
    }
}
