namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// The style of a promotion's button, numbered as the promotion gives it; there is no zero.
    /// </summary>
    public enum PromotionButtonType
    {
        Primary = 1,
        Secondary = 2,
        Tertiary = 3
    }
}
