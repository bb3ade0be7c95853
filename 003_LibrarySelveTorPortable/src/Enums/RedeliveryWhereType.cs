namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Where a redelivery goes: home, a neighbour, or one of three offered post offices.
    /// </summary>
    public enum RedeliveryWhereType
    {
        HomeAddressZero,
        NeighbourOtherAddress,
        PostOfficeSelectOne,
        PostOfficeSelectTwo,
        PostOfficeSelectThree
    }
}
