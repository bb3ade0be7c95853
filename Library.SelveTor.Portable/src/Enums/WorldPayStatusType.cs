/*
 * Lists payment status names; NOT_SET is zero, the value of any status not yet given.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum WorldPayStatusType
    {
        NOT_SET,
        AUTHORISED,
        SHOPPER_REDIRECTED,
        SENT_FOR_AUTHORISATION,
        REFUSED,
        CANCELLED,
        ERROR,
        
        // Note: this is my own custom value.
        CUSTOM_CANCELLED,
        /// <summary>
        /// Inserting a value above here renumbers every later one.
        /// </summary>
        CAPTURED,
        RESOLVED,
        ENTRY,
        AWAITEVENT,
        INVALIDORDERCODE,
        INVALIDMERCHANTCONFIGURATION,
        FAILURE
    }
}
