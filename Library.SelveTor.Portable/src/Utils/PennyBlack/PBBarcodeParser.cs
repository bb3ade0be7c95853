/*
 * Wraps a barcode string and exposes its fields as fixed-position slices taken on every read;
 * nothing is parsed or checked when the object is created.
 */
namespace Library.SelveTor.Portable.Utils.PennyBlack
{
    public class PBBarcodeParser
    {
        //PBBarcode PROPERTIES
        public PBBarcodeParser(string barcode) => Barcode = barcode;

        public string Barcode { get; }

        public string InformationTypeID => Barcode.Substring(4, 1);

        /// <summary>
        /// The 16-character string 0100000000000000 has "1" at index 1, so this is true; a
        /// 70-character barcode gives false.
        /// </summary>
        public bool NewEIBBarcodeInformationTypeID => (Barcode.Substring(2, 1) == "1" && Barcode.Length == 17) || (Barcode.Substring(1, 1) == "1" && Barcode.Length == 16);

        public string StampType => Barcode.Substring(6, 1);

        public string SupplyChainID => Barcode.Substring(9, 7);

        public string ItemId => Barcode.Substring(16, 8);

        public string WeekOfProduction => Barcode.Substring(29, 6);

        public string Campaign => Barcode.Substring(35, 2);
    }
}
