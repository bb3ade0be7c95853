namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Reply to registering or removing a device. No field of it is read, so any body is read into
    /// an empty object.
    /// </summary>
    public class AzureRegisterDeviceResponseModel
    {
    }
}
