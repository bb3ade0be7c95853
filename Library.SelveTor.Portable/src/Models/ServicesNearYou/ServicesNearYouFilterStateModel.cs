using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models.ServicesNearYou
{
    /// <summary>
    /// One filter the user has selected; the filter rules match selections by ConditionalType.
    /// </summary>
    public class ServicesNearYouFilterStateModel
    {
        public ServicesNearYouFilterConditionalType ConditionalType { get; set; }
    }
}
