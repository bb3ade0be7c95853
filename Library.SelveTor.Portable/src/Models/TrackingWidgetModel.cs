using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Models
{
    public class TrackingWidgetModel
    {
        public List<MailPieces> MailPieces = new();

        /// <summary>
        /// Set when the model is constructed, so a fresh instance always counts as just cached.
        /// </summary>
        public DateTime CacheUpdated = DateTime.Now;
        
        //This is so that we don't fetch the user over and over again when they are just checking the barcodes.
        public DateTime UserRefreshed = DateTime.Now;
    }
}
