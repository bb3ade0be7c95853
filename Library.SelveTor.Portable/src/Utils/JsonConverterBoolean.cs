/*
 * Reads JSON booleans leniently. True and false tokens, and the strings "true" and "false" in any
 * case, map to bool; any other string or token type is reported through
 * MsAppCentreAnalyticsHelper.TrackEvent and read as false instead of throwing. Writing always
 * emits a plain JSON boolean.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Library.SelveTor.Portable.Utils
{
    public class JsonConverterBoolean : JsonConverter<bool>
    {

        public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;

                case JsonTokenType.False:
                    return false;

                case JsonTokenType.String:
                    var value = reader.GetString()?.ToLower();
                    switch (value)
                    {
                        case "true":
                            return true;
                        case "false":
                            return false;
                        default:
                            MsAppCentreAnalyticsHelper.TrackEvent(this.GetType(), $"Cannot convert string value '{value}' to boolean");
                            return false;
                    }
                default:
                    // A number such as 1 also lands here and is read as false.
                    MsAppCentreAnalyticsHelper.TrackEvent(this.GetType(), $"'{reader.TokenType}' is not supported");
                    return false;
            }
        }

        public override void Write(
            Utf8JsonWriter writer,
            bool value,
            JsonSerializerOptions options) => writer.WriteBooleanValue(value);
    }
}
