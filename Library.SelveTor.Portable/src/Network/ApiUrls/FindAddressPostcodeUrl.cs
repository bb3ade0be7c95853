/*
 * Builds find and retrieve addresses for address lookup in two forms. Overloads without a key go
 * to the app's own API host; those with a key go straight to the external capture service and
 * carry the key in the query. Find takes free text or a container id from an earlier find, and
 * retrieve takes an item id and can ask for extra fields. No value is escaped here.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.PostcodeAnywhere;

namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class FindAddressPostcodeUrl
    {
        private static readonly string BaseCapture =
            "https://services.postcodeanywhere.co.uk/Capture/Interactive/Find/v1.00/json3.ws?";

        private static readonly string BaseRetrieve =
            "https://services.postcodeanywhere.co.uk/Capture/Interactive/Retrieve/v1.00/json.ws?";

        /// <summary>
        /// Used only when extra fields are requested; its query starts straight after the "?",
        /// while the other two bases begin their parameters with "&amp;".
        /// </summary>
        private static readonly string ExtendedRetrieve =
            "https://services.postcodeanywhere.co.uk/Capture/Interactive/Retrieve/v1.00/json3ex.ws?";

        /// <summary>
        /// The calls without a key go through the API host, which takes the client id and secret
        /// as headers.
        /// </summary>
        private static readonly string AddressFind = BaseUrl.GetSelveTorUrl() + "/addressfind/v1/";

        public static string GetCaptureTextUrl(string address)
        {
            return AddressFind + "find?text=" + address;
        }

        public static string GetCaptureContainerUrl(string container)
        {
            return AddressFind + "find?container=" + container;
        }

        public static string GetRetrieveUrl(string id)
        {
            return AddressFind + "retrieve?id=" + id;
        }

        public static string GetRetrieveUrl(string id, IList<AddressFindFieldFormat> extraFieldNames)
        {
            // A null list adds nothing, and so does an empty list, because the loop below never
            // runs.
            return GetRetrieveUrl(id) + (extraFieldNames == null ? string.Empty : GetExtraFieldsParams(extraFieldNames));
        }

        public static string GetCaptureTextUrl(string key, string address)
        {
            return BaseCapture + "&key=" + key + "&text=" + address;
        }

        public static string GetCaptureContainerUrl(string key, string container)
        {
            return BaseCapture + "&key=" + key + "&container=" + container;
        }

        public static string GetRetrieveUrl(string key, string id)
        {
            return BaseRetrieve + "&key=" + key + "&id=" + id;
        }

        public static string GetRetrieveUrl(string key, string id,
            IList<PostcodeAnywhereRetrieveFieldName> extraFieldNames)
        {
            // Only null falls back to the plain retrieve base; an empty list still takes the
            // extended base, with no field parameters.
            if (extraFieldNames == null)
            {
                return GetRetrieveUrl(key, id);
            }
            
            return ExtendedRetrieve + "key=" + key + "&id=" + id + GetExtraFieldsParams(extraFieldNames);
        }

        private static string GetExtraFieldsParams<T>(IList<T> extraFieldNames)
        {
            string extraFields = string.Empty;
            
            for (var i = 0; i < extraFieldNames.Count; i++)
            {
                // Numbers fields from 1 and wraps each name, as its ToString gives it, in braces;
                // two fields A and B give "&field1format={A}&field2format={B}".
                extraFields += $"&field{(i + 1)}format={{{extraFieldNames[i]}}}";
            }

            return extraFields;
        }
    }
}
