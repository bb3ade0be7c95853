using System;
using System.Text.Json;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// JSON for request bodies, response bodies, cached values and stored blobs. The models'
    /// JsonPropertyName attributes decide the names; other names match whatever their case, and
    /// the project's converters read booleans, dates and numbers given as text.
    /// </summary>
    public static class JsonHelper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonConverterBoolean(), new JsonConverterDateTime(), new JsonConverterNumberToString() }
        };

        public static string Serialize(object value)
        {
            return Serialize(value, null);
        }

        /// <summary>
        /// Writes the value as the given type; a null type uses the value's own type.
        /// </summary>
        public static string Serialize(object value, Type type)
        {
            return JsonSerializer.Serialize(value, type ?? value?.GetType() ?? typeof(object), options);
        }

        /// <summary>
        /// Null, blank or unreadable text gives default(T) rather than an exception, so callers
        /// treat a body that does not parse the same as an empty one.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return Deserialize<T>(json, typeof(T));
        }

        public static T Deserialize<T>(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
            }

            try
            {
                return (T)JsonSerializer.Deserialize(json, type, options);
            }
            catch (JsonException)
            {
                return default;
            }
        }
    }
}
