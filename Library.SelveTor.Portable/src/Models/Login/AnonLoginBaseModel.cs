namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Base of the anonymous token requests, one subclass for each kind of anonymous token. The
    /// service builds the subclass through a public constructor taking only the device id, so
    /// every subclass must have one.
    /// </summary>
    public abstract class AnonLoginBaseModel
    {
        public string DeviceId { get; set; }

        protected AnonLoginBaseModel(string deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
