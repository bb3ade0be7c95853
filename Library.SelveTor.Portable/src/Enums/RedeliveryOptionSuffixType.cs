namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Suffix codes for redelivery options; Default means none was found. The later names are the
    /// spelled-out suffixes that option types end with, matched by their names.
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
        CO,
        TryMyNeighbours,
        ChooseASafePlace,
        CollectFromPostOffice,
        CollectFromDeliveryOffice,
        DeliverToMyAddress,
        DeliverToAnAddress,
        DeliverToAnotherAddress
    }
}
