namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Font face names as the enum values give them. The names after the first six are the faces
    /// the screens ask for; a name written in other letter case stands for the same face.
    /// </summary>
    public enum FontFaceType
    {
        ChevinLight,
        ChevinMedium,
        ChevinBold,
        PfdReg,
        PfdBold,
        PfdItalic,
        Regular,
        Bold,
        Italic,
        Medium,
        Light,
        Book,
        Semibold,
        Normal,
        Strong,
        BoldCondensed,
        BoldCondensedIt,
        RegularItalic,
        RegularBoldItalic,
        MediumItalic,
        RegularFaceType,
        SelveTorBold,
        Alternative1SemiBold,
        DINPro,
        Helvetica,
        Roboto_Regular,
        regular = Regular,
        REGULAR = Regular,
        bold = Bold,
        BOLD = Bold,
        MEDIUM = Medium,
        SemiBold = Semibold,
        NORMAL = Normal
    }
}
