namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Suffix codes for redelivery options; Default means none was found.
    /// </summary>
    public enum RedeliveryOptionSuffixType
    {
        Default,
        PFN,
        SFP,
        ORI,
        CHG,
        POL,
        CSP,
        CO
    }
}
