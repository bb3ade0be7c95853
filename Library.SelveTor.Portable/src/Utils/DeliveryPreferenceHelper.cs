/*
 * Classifies delivery-preference models by comparing their Subtype, Type or Value, ignoring case,
 * with shared string resources, and supplies default preference lists for when nothing is set.
 * GetSafeplaceStatus maps a delivery point code and a flag to a SafePlaceStatus.
 * GetSafePlacePageEditMode picks the safe-place page mode from whether a model exists and is an
 * opt-out. SafePlaceDescriptionHasBins scans free text for bin or bins as whole words.
 */
using System.Linq;
using System;
using System.Text.RegularExpressions;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.SharedResources;
using static Library.SelveTor.Portable.SharedResources.StringResource;


namespace Library.SelveTor.Portable.Utils;

public static class DeliveryPreferenceHelper
{
    private static readonly string[] DpsUnavailableForSafeplaceReasonMultipleOccupancy = { "1A" };
    /// <summary>
    /// Holds the not-set code, so "9Z" with dpsFlag true passes the first check in
    /// GetSafeplaceStatus and is reported as unavailable for another reason.
    /// </summary>
    private static readonly string[] DpsUnavailableForSafeplaceReasonOther = { DpsCodeNotSet, "9U" };

    #region Consts

    public const string DpsCodeNotSet = "9Z";
    public const string PreferenceNotSetErrorCode = "E0000";
    public const int SafeplaceDescriptionMaxLength = 88;
    public const int SafeplaceInstructionsMaxLength = 250;

    #endregion

    #region Static Properties

    public static readonly DeliveryPreferenceModel preferenceSafeplace = new()
    { Subtype = safeplace, Value = set_a_safeplace_for_your_items };
    public static readonly DeliveryPreferenceModel PreferenceNeighbour = new()
    { Subtype = preferred_neighbour, Value = coming_soon };
    public static readonly DeliveryPreferenceModel PreferenceAccessibility = new()
    { Type = accessibility_needs, Value = set_your_accessibility_requirements };
    /// <summary>
    /// Both default lists hold the same model instances, so changing a field on one of these static
    /// objects changes it in both lists and for every caller.
    /// </summary>
    public static readonly DeliveryPreferenceTopModel PreferenceNotSet = new()
    {
        DeliveryPreferenceModel = new[]
        {preferenceSafeplace, PreferenceNeighbour, PreferenceAccessibility }.ToList()
    };
    /// <summary>
    /// The same list as PreferenceNotSet but without the accessibility entry.
    /// </summary>
    public static readonly DeliveryPreferenceTopModel PreferenceNotSetToggleOff = new()
    {
        DeliveryPreferenceModel = new[]
        {preferenceSafeplace, PreferenceNeighbour }.ToList()
    };

    #endregion

    #region Methods

    /// <summary>
    /// A model counts as a safe place either by its subtype or by any value containing the opt-out
    /// text; a null model gives false.
    /// </summary>
    public static bool IsSafeplacePreference(DeliveryPreferenceModel deliveryPreference) =>
        string.Equals(deliveryPreference?.Subtype, safeplace, StringComparison.OrdinalIgnoreCase) || IsOptOut(deliveryPreference?.Value);

    public static bool IsNeighbourPreference(DeliveryPreferenceModel deliveryPreference) =>
        string.Equals(deliveryPreference?.Subtype, preferred_neighbour, StringComparison.OrdinalIgnoreCase);

    public static bool IsAccessibilityPreference(DeliveryPreferenceModel deliveryPreference) =>
        string.Equals(deliveryPreference?.Type, accessibility_needs, StringComparison.OrdinalIgnoreCase);

    public static bool IsKnockLouderPreference(string deliveryPreference) =>
        string.Equals(deliveryPreference, knock_louder, StringComparison.OrdinalIgnoreCase);

    public static bool IsWaitLongerPreference(string deliveryPreference) =>
        string.Equals(deliveryPreference, wait_longer, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The opt-out text may appear anywhere in the value; it need not be the whole value.
    /// </summary>
    public static bool IsOptOut(string value) =>
        !string.IsNullOrWhiteSpace(value) &&
        (value?.IndexOf(opt_out, StringComparison.OrdinalIgnoreCase) >= 0);

    public static bool IsSafeplaceOther(string value) =>
        !string.IsNullOrWhiteSpace(value) &&
        (string.Equals(value, "other", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// A preference counts as set once it has a non-blank consent date; a null model or a blank
    /// date means not set.
    /// </summary>
    public static bool IsPreferenceSet(DeliveryPreferenceModel deliveryPreference) =>
        !string.IsNullOrWhiteSpace(deliveryPreference?.ConsentDate);

    public static SafePlaceStatus GetSafeplaceStatus(string dps, bool dpsFlag)
    {
        // Checks run in order: blank code, then the not-set code without the flag, then the
        // multiple-occupancy list, then the other list. Any code in none of these is available.
        // Example: "1a" gives the multi-occupancy status, since every comparison ignores case.
        if (string.IsNullOrWhiteSpace(dps) || (string.Equals(dps, DpsCodeNotSet, StringComparison.OrdinalIgnoreCase) && !dpsFlag))
            return SafePlaceStatus.DpsNotSet;
        if (DpsUnavailableForSafeplaceReasonMultipleOccupancy.Contains(dps, StringComparer.OrdinalIgnoreCase))
            return SafePlaceStatus.SafeplaceNotAvailableReasonMultiOccupancy;
        if (DpsUnavailableForSafeplaceReasonOther.Contains(dps, StringComparer.OrdinalIgnoreCase))
            return SafePlaceStatus.SafeplaceNotAvailableReasonOther;

        return SafePlaceStatus.SafeplaceAvailable;
    }

    /// <summary>
    /// Returns the mode based on what delivery preference type is assigned to the customer.
    /// </summary>
    public static SafePlacePageEditMode GetSafePlacePageEditMode(
        DeliveryPreferenceModel deliveryPreferenceModel)
    {
        // Only a non-null opt-out model reaches Existing here, so the later test can be true only
        // for a null model: null gives Empty and any other model gives Suspended.
        if (deliveryPreferenceModel != null &&
            IsOptOut(deliveryPreferenceModel?.Value) == true)
        {
            return SafePlacePageEditMode.Existing;
        }

        return deliveryPreferenceModel == null || IsOptOut(deliveryPreferenceModel?.Value) == true
            ? SafePlacePageEditMode.Empty
            : SafePlacePageEditMode.Suspended;
    }

    public static bool SafePlaceDescriptionHasBins(
        string description,
        string instruction)
    {
        // Check the description isn't empty and has the word "bin" or "bins" in it
        if (string.IsNullOrWhiteSpace(description) == false &&
            (Regex.IsMatch(description, BIN_REGEX, RegexOptions.IgnoreCase) ||
                Regex.IsMatch(description, BINS_REGEX, RegexOptions.IgnoreCase)))
        {
            return true;
        }

        // Check the instructions has the word "bin" or "bins" in it
        if (string.IsNullOrWhiteSpace(instruction) == false &&
            (Regex.IsMatch(instruction, BIN_REGEX, RegexOptions.IgnoreCase) ||
                Regex.IsMatch(instruction, BINS_REGEX, RegexOptions.IgnoreCase)))
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Regex Strings

    /// <summary>
    /// \b word boundaries make these match bin or bins only as whole words, so text such as cabinet
    /// does not count.
    /// </summary>
    private const string BIN_REGEX = @"\bbin\b";
    private const string BINS_REGEX = @"\bbins\b";

    #endregion
}
