/*
 * Returns one constant address for the fee payment page.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class PayFeeUrl
    {
		public static string GetUrl()
		{
			return "https://www.selvetor.com/receiving-mail/pay-a-fee";
		}
	}
}
