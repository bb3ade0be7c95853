namespace Library.SelveTor.Portable.Models.TrackAnItem
{
    /// <summary>
    /// Both lists are public static and mutable, so any change made at runtime is seen by every
    /// caller. Codes are matched as exact strings, so case and leading zeros count: "008" is not
    /// "8".
    /// </summary>
    public class TrackingApiEventCodes
    {
        /// <summary>
        /// Event Codes that denote an item has been delivered.
        /// </summary>
        public static List<string> deliveredEventCodes = new List<string>() { "EVKOP", "EVKSP", "EVKSF", "EVKDN", "EVKNS", "EVVDD", "EVVDN", "EVYDD", "EVYDN", "EVNFS", "EVNLP" };

        /// <summary>
        /// Product ids that denote an untracked item.
        /// </summary>
        public static List<string> untrackedItemProductId = new List<string>() { "008", "121", "122", "131", "132", "141", "142", "221", "222", "231", "232", "241", "242", "027", "028", "029", "030", "321", "322", "331", "332", "341", "342", "421", "422", "431", "432", "441", "442", "006", "007", "009", "FS1", "FS2", "FS7", "FS8", "PK0", "PK1", "PK2", "PK3", "PK4", "PK7", "PK8", "PK9", "PKB", "PKD", "PKK", "PKM", "PPS", "PPT", "RM0", "RM1", "RM2", "RM3", "RM4", "RM5", "RM6", "RM7", "RM8", "RM9", "251", "252", "253", "254", "DEA", "DEB", "DEC", "DED", "024", "025", "243", "244", "CRL01", "STL01" };
    }
}
