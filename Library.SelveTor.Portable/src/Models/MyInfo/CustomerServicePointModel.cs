/*
 * JSON models for a customer service point: office name and address lines, per-day opening and
 * seasonal times, location details and a list of facility strings. String fields start empty,
 * while the collections and nested objects have no initializer and stay null when their keys are
 * absent. LocalServiceWorkingHours carries no JSON names and holds a display status colour, text
 * and times.
 */
using System.Drawing;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyInfo;

public class CustomerServicePointModel
{
    [JsonPropertyName("officeDetails")]
    public OfficeDetails OfficeDetails { get; set; }

    [JsonPropertyName("businessDays")]
    public IEnumerable<BusinessDay> BusinessDays { get; set; }
    [JsonPropertyName("locationDetails")]
    public LocationDetails LocationDetails { get; set; }
    [JsonPropertyName("facilities")]
    public IEnumerable<string> Facilities { get; set; }
}

public class OfficeDetails
{
    #region Public properties
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("address1")]
    public string AddressLine1 { get; set; } = string.Empty;

    [JsonPropertyName("address2")]
    public string AddressLine2 { get; set; } = string.Empty;

    [JsonPropertyName("address3")]
    public string AddressLine3 { get; set; } = string.Empty;

    [JsonPropertyName("address4")]
    public string AddressLine4 { get; set; } = string.Empty;

    [JsonPropertyName("address5")]
    public string AddressLine5 { get; set; } = string.Empty;

    [JsonPropertyName("postcode")]
    public string Postcode { get; set; } = string.Empty;
    [JsonPropertyName("holiday")]
    public string Holiday { get; set; } = string.Empty;
    #endregion
}

/// <summary>
/// Not named in the JSON payload; System.Drawing supplies the Color used for StatusColor.
/// </summary>
public class LocalServiceWorkingHours
{
    public Color StatusColor { get; set; }
    public string StatusText { get; set; } = string.Empty;
    public string StatusTimes { get; set; } = string.Empty;
    public bool Status { get; set; } = false;
}

public class BusinessDay
{
    [JsonPropertyName("businessDay")]
    public string Day { get; set; } = string.Empty;

    /// <summary>
    /// Both time lists stay null when omitted from the JSON, so check before enumerating.
    /// </summary>
    [JsonPropertyName("openingTimes")]
    public IEnumerable<OpeningTime> OpeningTimes { get; set; }

    [JsonPropertyName("seasonalOpeningTimes")]
    public IEnumerable<OpeningTime> SeasonalOpeningTimes { get; set; }
}

public class OpeningTime
{
    [JsonPropertyName("opensAt")]
    public string OpensAt { get; set; } = string.Empty;

    [JsonPropertyName("closesAt")]
    public string ClosesAt { get; set; } = string.Empty;
}
