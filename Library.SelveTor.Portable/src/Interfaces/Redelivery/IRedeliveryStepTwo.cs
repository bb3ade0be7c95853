/*
 * Declares the step two callbacks: dates offered for selection, a list of local post offices from
 * the scraper models, and an error message text.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.SiteScraper.Models;

namespace Library.SelveTor.Portable.Interfaces.Redelivery
{
    public interface IRedeliveryStepTwo
    {
        void RedeliveryDatesToSelect(string[] datesToSelect);

        void LocalPostOfficeListToSelect(List<PostOffice> postOfficeList);

        void DisplayReturnedErrorMessage(string errMessage);
    }
}
