namespace Library.SelveTor.Portable.Utils
{
    using Library.SelveTor.Portable.Models.PostcodeAnywhere;
    using System;
    using System.Linq;

    public static class PostCodeFinderHelper
    {
        /// <summary>
        /// Returns address line 1.
        /// If address line 1 is null or empty then it returns the first non-empty of business name, first label line,
        /// sub building with building name, or building number with street.
        /// </summary>
        public static string GetAddressLine1(this PostcodeAnywhereRetrieveModel model)
        {
            // Only Line1 being null or empty triggers the fallback; a whitespace Line1 is returned
            // as is.
            if (string.IsNullOrEmpty(model.Line1))
            {
                return new string[]
                {
                    model.Company,
                    model.Label.Split('\n')[0],
                    model.SubBuilding + " " + model.BuildingName,
                    model.BuildingNumber + " " + model.Street,
                }.First(x => !string.IsNullOrWhiteSpace(x)).Trim();
            }

            return model.Line1;
        }
    }
}
