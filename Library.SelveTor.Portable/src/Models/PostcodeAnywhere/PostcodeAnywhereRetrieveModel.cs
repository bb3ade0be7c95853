namespace Library.SelveTor.Portable.Models.PostcodeAnywhere
{
    /// <summary>
    /// One full address from the retrieve call. The service names its fields in PascalCase, the
    /// same as the properties. A failed lookup comes back as an item with only Error filled.
    /// Every string starts empty rather than null.
    /// </summary>
    public class PostcodeAnywhereRetrieveModel
    {
        public string Error { get; set; } = string.Empty;
        public string Company { get; set; } = string.Empty;
        public string SubBuilding { get; set; } = string.Empty;
        public string BuildingNumber { get; set; } = string.Empty;
        public string BuildingName { get; set; } = string.Empty;
        public string SecondaryStreet { get; set; } = string.Empty;
        public string Street { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Line1 { get; set; } = string.Empty;
        public string PostalCode { get; set; } = string.Empty;

        /// <summary>
        /// The whole address as display lines separated by "\n".
        /// </summary>
        public string Label { get; set; } = string.Empty;
    }
}
