/*
 * Describes one parcel size option as a page: dimension limits, a picture identifier and display
 * text, all held in public fields with no checks.
 */
using Library.SelveTor.Portable.Models.Measurements;

namespace Library.SelveTor.Portable.Models.SendAnItem
{
    public class ParcelPage
    {
        public string PackageFormatIdentifier;

        public Distance MaxLength;

        public Distance MaxWidth;

        public Distance MaxDepth;

        /// <summary>
        /// Read-only view of the public imageId field, so the value can only be changed by writing
        /// to imageId.
        /// </summary>
        public int ImageID => imageId;

        public int imageId;

        public string Caption;

        public string Title;

        public string Price;
    }
}
