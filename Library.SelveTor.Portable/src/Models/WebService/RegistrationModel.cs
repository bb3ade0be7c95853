namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Sign-up form details. They are posted as form fields, not JSON. Title must be one of the
    /// titles offered by the form; the phone numbers are optional.
    /// </summary>
    public class RegistrationModel
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string EmailConfirm { get; set; }
        public string Password { get; set; }
        public string PasswordConfirm { get; set; }
        public string PasswordReminder { get; set; }

        public string FlatName { get; set; }
        public string PropertyName { get; set; }
        public string PropertyNumber { get; set; }
        public string Street { get; set; }
        public string CityTown { get; set; }
        public string Postcode { get; set; }
        public string Country { get; set; }

        public string HomePhoneNumber { get; set; }
        public string MobileNumber { get; set; }

        /// <summary>
        /// Contact preferences; each one that is true is sent.
        /// </summary>
        public bool ByPost { get; set; }
        public bool ByTelephone { get; set; }
        public bool ByEmail { get; set; }
        public bool ByText { get; set; }

        /// <summary>
        /// Marketing choices passed on with the sign-up confirmation analytics, as a
        /// Dictionary&lt;string, object&gt;.
        /// </summary>
        public object UserMarketingPreferences { get; set; }
    }
}
