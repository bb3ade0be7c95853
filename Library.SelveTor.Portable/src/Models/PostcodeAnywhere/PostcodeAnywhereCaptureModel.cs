using Library.SelveTor.Portable.Models.AddressFind;

namespace Library.SelveTor.Portable.Models.PostcodeAnywhere
{
    /// <summary>
    /// The capture (find) reply read straight from the service. It has the same shape as the
    /// address-find capture reply, Items of CaptureItem with Error set on failure, so it adds
    /// nothing to it.
    /// </summary>
    public class PostcodeAnywhereCaptureModel : AddressFindCaptureModel
    {
    }
}
