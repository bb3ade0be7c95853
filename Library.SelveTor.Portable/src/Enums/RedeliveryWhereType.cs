namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Where a redelivery goes: home, a neighbour, or one of three offered post offices. The later
    /// names are the ones the booking screens use for the same places.
    /// </summary>
    public enum RedeliveryWhereType
    {
        HomeAddressZero,
        NeighbourOtherAddress,
        PostOfficeSelectOne,
        PostOfficeSelectTwo,
        PostOfficeSelectThree,
        OriginalAddress = HomeAddressZero,
        Neighbour = NeighbourOtherAddress,
        PostOffice1 = PostOfficeSelectOne,
        PostOffice2 = PostOfficeSelectTwo,
        PostOffice3 = PostOfficeSelectThree
    }
}
