using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyInfo;

/// <summary>
/// Where a post office is and how far it is from the search point. The coordinates arrive as
/// strings and are parsed by the reader; a missing one stays an empty string.
/// </summary>
public class LocationDetails
{
    [JsonPropertyName("latitude")]
    public string Latitude { get; set; } = string.Empty;

    [JsonPropertyName("longitude")]
    public string Longitude { get; set; } = string.Empty;

    [JsonPropertyName("distance")]
    public double Distance { get; set; }
}
