/*
 * Converts DateTime to and from JSON strings, reading in British day-month order and writing a
 * fixed pattern with no offset or fraction.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Library.SelveTor.Portable.Utils;

public class JsonConverterDateTime : JsonConverter<DateTime>
{
    const string writeDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

    public override bool CanConvert(Type typeToConvert)
    {
        return typeof(DateTime) == typeToConvert;
    }

    public override DateTime Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
    {
        // Day comes before month, so 03/04 reads as 3 April; text that does not parse becomes
        // DateTime.MinValue instead of an error.
        if (DateTime.TryParse(reader.GetString(), new System.Globalization.CultureInfo("en-GB"),
                System.Globalization.DateTimeStyles.None, out var dateTimeResult))
        {
            return dateTimeResult;
        }
        return default;
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        // Kind and milliseconds are dropped.
        writer.WriteStringValue(value.ToString(writeDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
