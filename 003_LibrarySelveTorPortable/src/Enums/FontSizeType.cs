namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Each value equals the point size, so casting to int gives the size.
    /// </summary>
    public enum FontSizeType
    {
        Twelve = 12,
        Fourteen = 14,
        Sixteen = 16,
        Eighteen = 18,
        Twenty = 20,
        TwentyTwo = 22,
        TwentyFour = 24,
        TwentySix = 26,
        TwentyEight = 28,
        Thirty = 30
    }
}
