namespace Library.SelveTor.Shared.AR
{
    /// <summary>
    /// The steps of an AR Measure experience
    /// </summary>
    public enum ARMeasureStep
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 is not a defined step.
        /// </summary>
        FindASurface = 1,
        SelectAFormat,
        ChooseYourFormat
    }
}
