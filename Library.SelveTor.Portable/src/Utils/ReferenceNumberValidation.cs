namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Result of TrackingHelper.ValidateReferenceNumber: whether the number can be tracked here,
    /// whether it is a Valrifen number, and the message to show when it cannot.
    /// </summary>
    public class ReferenceNumberValidation
    {
        public bool IsValid { get; }
        public bool IsValrifen { get; }
        public string ErrorMessage { get; }

        /// <summary>
        /// Set only for a code read from a QR code; a typed reference number leaves it false.
        /// </summary>
        public bool IsQrCodeTracking { get; set; }

        public ReferenceNumberValidation(bool isValid, bool isValrifen, string errorMessage)
        {
            IsValid = isValid;
            IsValrifen = isValrifen;
            ErrorMessage = errorMessage;
        }
    }
}
