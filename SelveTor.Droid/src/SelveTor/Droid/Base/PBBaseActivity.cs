using Library.SelveTor.Portable.Utils.PennyBlack;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Base of the digital stamp screens. The scanned stamp's barcode is static, so every screen
    /// of the journey and its requests read the stamp scanned last.
    /// </summary>
    public abstract class PBBaseActivity : BaseActivity
    {
        public static PBBarcodeParser barcodeParser;
    }
}
