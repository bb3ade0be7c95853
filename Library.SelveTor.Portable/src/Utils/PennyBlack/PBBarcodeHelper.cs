using System;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils.PennyBlack
{
    public static class PBBarcodeHelper
    {
        private static readonly RegexOptions RegexOptions = RegexOptions.IgnoreCase;

        //SNED DECODED 70 CHARACTER BARCODE
        private static readonly string PBPattern70 = @"(JGB)\s[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[0-9]{7}[0-9]{8}[0-9]{5}[0-9]{6}[A-Z0-9]{2}[A-Z0-9\s]{9}[A-Z0-9\s]{6}[A-Z0-9\s]{16}[A-Z0-9\s]{2}";
        //[BARCODE IDENTIFIER][IMAGE QUALITY SCALE REFERENCE][STAMP VALIDITY][STAMP TYPE][SUPPLU CHAIN ID][ITEM ID][WEEK OF PRODUCTION][CAMPAIGN][UNIQUE COUNT][COUNT][ITEM SPECIFIC FIELD 1][ITEM SPECIFIC FIELD 2][ITEM SPECIFIC FIELD 3][RESERVED][INFORMATION TYPE IDENTIFIER]
        //S                                                           0100000001717057           00000001          37334 113035       00        00000300000A000000                                                         

        private static readonly string PBPattern55 = @"(JGB)\s[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[A-Z0-9]{1}[0-9]{7}[0-9]{8}[0-9]{5}[0-9]{6}[A-Z0-9]{2}[A-Z0-9\s]{18}";
        //[BARCODE IDENTIFIER][IMAGE QUALITY SCALE REFERENCE][STAMP VALIDITY][STAMP TYPE][SUPPLU CHAIN ID][ITEM ID][WEEK OF PRODUCTION][CAMPAIGN][UNIQUE COUNT][COUNT][ITEM SPECIFIC FIELD 1][ITEM SPECIFIC FIELD 2][ITEM SPECIFIC FIELD 3][RESERVED][INFORMATION TYPE IDENTIFIER]
        //S                                                           0100000001717057           00000001          37334 113035       00        00000300000A000000

        //PARENT PEN STAMP BARCODE STRING:
        private static readonly string PBPattern16 = "0100000000000000";

        //CONVERTS BARCODE STRING INTO BARCODE PARSER IF BARCODE IS ENCODED PENNYBLACK OR PARENTPEN STAMP BARCODE
        public static PBBarcodeParser GetDataFromBarcode(string barcode)
        {
            // Length selects the format first. Any other length, or a failed match, returns null.
            // A null barcode throws on Length.
            if (barcode.Length == 70)
            {  // Pennyplayer S

                // Match is unanchored and IgnoreCase, so lowercase letters and extra text inside
                // the fixed length still pass.
                var multipattern = new Regex(PBPattern70, RegexOptions);

                if (multipattern.Match(barcode).Success)
                {
                    return new PBBarcodeParser(barcode);
                }
            }
            else if (barcode.Length == 55)//Pennyplayer A&B
            {
                var multipattern = new Regex(PBPattern55, RegexOptions);
                if (multipattern.Match(barcode).Success)
                {
                    return new PBBarcodeParser(barcode);
                }
            }
            else if (barcode.Length == 17)//ParentPen
            {
                // The 17-character form skips its first character and needs the remaining 16 to
                // equal the parent pen string exactly.
                if (barcode.Substring(1, 16) == PBPattern16)
                {
                    return new PBBarcodeParser(barcode);
                }
            }
            else if (barcode.Length == 16)//ParentPen
            {
                if (barcode.Substring(0, 16) == PBPattern16)
                {
                    return new PBBarcodeParser(barcode);
                }
            }

            return null;
        }

        //CHECKS IF BARCODE IS PENNY BLACK STAMP
        public static bool IsPennyBlackStamp(PBBarcodeParser parser) => 
            parser is not null && parser.NewEIBBarcodeInformationTypeID || (parser is not null && parser.InformationTypeID != null && parser.InformationTypeID.Equals("S", StringComparison.OrdinalIgnoreCase));

        //CHECKS IF BARCODE IS ANY SERVICE STAMP

        public static bool IsAnyServiceStamp(PBBarcodeParser parser) =>
            (parser is not null && parser.StampType != null && parser.StampType.Equals("3", StringComparison.OrdinalIgnoreCase));
    }
}
