/*
 * Holds one shipping option card's details and orders cards by the number found in their Price
 * text, dearest first.
 */
namespace Library.SelveTor.Portable.Models.SendAnItem
{
    using SharedResources;
    using System;
    using System.Text.RegularExpressions;

    public class SendAnItemCardModel : IComparable<SendAnItemCardModel>
    {
        public string PackageFormatIdentifier;
        public string ShippingServiceIdentifier;
        public string ShippingServiceDisplayName;
        public double CompensationAmount;
        public decimal CollectionPrice;
        public int Step = 0;
        public string edit = StringResource.edit; 
        public string From = StringResource.from;
        public double MaxLength;
        public double MaxWidth;
        public double MaxDepth;
        public string Title;
        public string Value;
        public string Price;
        public double Vat;
        public double SortPrice;
        public bool IsEligibleForCollection;

        public int CompareTo(SendAnItemCardModel other)
        {
            decimal myPrice = default(decimal);
            decimal otherPrice = default(decimal);

            try
            {
                // Takes the first number in each price text, so "£4.50" gives 4.50; a null Price
                // or text with no number makes this throw, and the catch leaves any price not yet
                // parsed at zero.
                myPrice = decimal.Parse(Regex.Match(Price, @"-?\d{1,3}(,\d{3})*(\.\d+)?").Value);
                otherPrice = decimal.Parse(Regex.Match(other.Price, @"-?\d{1,3}(,\d{3})*(\.\d+)?").Value);
            }
            catch (Exception) { }

            // The comparison is reversed: with 4.50 here and 2.00 in other it returns -1, so this
            // card sorts first.
            return otherPrice.CompareTo(myPrice);
        }
    }
}
