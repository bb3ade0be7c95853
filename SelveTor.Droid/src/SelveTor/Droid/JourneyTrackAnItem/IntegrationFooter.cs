namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// The footer of a guest's tracking result. A guest sees the proof of delivery only once the
    /// delivery postcode is verified, which the result screen does not do, so it stays required.
    /// </summary>
    public class IntegrationFooter
    {
        public bool PostcodeVerified { get; set; }

        public bool IsPostcodeVerificationRequired()
        {
            return !PostcodeVerified;
        }
    }
}
