/*
 * Describes the guest track-an-item search error page. It exposes two errors, each built under
 * "Guest" with a numeric code and a localized message that starts with the matching E-code.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeAnonTrackAnItemError : TorvarelViewTypeAnonTrackAnItemBase
{
    public override string[] Tags => new[] { journeyName, "SearchError" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override string PageApplicationName => "Guest|TrackAnItem";
    public override string PageApplicationStep => "Guest|SearchError";

    /// <summary>
    /// This property is expression-bodied, so a new NetworkError is built on every read. Code 1
    /// goes with the E0001 prefix, and code 2 below goes with E0002.
    /// </summary>
    public NetworkError ErrorInvalidTrackingNumber => NetworkError.BuildError("Guest", 1, $"E0001: {StringResource.sorry_dont_recognise_that_number_please_check_}", TorvarelErrorTypeCategory.SystemError, null, this);

    public NetworkError ErrorDailyTrackingLimitReached => NetworkError.BuildError("Guest", 2, $"E0002: {StringResource.you_ve_reached_your_daily_tracking_limit}", TorvarelErrorTypeCategory.SystemError, null, this);
}
