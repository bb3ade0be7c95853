namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Font face names as the enum values give them.
    /// </summary>
    public enum FontFaceType
    {
        ChevinLight,
        ChevinMedium,
        ChevinBold,
        PfdReg,
        PfdBold,
        PfdItalic
    }
}
