/*
 * Lets string properties accept any JSON value: numbers become invariant-culture text, strings
 * pass through, and other values are turned into text through JsonElement. It is declared for
 * object, but CanConvert limits it to string targets; writing and dictionary keys use ToString.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace Library.SelveTor.Portable.Utils;

public class JsonConverterNumberToString : JsonConverter<object>
{
    public override bool CanConvert(Type typeToConvert)
    {
        return typeof(string) == typeToConvert;
    }

    public override object? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Number)
        {
            // Integers that fit in a long keep their exact digits; other numbers go through
            // double, so 1.50 reads as "1.5".
            string result = reader.TryGetInt64(out var value) ? value.ToString(CultureInfo.InvariantCulture) : reader.GetDouble().ToString(CultureInfo.InvariantCulture);
            return result;
        }
        else if (reader.TokenType == JsonTokenType.String)
        {
            var stringValue = reader.GetString();
            return stringValue;
        }
        else
        {
            // ParseValue consumes the whole value, objects and arrays included, so the reader ends
            // on its last token as the serializer requires.
            using var jsonDocument = JsonDocument.ParseValue(ref reader);
            var result = jsonDocument.RootElement.Clone().ToString();
            return result;
        }
    }

    public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
    {
        // Always writes a JSON string, so a number read in is written back in quotes.
        writer.WriteStringValue(value.ToString());
    }

    /// <summary>
    /// The keys of a dictionary with string keys are read and written as they are.
    /// </summary>
    public override object ReadAsPropertyName(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return reader.GetString();
    }

    public override void WriteAsPropertyName(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
    {
        writer.WritePropertyName(value.ToString());
    }
}
