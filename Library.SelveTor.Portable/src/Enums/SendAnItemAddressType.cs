/*
 * Lists three address roles for sending: Recipient at zero, then Sender and Billing.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum SendAnItemAddressType
    {
        Recipient,
        Sender,
        Billing
    }
}
