/*
 * Converts between ints, strings and values of an enum type parameter, and turns PascalCase enum
 * names into spaced words.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils;

public static class EnumHelper
{
    /// <summary>
    /// \B skips the first capital, so "SafeplaceAvailable" becomes "Safeplace Available".
    /// </summary>
    public static string SplitCamelCase(string text) =>
        Regex.Replace(text, @"(\B[A-Z])", " $1");

    public static string SplitCamelCase<T>(int i) =>
        SplitCamelCase(GetEnum<T>(i).ToString());

    public static string GetName<T>(int i) =>
        GetEnum<T>(i).ToString();

    public static T GetEnum<T>(this int param)
    {
        var enumType = typeof(T); if (enumType.IsEnum)
        {
            // Enum.Parse accepts numeric text even when no member has that value, so an undefined
            // int gives an unnamed enum value, not an error.
            var result = (T)Enum.Parse(typeof(T), param.ToString(), true);
            return result;
        }
        else return default;
    }

    public static int GetEnumLength<T>() =>
        Enum.GetNames(typeof(T)).Length;

    public static T? GetEnum<T>(this string str) where T : struct, IConvertible
    {
        if (string.IsNullOrWhiteSpace(str)) return null;
        var enumType = typeof(T);
        if (!enumType.IsEnum) return null;
        return Enum.TryParse(str, true, out T result) ? result : default(T?);
    }
}
